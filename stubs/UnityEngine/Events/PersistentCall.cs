// Stand-in for UnityEngine.Events.PersistentCall: one call a prefab wires into a UnityEvent
// ("target" GameObject, "method" as "ComponentType.Method", optional constant "arg").
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class PersistentCall
    {
        /// <summary>The GameObject the call goes to (the prefab loader resolves "#path").</summary>
        public GameObject target;

        /// <summary>"TypeName.MethodName": the component type's name and a public method.</summary>
        public string method;

        /// <summary>Constant argument (long, double, string, bool) or null for none / the event's own argument.</summary>
        public object arg;
    }
}
