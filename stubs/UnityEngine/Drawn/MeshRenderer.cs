// Stand-in for UnityEngine.MeshRenderer: a Renderer for a mesh (models' body parts).
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
