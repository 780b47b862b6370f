// Stand-in for UnityEngine.Events.UnityEvent (no argument): AddListener/Invoke over the
// prefab's persistent calls and the runtime listeners.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        static readonly object[] s_NoArgs = new object[0];
        static readonly Type[] s_NoTypes = new Type[0];

        public void AddListener(UnityAction call) { AddCall(call); }

        public void Invoke() { InvokeAll(s_NoArgs, s_NoTypes); }

        protected override void InvokeRuntime(Delegate call, object[] eventArgs)
        {
            ((UnityAction)call)();
        }
    }
}
