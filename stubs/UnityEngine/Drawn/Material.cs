// Stand-in for UnityEngine.Material: named shader properties (textures, floats) kept as values.
// new Material(source) and Instantiate copy them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        /// <summary>
        /// Properties live only in these dictionaries, with no shader behind them; unlike Unity, no
        /// constructor here takes a Shader.
        /// </summary>
        Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
        Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        /// <summary>A blank material, as a missing art asset loads.</summary>
        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            m_Textures = new Dictionary<string, Texture>(source.m_Textures);
            m_Floats = new Dictionary<string, float>(source.m_Floats);
        }

        public void SetTexture(string name, Texture value) { m_Textures[name] = value; }

        public Texture GetTexture(string name)
        {
            Texture t;
            return m_Textures.TryGetValue(name, out t) ? t : null;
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
            copy.m_Floats = new Dictionary<string, float>(m_Floats);
            return copy;
        }
    }
}
