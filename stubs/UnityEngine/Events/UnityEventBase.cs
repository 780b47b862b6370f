// Stand-in for UnityEngine.Events.UnityEventBase: the persistent calls a prefab wires in (run first, as Unity
// does) and the runtime listeners added from code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        /// <summary>Filled by the prefab loader; Instantiate copies it and re-points the targets into the clone.</summary>
        public List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        // Runtime listeners are not serialized in Unity, so a clone starts without them.
        [NonSerialized]
        List<Delegate> m_RuntimeCalls;

        protected void AddCall(Delegate call)
        {
            if (call == null) return;
            if (m_RuntimeCalls == null) m_RuntimeCalls = new List<Delegate>();
            m_RuntimeCalls.Add(call);
        }

        /// <summary>Runs the persistent calls, then a snapshot of the runtime listeners.</summary>
        protected void InvokeAll(object[] eventArgs, Type[] eventArgTypes)
        {
            if (m_PersistentCalls != null)
            {
                foreach (PersistentCall call in m_PersistentCalls.ToArray())
                {
                    InvokePersistent(call, eventArgs, eventArgTypes);
                }
            }
            if (m_RuntimeCalls != null && m_RuntimeCalls.Count > 0)
            {
                foreach (Delegate d in m_RuntimeCalls.ToArray())
                {
                    InvokeRuntime(d, eventArgs);
                }
            }
        }

        /// <summary>Overridden by the typed events to call their delegates without reflection.</summary>
        protected abstract void InvokeRuntime(Delegate call, object[] eventArgs);

        static void InvokePersistent(PersistentCall call, object[] eventArgs, Type[] eventArgTypes)
        {
            if (call == null || string.IsNullOrEmpty(call.method)) return;
            if (call.target == null)
            {
                Debug.LogWarning("UnityEvent: target of " + call.method + " is missing or destroyed");
                return;
            }
            int dot = call.method.LastIndexOf('.');
            string typeName = dot > 0 ? call.method.Substring(0, dot) : null;
            string methodName = call.method.Substring(dot + 1);
            Component target = null;
            // Picks the first component whose short type name matches, where Unity's persistent
            // calls hold the target component itself rather than a GameObject and a type name.
            foreach (Component c in call.target.GetComponents<Component>())
            {
                if (c.GetType().Name == typeName) { target = c; break; }
            }
            if (target == null)
            {
                Debug.LogWarning("UnityEvent: no " + typeName + " on " + call.target.name + " for " + call.method);
                return;
            }

            object arg = call.arg;
            if (arg is Newtonsoft.Json.Linq.JValue jv) arg = jv.Value;

            MethodInfo method = null;
            object[] args = null;
            MethodInfo[] candidates = Array.FindAll(target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance),
                m => m.Name == methodName && !m.IsGenericMethodDefinition);

            // Takes the first one-parameter overload the constant converts to (a long 3 into an
            // int or an enum, say), where Unity binds only the overload of the argument type the
            // call stored.
            if (arg != null)
            {
                foreach (MethodInfo m in candidates)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length != 1) continue;
                    if (TryConvert(arg, ps[0].ParameterType, out object converted))
                    {
                        method = m;
                        args = new[] { converted };
                        break;
                    }
                }
            }
            else
            {
                method = Array.Find(candidates, m => m.GetParameters().Length == 0);
                if (method != null)
                {
                    args = new object[0];
                }
                else if (eventArgs.Length > 0)
                {
                    // A dynamic call: the method takes the event's own arguments.
                    foreach (MethodInfo m in candidates)
                    {
                        ParameterInfo[] ps = m.GetParameters();
                        if (ps.Length != eventArgs.Length) continue;
                        bool fits = true;
                        for (int i = 0; i < ps.Length; i++)
                        {
                            if (!ps[i].ParameterType.IsAssignableFrom(eventArgTypes[i])) { fits = false; break; }
                        }
                        if (fits)
                        {
                            method = m;
                            args = (object[])eventArgs.Clone();
                            break;
                        }
                    }
                }
            }

            if (method == null)
            {
                Debug.LogWarning("UnityEvent: no public method " + call.method + (arg != null ? "(" + arg + ")" : "()") + " on " + call.target.name);
                return;
            }

            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        static bool TryConvert(object value, Type type, out object result)
        {
            result = null;
            try
            {
                if (type.IsInstanceOfType(value)) { result = value; return true; }
                if (type.IsEnum)
                {
                    result = value is string s ? Enum.Parse(type, s, true) : Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
                    return true;
                }
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                {
                    result = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                    return true;
                }
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
            {
            }
            return false;
        }
    }
}
