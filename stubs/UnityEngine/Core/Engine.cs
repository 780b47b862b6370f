// Stand-in for the Unity player loop. Not a Unity type: the host and the tests drive it.
// It keeps the live objects, sends the messages found by reflection on each Behaviour (Awake, OnEnable,
// Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy, triggers, OnApplicationPause), runs the
// frame (fixed steps, physics triggers, coroutines, tweens, end of frame, destroys, scene loads).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();
        internal static readonly List<Collider> s_Colliders = new List<Collider>();
        static readonly List<Object> s_PendingDestroys = new List<Object>();
        static readonly Dictionary<string, MethodInfo> s_MethodCache = new Dictionary<string, MethodInfo>();
        static float s_FixedAccumulator;
        static string s_PendingScene;
        static AsyncOperation s_PendingSceneOp;

        /// <summary>Raised by Reset: every stand-in with static state clears it here.</summary>
        public static event Action OnReset;

        /// <summary>The host's scene table: builds the named scene's root objects. Set by the host.</summary>
        public static Action<string> SceneBuilder;

        /// <summary>Exceptions thrown by game code inside messages, coroutines and callbacks (logged too).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static string ActiveScene = "";

        /// <summary>Destroys everything and clears all static state of the engine and the stand-ins.</summary>
        public static void Reset(string persistentDataPath = null)
        {
            foreach (GameObject go in s_Objects.ToArray()) { go.m_Destroyed = true; foreach (Component c in go.AllComponents()) c.m_Destroyed = true; }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Colliders.Clear();
            s_PendingDestroys.Clear();
            s_FixedAccumulator = 0f;
            s_PendingScene = null;
            s_PendingSceneOp = null;
            Exceptions.Clear();
            ActiveScene = "";
            Coroutines.Clear();
            Time.ResetClock();
            Input.ResetState();
            Resources.ClearCache();
            Physics.Clear();
            DG.Tweening.Core.TweenEngine.Reset();
            if (persistentDataPath != null) Application.persistentDataPath = persistentDataPath;
            PlayerPrefs.Reload();
            OnReset?.Invoke();
        }

        internal static IEnumerable<GameObject> LiveObjects() { return s_Objects.Where(g => !g.m_Destroyed).ToArray(); }

        /// <summary>The live root objects, in creation order.</summary>
        public static GameObject[] Roots() { return s_Objects.Where(g => !g.m_Destroyed && g.transform.parent == null).ToArray(); }

        internal static void Register(GameObject go) { s_Objects.Add(go); }

        internal static Component CreateRaw(Type type, GameObject go)
        {
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
                throw new ArgumentException("Can't add component of type " + type);
            Component c;
            // The owner is set before the constructor runs, as Unity does, so field initialisers may use it.
            c = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            c.m_GameObject = go;
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor == null) throw new MissingMethodException(type + " has no parameterless constructor");
            // Field initialisers of the Object base classes run here as well.
            ctor.Invoke(c, null);
            c.m_GameObject = go;
            if (!(c is Transform)) go.m_Components.Add(c);
            if (!go.m_IsAsset)
            {
                if (c is Behaviour b) s_Behaviours.Add(b);
                if (c is Collider col) s_Colliders.Add(col);
            }
            return c;
        }

        internal static void SwapTransform(GameObject go, Type type)
        {
            Transform old = go.m_Transform;
            var t = (Transform)CreateRaw(type, go);
            t.m_LocalPosition = old.m_LocalPosition;
            t.m_LocalRotation = old.m_LocalRotation;
            t.m_LocalScale = old.m_LocalScale;
            t.m_Parent = old.m_Parent;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = t;
            foreach (Transform c in old.m_Children) { c.m_Parent = t; t.m_Children.Add(c); }
            go.m_Transform = t;
            old.m_Destroyed = true;
        }

        /// <summary>Unity's serializer never leaves a List, array or [Serializable] class field null.</summary>
        internal static void FillSerializedDefaults(object o, int depth = 0)
        {
            if (depth > 6) return;
            foreach (FieldInfo f in SerializedFields(o.GetType()))
            {
                if (f.GetValue(o) != null) continue;
                object v = DefaultFor(f.FieldType);
                if (v == null) continue;
                f.SetValue(o, v);
                if (!(v is System.Collections.IList)) FillSerializedDefaults(v, depth + 1);
            }
        }

        static object DefaultFor(Type t)
        {
            if (t.IsArray && t.GetArrayRank() == 1) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            if (IsSerializableClass(t)) return Activator.CreateInstance(t, true);
            return null;
        }

        internal static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && t != typeof(string) && !typeof(Object).IsAssignableFrom(t)
                && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false)
                && !t.IsGenericTypeDefinition && !typeof(System.Collections.IDictionary).IsAssignableFrom(t)
                && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        /// <summary>The fields Unity would serialize: public or [SerializeField], not static, const or [NonSerialized].</summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                 && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    yield return f;
                }
            }
        }

        // ---------------------------------------------------------------- messages

        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            string key = type.FullName + "|" + name + "|" + paramCount;
            if (s_MethodCache.TryGetValue(key, out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == paramCount && !m.IsGenericMethodDefinition) { found = m; break; }
                }
            }
            s_MethodCache[key] = found;
            return found;
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ReportException(e.InnerException ?? e);
                return null;
            }
        }

        /// <summary>Logs an exception thrown by game code and keeps it for the tests, then play goes on as in Unity.</summary>
        public static void ReportException(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        /// <summary>Sends a Unity message to one component; coroutine messages (IEnumerator Start) start a coroutine.</summary>
        internal static bool Send(Component c, string message, params object[] args)
        {
            if (c.m_Destroyed) return false;
            MethodInfo m = FindMethod(c.GetType(), message, args.Length);
            if (m == null) return false;
            object r = Invoke(c, m, args.Length == 0 ? null : args);
            // Any message whose method returns an IEnumerator is run as a coroutine here,
            // including Awake and OnEnable, which in Unity cannot be coroutines.
            if (r is System.Collections.IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
            return true;
        }

        /// <summary>Sends a message to every live, active behaviour (OnApplicationPause and the like).</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (Behaviour b in s_Behaviours.ToArray())
                if (!b.m_Destroyed && b.m_Awoken && b.isActiveAndEnabled) Send(b, message, args);
        }

        internal static void SendToObject(GameObject go, string message, params object[] args)
        {
            foreach (Component c in go.AllComponents().ToArray())
                if (c is Behaviour b && b.isActiveAndEnabled) Send(c, message, args);
        }

        /// <summary>Runs Awake / OnEnable / OnDisable as the active and enabled state of an object changed.</summary>
        internal static void Refresh(GameObject go, Component only = null)
        {
            if (go == null || go.m_IsAsset) return;
            if (only != null) { RefreshComponent(only); return; }
            foreach (GameObject g in go.SelfAndDescendants().ToArray())
                foreach (Component c in g.AllComponents().ToArray()) RefreshComponent(c);
        }

        static void RefreshComponent(Component c)
        {
            if (c.m_Destroyed || !(c is Behaviour b)) return;
            GameObject g = c.m_GameObject;
            if (g.activeInHierarchy && !c.m_Awoken)
            {
                c.m_Awoken = true;
                Send(c, "Awake");
                if (c.m_Destroyed) return;
            }
            bool want = c.m_Awoken && g.activeInHierarchy && b.m_Enabled;
            if (want && !c.m_EnabledState) { c.m_EnabledState = true; Send(c, "OnEnable"); }
            else if (!want && c.m_EnabledState) { c.m_EnabledState = false; Send(c, "OnDisable"); }
            if (!g.activeInHierarchy && c is MonoBehaviour mb) Coroutines.StopAll(mb);
        }

        // ---------------------------------------------------------------- destroy

        internal static void Destroy(Object obj)
        {
            if (obj != null && !s_PendingDestroys.Contains(obj)) s_PendingDestroys.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Transform tr) DestroyGameObject(tr.gameObject);
            else if (obj is Component c) DestroyComponent(c);
            else obj.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.m_Destroyed) return;
            GameObject[] all = go.SelfAndDescendants().ToArray();
            foreach (GameObject g in all)
                foreach (Component c in g.AllComponents().ToArray())
                    if (c.m_EnabledState) { c.m_EnabledState = false; Send(c, "OnDisable"); }
            foreach (GameObject g in all)
                foreach (Component c in g.AllComponents().ToArray())
                {
                    if (c.m_Awoken) Send(c, "OnDestroy");
                    if (c is MonoBehaviour mb) Coroutines.StopAll(mb);
                }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.AllComponents().ToArray()) c.m_Destroyed = true;
                g.m_Destroyed = true;
            }
            Transform p = go.transform.m_Parent;
            if (p != null) p.m_Children.Remove(go.transform);
            s_Objects.RemoveAll(g => g.m_Destroyed);
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_Colliders.RemoveAll(c => c.m_Destroyed);
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            if (c.m_EnabledState) { c.m_EnabledState = false; Send(c, "OnDisable"); }
            if (c.m_Awoken) Send(c, "OnDestroy");
            if (c is MonoBehaviour mb) Coroutines.StopAll(mb);
            c.m_Destroyed = true;
            c.m_GameObject.m_Components.Remove(c);
            s_Behaviours.Remove(c as Behaviour);
            s_Colliders.Remove(c as Collider);
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }

        // ---------------------------------------------------------------- scenes

        internal static void RequestScene(string name, AsyncOperation op)
        {
            s_PendingScene = name;
            s_PendingSceneOp = op;
        }

        /// <summary>Destroys every object not kept with DontDestroyOnLoad and asks the host to build the scene.</summary>
        public static void LoadSceneNow(string name)
        {
            foreach (GameObject go in Roots())
                if (!go.m_DontDestroyOnLoad) DestroyGameObject(go);
            s_PendingDestroys.RemoveAll(o => o == null);
            ActiveScene = name;
            if (SceneBuilder == null) throw new InvalidOperationException("No scene table: Engine.SceneBuilder is not set");
            SceneBuilder(name);
        }

        // ---------------------------------------------------------------- the frame

        /// <summary>Runs one frame of dt seconds of real time.</summary>
        public static void Step(float dt)
        {
            // A Destroy made between frames (by the host's click, like a tap handled in Unity's Update)
            // takes effect before this frame's physics, as it would at the end of the tap's frame.
            FlushDestroys();
            Time.BeginFrame(dt);
            Input.BeginFrame();

            // Fixed steps, each followed by the physics triggers and WaitForFixedUpdate.
            s_FixedAccumulator += Time.deltaTime;
            int steps = 0;
            // At most 20 fixed steps run in one frame, and any time left over stays in the
            // accumulator for later frames; Unity instead limits a frame's time with
            // Time.maximumDeltaTime.
            while (Time.fixedDeltaTime > 0f && s_FixedAccumulator >= Time.fixedDeltaTime && steps < 20)
            {
                s_FixedAccumulator -= Time.fixedDeltaTime;
                steps++;
                Time.BeginFixedStep();
                foreach (Behaviour b in s_Behaviours.ToArray())
                    if (Ready(b)) Send(b, "FixedUpdate");
                Physics.Step();
                Coroutines.Tick(Coroutines.Phase.Fixed);
                Time.EndFixedStep();
            }

            // Start runs only after this frame's fixed steps, and Ready needs m_Started, so a new
            // behaviour gets its first FixedUpdate a frame later; in Unity, Start comes before the
            // first FixedUpdate within the same frame.
            foreach (Behaviour b in s_Behaviours.ToArray())
            {
                if (b.m_Destroyed || b.m_Started || !b.m_EnabledState || !b.isActiveAndEnabled) continue;
                b.m_Started = true;
                Send(b, "Start");
            }
            foreach (Behaviour b in s_Behaviours.ToArray())
                if (Ready(b)) Send(b, "Update");
            Coroutines.Tick(Coroutines.Phase.Update);
            DG.Tweening.Core.TweenEngine.Update(Time.deltaTime, Time.unscaledDeltaTime);
            foreach (Behaviour b in s_Behaviours.ToArray())
                if (Ready(b)) Send(b, "LateUpdate");
            Coroutines.Tick(Coroutines.Phase.EndOfFrame);

            FlushDestroys();
            if (s_PendingScene != null)
            {
                string scene = s_PendingScene;
                AsyncOperation op = s_PendingSceneOp;
                s_PendingScene = null;
                s_PendingSceneOp = null;
                LoadSceneNow(scene);
                if (op != null) op.Complete();
            }
            Input.EndFrame();
        }

        static void FlushDestroys()
        {
            while (s_PendingDestroys.Count > 0)
            {
                Object[] batch = s_PendingDestroys.ToArray();
                s_PendingDestroys.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
        }

        static bool Ready(Behaviour b)
        {
            return !b.m_Destroyed && b.m_Started && b.m_EnabledState && b.m_Enabled && b.m_GameObject.activeInHierarchy;
        }

        /// <summary>Runs frames of 1/60 s for the given seconds of real time.</summary>
        public static void Run(float seconds, float frame = 1f / 60f)
        {
            int n = Mathf.Max(1, Mathf.RoundToInt(seconds / frame));
            for (int i = 0; i < n; i++) Step(frame);
        }
    }
}
