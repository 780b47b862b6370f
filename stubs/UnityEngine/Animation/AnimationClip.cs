// Stand-in for UnityEngine.AnimationClip and UnityEngine.AnimatorClipInfo: what
// Animator.GetCurrentAnimatorClipInfo reports about the running clip (its name and length).
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length;
    }

    public struct AnimatorClipInfo
    {
        readonly AnimationClip m_Clip;

        public AnimatorClipInfo(AnimationClip clip)
        {
            m_Clip = clip;
        }

        public AnimationClip clip { get { return m_Clip; } }
    }
}
