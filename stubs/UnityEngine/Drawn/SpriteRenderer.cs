// Stand-in for UnityEngine.SpriteRenderer: a Renderer that draws a sprite with a tint and flips.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
        public bool flipX;
        public bool flipY;
    }
}
