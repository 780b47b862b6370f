// Stand-in for UnityEngine.SpriteRenderer: a Renderer that draws a sprite.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }
}
