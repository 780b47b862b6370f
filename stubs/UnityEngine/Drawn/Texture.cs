// Stand-in for UnityEngine.Texture: the base of textures, with a size and a wrap mode.
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }

        /// <summary>How pixel lookups outside the texture wrap (Texture2D.GetPixel).</summary>
        public TextureWrapMode wrapMode = TextureWrapMode.Repeat;
    }

    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }
}
