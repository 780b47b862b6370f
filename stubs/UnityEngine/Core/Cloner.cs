// Part of the engine stand-in: Instantiate. It clones the whole hierarchy of a GameObject (or of a
// component's GameObject), copies the fields Unity would serialize (every field of a stand-in type) and
// re-points references that lie inside the clone at their copies; then Awake and OnEnable run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return original.CloneAsset();

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, map);
            foreach (var pair in new List<KeyValuePair<object, object>>(map))
                if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            clone.name = source.name + "(Clone)";

            if (position.HasValue) clone.transform.position = position.Value;
            if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            Engine.Refresh(clone);
            return original is GameObject ? (Object)clone : (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, false, src.transform.GetType());
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.m_LocalPosition = src.transform.m_LocalPosition;
            go.transform.m_LocalRotation = src.transform.m_LocalRotation;
            go.transform.m_LocalScale = src.transform.m_LocalScale;
            foreach (Component c in src.m_Components)
            {
                if (c.m_Destroyed) continue;
                map[c] = Engine.CreateRaw(c.GetType(), go);
            }
            foreach (Transform child in src.transform.m_Children)
            {
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.m_Parent = go.transform;
                go.transform.m_Children.Add(cc.transform);
            }
            return go;
        }

        static bool IsStandIn(Type t) { return t.Assembly == typeof(Engine).Assembly; }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth = 0)
        {
            if (src is Behaviour b) ((Behaviour)dst).m_Enabled = b.m_Enabled;
            for (Type t = src.GetType(); t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                 && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform); t = t.BaseType)
            {
                bool standIn = IsStandIn(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    // Readonly fields of a script pass this filter and are copied too, whereas
                    // Unity's serializer skips readonly fields, so in Unity the clone keeps the
                    // value its own constructor set.
                    if (!standIn && (f.IsNotSerialized || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)))) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
                }
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            Type t = v.GetType();
            if (t.IsValueType || v is string || v is Delegate || v is Type || depth > 10) return v;
            if (v is Array arr)
            {
                Array a = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) a.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(t);
                if (typeof(Delegate).IsAssignableFrom(t.GetGenericArguments()[0])) return l;
                foreach (object item in (IList)v) l.Add(CopyValue(item, map, depth + 1));
                return l;
            }
            // Dictionaries are copied entry by entry here, but Unity does not serialize
            // dictionaries, so in Unity the clone keeps the dictionary its field initialiser made.
            if (v is IDictionary dict && t.GetConstructor(Type.EmptyTypes) != null)
            {
                var d = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in dict) d[e.Key] = CopyValue(e.Value, map, depth + 1);
                return d;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                object copy = Activator.CreateInstance(t, true);
                CopyFields(v, copy, map, depth + 1);
                return copy;
            }
            // Any other reference value ends up shared by the original and the clone, while Unity
            // leaves a field of a type it cannot serialize as the clone's own initialiser made it.
            return v;
        }
    }
}
