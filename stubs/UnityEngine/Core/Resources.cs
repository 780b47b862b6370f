// Stand-in for UnityEngine.Resources and TextAsset. The Resources folder (copied beside the build output)
// holds prefabs as JSON (see PrefabLoader) and text files. Any other asset asked for (a texture, sprite,
// material, sound...) is the missing art: a blank placeholder of the asked type, named after its path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Prefabs are read from JSON under RootPath and kept per path until ClearCache; a TextAsset
    /// comes from the first file of that name with any extension, a non-JSON one first, and other
    /// types come back as cached placeholders.
    /// </summary>
    public class TextAsset : Object
    {
        public string text { get; internal set; } = "";
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Object> s_Placeholders = new Dictionary<string, Object>();

        /// <summary>The Resources folder; by default the one beside the running program.</summary>
        public static string RootPath = Path.Combine(AppContext.BaseDirectory, "Resources");

        internal static void ClearCache()
        {
            s_Prefabs.Clear();
            s_Placeholders.Clear();
        }

        static string Full(string path) { return Path.Combine(RootPath, path.Replace('\\', '/')); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type type)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string json = Full(path) + ".json";
            bool isPrefabType = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            if (isPrefabType && File.Exists(json))
            {
                GameObject prefab = LoadPrefab(path, json);
                return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : prefab;
            }
            if (type == typeof(TextAsset)) return LoadText(path);
            if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject)) return null;
            // A missing asset asked for as plain Object comes back as a blank Texture2D, and one
            // of an abstract type as null, whereas Unity returns null for any asset it cannot
            // find.
            return Placeholder(path, type == typeof(Object) ? typeof(Texture2D) : type);
        }

        static GameObject LoadPrefab(string path, string file)
        {
            string key = path.Replace('\\', '/');
            if (!s_Prefabs.TryGetValue(key, out GameObject prefab) || prefab == null)
            {
                prefab = PrefabLoader.Load(key, File.ReadAllText(file));
                s_Prefabs[key] = prefab;
            }
            return prefab;
        }

        static TextAsset LoadText(string path)
        {
            string full = Full(path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            string name = Path.GetFileName(full);
            string file = Directory.GetFiles(dir, name + ".*").OrderBy(f => f.EndsWith(".json") ? 1 : 0).FirstOrDefault();
            if (file == null) return null;
            return new TextAsset(File.ReadAllText(file)) { name = name };
        }

        static Object Placeholder(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            if (!s_Placeholders.TryGetValue(key, out Object o))
            {
                if (type.IsAbstract) return null;
                o = (Object)Activator.CreateInstance(type, true);
                o.name = Path.GetFileName(path);
                s_Placeholders[key] = o;
            }
            return o;
        }

        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }

        /// <summary>The prefabs of a folder, in name order, and its art files as blank placeholders of the type asked for.</summary>
        public static Object[] LoadAll(string path, Type type)
        {
            string dir = Full(path);
            var result = new List<Object>();
            if (!Directory.Exists(dir)) return result.ToArray();
            foreach (string name in Directory.GetFiles(dir).Select(f => Path.GetFileNameWithoutExtension(f)).Distinct().OrderBy(n => n, StringComparer.Ordinal))
            {
                Object o = Load(path.TrimEnd('/') + "/" + name, type);
                if (o != null && type.IsInstanceOfType(o)) result.Add(o);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Returns an operation that is already done and frees nothing, so both caches stay full,
        /// whereas Unity unloads unused assets and finishes later.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }
    }
}
