// Stand-in for UnityEngine.Sprite: the blank sprite a missing art asset loads as (an empty rect).
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Rect rect { get { return new Rect(0f, 0f, 0f, 0f); } }
    }
}
