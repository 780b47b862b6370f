// Stand-in for UnityEngine.GameObject: the hierarchy node that carries components, its active state, tag
// and layer, component look-ups, AddComponent (honouring [RequireComponent]) and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Holds a Transform plus a list of components. Look-ups check the transform first, then the
    /// components that are not destroyed, in the order they were added. The children searches go
    /// depth-first through Transform children. activeInHierarchy is true only when this object and
    /// every parent are active.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;
        internal bool m_DontDestroyOnLoad;
        string m_Tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false, typeof(Transform)) { }

        internal GameObject(string name, bool asset, Type transformType)
        {
            this.name = name;
            m_IsAsset = asset;
            m_Transform = (Transform)Engine.CreateRaw(transformType, this);
            if (!asset) Engine.Register(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }

        public string tag { get { return m_Tag; } set { m_Tag = value ?? "Untagged"; } }
        public int layer { get; set; }
        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf) return false;
                Transform p = m_Transform.m_Parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(m_Transform is RectTransform)) Engine.SwapTransform(this, type);
                return m_Transform;
            }
            Component c = Engine.CreateRaw(type, this);
            Engine.FillSerializedDefaults(c);
            if (!m_IsAsset) Engine.Refresh(this, c);
            return c;
        }

        internal IEnumerable<Component> AllComponents()
        {
            yield return m_Transform;
            foreach (Component c in m_Components.ToArray()) if (!c.m_Destroyed) yield return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in AllComponents()) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() { return AllComponents().OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>()
        {
            foreach (GameObject go in SelfAndDescendants())
            {
                if (!go.activeInHierarchy && !m_IsAsset) continue;
                Component c = go.GetComponent(typeof(T));
                if (c != null) return (T)(object)c;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            foreach (GameObject go in SelfAndDescendants())
            {
                if (!includeInactive && !go.activeInHierarchy && !m_IsAsset) continue;
                list.AddRange(go.GetComponents<T>());
            }
            return list.ToArray();
        }

        /// <summary>
        /// Checks this object and its parents whether they are active or not, unlike Unity's
        /// default GetComponentInParent, which skips inactive GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null && (object)c is Object o && o) return c;
            }
            return default(T);
        }

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                foreach (GameObject g in child.gameObject.SelfAndDescendants()) yield return g;
            }
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            foreach (Component c in AllComponents().ToArray())
            {
                if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName, 0) ?? Engine.FindMethod(c.GetType(), methodName, 1);
                if (m == null) continue;
                Engine.Invoke(c, m, m.GetParameters().Length == 0 ? null : new object[] { null });
            }
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.Trim('/').Split('/');
                foreach (GameObject root in Engine.LiveObjects().Where(g => g.m_Transform.m_Parent == null && g.activeInHierarchy && g.name == parts[0]))
                {
                    Transform t = root.transform.Find(string.Join("/", parts.Skip(1)));
                    if (parts.Length == 1) return root;
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Engine.LiveObjects().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }
    }

    public enum SendMessageOptions { DontRequireReceiver = 1 }
}
