// Stand-in for UnityEngine.TrailRenderer: a Renderer whose trail widths are kept.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        public float startWidth = 1f;
        public float endWidth = 1f;
    }
}
