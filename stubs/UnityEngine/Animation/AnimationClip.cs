// Stand-in for UnityEngine.AnimationClip and UnityEngine.AnimatorClipInfo: what
// Animator.GetCurrentAnimatorClipInfo reports about the running clip (its name and length).
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length;
        public bool isLooping;
    }

    public struct AnimatorClipInfo
    {
        readonly AnimationClip m_Clip;
        readonly float m_Weight;

        public AnimatorClipInfo(AnimationClip clip, float weight)
        {
            m_Clip = clip;
            m_Weight = weight;
        }

        public AnimationClip clip { get { return m_Clip; } }
        public float weight { get { return m_Weight; } }
    }
}
