// Stand-in for UnityEngine.TextMesh: 3D text in the world whose text is kept (the host's "screen" command
// prints the active ones).
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
    }
}
