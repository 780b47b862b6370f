// Stand-in part of the Spil SDK (SelriNex.Unity): the ad-availability events (Spil.OnAdAvailable and
// OnAdNotAvailable) take the ad type enum SelriNex.Unity.Utils.enumAdType, which lives in the game's own
// sources (src/SelriNex/Unity/Utils/enumAdType.cs), a separate assembly this one cannot name. So these
// events hold their handlers as plain delegates (`Spil.Instance.OnAdAvailable += SomeMethod;` and `-=`
// work as for an event) and are raised with the ad type's name: each handler gets the member of its own
// parameter's enum whose name matches, ignoring case and underscores ("RewardVideo" = "REWARD_VIDEO").
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace SelriNex.Unity
{
    public sealed class AdTypeEvent
    {
        private readonly Delegate[] handlers;

        public AdTypeEvent()
            : this(new Delegate[0])
        {
        }

        private AdTypeEvent(Delegate[] handlers)
        {
            this.handlers = handlers;
        }

        public static AdTypeEvent operator +(AdTypeEvent e, Delegate handler)
        {
            Delegate[] old = e == null ? new Delegate[0] : e.handlers;
            if (handler == null)
            {
                return new AdTypeEvent(old);
            }
            Delegate[] added = new Delegate[old.Length + 1];
            Array.Copy(old, added, old.Length);
            added[old.Length] = handler;
            return new AdTypeEvent(added);
        }

        public static AdTypeEvent operator -(AdTypeEvent e, Delegate handler)
        {
            Delegate[] old = e == null ? new Delegate[0] : e.handlers;
            int index = handler == null ? -1 : Array.LastIndexOf(old, handler);
            if (index < 0)
            {
                return new AdTypeEvent(old);
            }
            Delegate[] removed = new Delegate[old.Length - 1];
            Array.Copy(old, 0, removed, 0, index);
            Array.Copy(old, index + 1, removed, index, old.Length - index - 1);
            return new AdTypeEvent(removed);
        }

        internal void Raise(string adTypeName)
        {
            foreach (Delegate handler in handlers)
            {
                ParameterInfo[] parameters = handler.GetType().GetMethod("Invoke").GetParameters();
                object[] args;
                if (parameters.Length == 0)
                {
                    args = new object[0];
                }
                else if (parameters.Length == 1 && parameters[0].ParameterType == typeof(string))
                {
                    args = new object[] { adTypeName };
                }
                else if (parameters.Length == 1 && parameters[0].ParameterType.IsEnum)
                {
                    object value = FindEnumValue(parameters[0].ParameterType, adTypeName);
                    if (value == null)
                    {
                        Debug.LogWarning("SPIL: " + parameters[0].ParameterType.FullName + " has no member for ad type " + adTypeName);
                        continue;
                    }
                    args = new object[] { value };
                }
                else
                {
                    Debug.LogWarning("SPIL: ad type handler " + handler.Method.Name + " has an unsupported signature");
                    continue;
                }

                try
                {
                    handler.DynamicInvoke(args);
                }
                catch (TargetInvocationException ex)
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
            }
        }

        private static object FindEnumValue(Type enumType, string name)
        {
            string wanted = Normalize(name);
            foreach (string member in Enum.GetNames(enumType))
            {
                if (Normalize(member) == wanted)
                {
                    return Enum.Parse(enumType, member);
                }
            }
            return null;
        }

        private static string Normalize(string name)
        {
            return name.Replace("_", string.Empty).ToLowerInvariant();
        }
    }
}
