// Stand-in for UnityEngine's colliders and trigger events. No rigidbody dynamics: every fixed step the
// world bounds of the enabled Box and Sphere colliders are compared, and where one of a pair is a
// trigger, OnTriggerEnter / OnTriggerStay / OnTriggerExit go to the behaviours on both objects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 center = Vector3.zero;

        protected virtual Vector3 LocalSize { get { return Vector3.zero; } }

        public Bounds bounds
        {
            get
            {
                Vector3 half = LocalSize * 0.5f;
                var b = new Bounds(transform.TransformPoint(center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = center + new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
                    b.Encapsulate(transform.TransformPoint(corner));
                }
                return b;
            }
        }

        internal bool Live { get { return !m_Destroyed && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        protected override Vector3 LocalSize { get { return size; } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        protected override Vector3 LocalSize { get { return Vector3.one * radius * 2f; } }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

        internal static void Clear() { s_Touching.Clear(); }

        internal static void Step()
        {
            Collider[] live = Engine.s_Colliders.Where(c => c.Live).ToArray();
            var bounds = live.Select(c => c.bounds).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Length; i++)
            {
                for (int j = i + 1; j < live.Length; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
                    if (!bounds[i].Intersects(bounds[j])) continue;
                    var pair = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
                    now.Add(pair);
                }
            }
            foreach (var pair in now)
            {
                bool stay = s_Touching.Contains(pair);
                Notify(pair, stay ? "OnTriggerStay" : "OnTriggerEnter");
            }
            foreach (var pair in s_Touching.ToArray())
            {
                if (now.Contains(pair)) continue;
                if (pair.Item1.Live && pair.Item2.Live) Notify(pair, "OnTriggerExit");
            }
            s_Touching.Clear();
            foreach (var pair in now) s_Touching.Add(pair);
        }

        static void Notify((Collider, Collider) pair, string message)
        {
            if (pair.Item1.Live && pair.Item2.Live) Engine.SendToObject(pair.Item1.gameObject, message, pair.Item2);
            if (pair.Item1.Live && pair.Item2.Live) Engine.SendToObject(pair.Item2.gameObject, message, pair.Item1);
        }
    }
}
