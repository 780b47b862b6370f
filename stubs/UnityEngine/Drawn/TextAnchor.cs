// Stand-in for UnityEngine.TextAnchor: where text (or a layout group's children) sits in its rectangle.
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerCenter = 7,
    }
}
