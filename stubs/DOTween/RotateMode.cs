// Stand-in for DOTween (Demigiant) : RotateMode, how DORotate/DOLocalRotate read their end value.
namespace DG.Tweening
{
    public enum RotateMode
    {
        /// <summary>End value is absolute euler angles; each axis turns the short way (at most 180 degrees).</summary>
        Fast,
        /// <summary>End value is absolute euler angles, reached literally (360 on an axis is a full turn).</summary>
        FastBeyond360,
        /// <summary>End value is a rotation added to the start rotation around the world (parent) axes.</summary>
        WorldAxisAdd
    }
}
