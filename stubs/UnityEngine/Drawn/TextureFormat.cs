// Stand-in for UnityEngine.TextureFormat: the pixel formats the game names (values as Unity numbers them).
namespace UnityEngine
{
    public enum TextureFormat
    {
        RGBA32 = 4,
        ARGB32 = 5,
    }
}
