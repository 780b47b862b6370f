// Stand-in for the engine serializer's handling of maths values in data files: Vector2/3/4, Quaternion, Color and Color32
// are read from JSON arrays ([x, y, z], [r, g, b, a]; a Quaternion from [x, y, z, w] or Euler degrees [x, y, z]) or from
// objects with their field names, and written back as arrays.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public sealed class MathJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            Type t = Nullable.GetUnderlyingType(objectType) ?? objectType;
            return t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Quaternion)
                || t == typeof(Color) || t == typeof(Color32);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            Type underlying = Nullable.GetUnderlyingType(objectType);
            Type t = underlying ?? objectType;
            JToken token = JToken.Load(reader);
            if (token.Type == JTokenType.Null || token.Type == JTokenType.Undefined)
            {
                if (underlying != null) return null;
                return existingValue ?? Activator.CreateInstance(t);
            }

            string[] names = t == typeof(Color) || t == typeof(Color32) ? new[] { "r", "g", "b", "a" } : new[] { "x", "y", "z", "w" };
            List<float> values = new List<float>();
            if (token.Type == JTokenType.Array)
            {
                foreach (JToken item in (JArray)token)
                {
                    values.Add(item.Value<float>());
                }
            }
            else if (token.Type == JTokenType.Object)
            {
                JObject obj = (JObject)token;
                for (int i = 0; i < names.Length; i++)
                {
                    JToken v = obj[names[i]];
                    if (v == null) break;
                    values.Add(v.Value<float>());
                }
            }
            else if (token.Type == JTokenType.Integer || token.Type == JTokenType.Float)
            {
                values.Add(token.Value<float>());
            }
            else
            {
                throw new JsonSerializationException("Cannot read " + t.Name + " from " + token.Type + " at " + token.Path);
            }

            float Get(int index, float fallback) { return index < values.Count ? values[index] : fallback; }

            if (t == typeof(Vector2)) return new Vector2(Get(0, 0f), Get(1, 0f));
            if (t == typeof(Vector3)) return new Vector3(Get(0, 0f), Get(1, 0f), Get(2, 0f));
            if (t == typeof(Vector4)) return new Vector4(Get(0, 0f), Get(1, 0f), Get(2, 0f), Get(3, 0f));
            if (t == typeof(Color)) return new Color(Get(0, 0f), Get(1, 0f), Get(2, 0f), Get(3, 1f));
            if (t == typeof(Color32))
            {
                return new Color32(ToByte(Get(0, 0f)), ToByte(Get(1, 0f)), ToByte(Get(2, 0f)), ToByte(Get(3, 255f)));
            }
            // Quaternion
            if (values.Count == 3) return Quaternion.Euler(values[0], values[1], values[2]);
            if (values.Count == 0) return Quaternion.identity;
            return new Quaternion(Get(0, 0f), Get(1, 0f), Get(2, 0f), Get(3, 1f));
        }

        private static byte ToByte(float f)
        {
            return (byte)Math.Max(0, Math.Min(255, (int)Math.Round(f)));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteStartArray();
            switch (value)
            {
                case Vector2 v2:
                    writer.WriteValue(v2.x); writer.WriteValue(v2.y);
                    break;
                case Vector3 v3:
                    writer.WriteValue(v3.x); writer.WriteValue(v3.y); writer.WriteValue(v3.z);
                    break;
                case Vector4 v4:
                    writer.WriteValue(v4.x); writer.WriteValue(v4.y); writer.WriteValue(v4.z); writer.WriteValue(v4.w);
                    break;
                case Quaternion q:
                    writer.WriteValue(q.x); writer.WriteValue(q.y); writer.WriteValue(q.z); writer.WriteValue(q.w);
                    break;
                case Color c:
                    writer.WriteValue(c.r); writer.WriteValue(c.g); writer.WriteValue(c.b); writer.WriteValue(c.a);
                    break;
                case Color32 c32:
                    writer.WriteValue(c32.r); writer.WriteValue(c32.g); writer.WriteValue(c32.b); writer.WriteValue(c32.a);
                    break;
            }
            writer.WriteEndArray();
        }
    }
}
