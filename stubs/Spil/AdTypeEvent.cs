// Stand-in part of the Spil SDK (SelriNex.Unity): the ad-availability events (Spil.OnAdAvailable and
// OnAdNotAvailable) take the ad type enum SelriNex.Unity.Utils.enumAdType, which lives in the game's own
// sources (src/SelriNex/Unity/Utils/enumAdType.cs), a separate assembly this one cannot name. So these
// events hold their handlers as plain delegates (`Spil.Instance.OnAdAvailable += SomeMethod;` works as for an
// event) and are raised with the ad type's name: each handler gets the member of its own parameter's enum
// of that name.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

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

        /// <summary>Calls each handler with the member of its parameter's enum named adTypeName.</summary>
        internal void Raise(string adTypeName)
        {
            foreach (Delegate handler in handlers)
            {
                Type adType = handler.GetType().GetMethod("Invoke").GetParameters()[0].ParameterType;
                try
                {
                    handler.DynamicInvoke(Enum.Parse(adType, adTypeName));
                }
                catch (TargetInvocationException ex)
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
            }
        }
    }
}
