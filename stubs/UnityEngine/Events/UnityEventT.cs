// Stand-in for UnityEngine.Events.UnityEvent<T0>: a typed event whose persistent calls may take the
// event's own argument when the prefab gives no constant one.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }

        public void Invoke(T0 arg0) { InvokeAll(new object[] { arg0 }, new[] { typeof(T0) }); }

        protected override void InvokeRuntime(Delegate call, object[] eventArgs)
        {
            ((UnityAction<T0>)call)((T0)eventArgs[0]);
        }
    }
}
