// Stand-in for UnityEngine.Material: named shader properties (textures, colours, floats) kept as values;
// color is "_Color" and mainTexture is "_MainTex". new Material(source) copies them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
        Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        /// <summary>A blank material (white "_Color"), as a missing art asset loads.</summary>
        public Material()
        {
            m_Colors["_Color"] = new Color(1f, 1f, 1f, 1f);
        }

        public Material(Material source)
        {
            name = source.name;
            m_Textures = new Dictionary<string, Texture>(source.m_Textures);
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
            m_Floats = new Dictionary<string, float>(source.m_Floats);
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public bool HasProperty(string name)
        {
            return m_Textures.ContainsKey(name) || m_Colors.ContainsKey(name) || m_Floats.ContainsKey(name);
        }

        public void SetTexture(string name, Texture value) { m_Textures[name] = value; }

        public Texture GetTexture(string name)
        {
            Texture t;
            return m_Textures.TryGetValue(name, out t) ? t : null;
        }

        public void SetColor(string name, Color value) { m_Colors[name] = value; }

        public Color GetColor(string name)
        {
            Color c;
            return m_Colors.TryGetValue(name, out c) ? c : new Color(0f, 0f, 0f, 0f);
        }

        public void SetFloat(string name, float value) { m_Floats[name] = value; }

        public float GetFloat(string name)
        {
            float f;
            return m_Floats.TryGetValue(name, out f) ? f : 0f;
        }

        internal override Object CloneAsset()
        {
            Material copy = (Material)base.CloneAsset();
            copy.m_Textures = new Dictionary<string, Texture>(m_Textures);
            copy.m_Colors = new Dictionary<string, Color>(m_Colors);
            copy.m_Floats = new Dictionary<string, float>(m_Floats);
            return copy;
        }
    }
}
