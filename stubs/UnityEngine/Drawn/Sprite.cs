// Stand-in for UnityEngine.Sprite: the blank sprite a missing art asset loads as (an empty rect at 100 pixels
// per unit).
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Rect rect { get { return new Rect(0f, 0f, 0f, 0f); } }

        public float pixelsPerUnit { get { return 100f; } }
    }
}
