// Stand-in for UnityEngine.TrailRenderer: a Renderer whose trail settings (time, widths, emitting) are kept.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        public float time = 5f;
        public float startWidth = 1f;
        public float endWidth = 1f;
        public float minVertexDistance = 0.1f;
        public bool emitting = true;
        public bool autodestruct;
    }
}
