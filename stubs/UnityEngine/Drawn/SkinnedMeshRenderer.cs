// Stand-in for UnityEngine.SkinnedMeshRenderer: a Renderer for a rigged mesh (animated models' body parts).
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
    }
}
