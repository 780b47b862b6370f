// Stand-in for UnityEngine.PlayerPrefs: ints, floats and strings kept in PlayerPrefs.json under
// Application.persistentDataPath. Every change is written at once, so a setting survives a restart.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, JValue> s_Values;
        static string s_LoadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, JValue> Values
        {
            get
            {
                if (s_Values == null || s_LoadedFrom != FilePath) Reload();
                return s_Values;
            }
        }

        internal static void Reload()
        {
            s_LoadedFrom = FilePath;
            s_Values = File.Exists(s_LoadedFrom)
                ? JsonConvert.DeserializeObject<Dictionary<string, JValue>>(File.ReadAllText(s_LoadedFrom))
                : new Dictionary<string, JValue>();
        }

        static void Set(string key, JValue value)
        {
            Values[key] = value;
            Save();
        }

        public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented)); }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void SetInt(string key, int value) { Set(key, new JValue(value)); }
        public static void SetFloat(string key, float value) { Set(key, new JValue(value)); }
        public static void SetString(string key, string value) { Set(key, new JValue(value)); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static float GetFloat(string key)
        {
            return Values.TryGetValue(key, out JValue v) && v.Type == JTokenType.Float ? v.Value<float>() : 0f;
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out JValue v) && v.Type == JTokenType.Integer ? v.Value<int>() : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out JValue v) && v.Type == JTokenType.String ? v.Value<string>() : defaultValue;
        }
    }
}
