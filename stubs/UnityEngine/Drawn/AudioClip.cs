// Stand-in for UnityEngine.AudioClip: a named sound. Missing art loads as a blank clip with no length.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
