// Stand-in for DOTween (Demigiant) : TweenExtensions, the controls of a tween (Kill, Pause, Play,
// WaitForCompletion).
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        /// <summary>
        /// Kills the tween: it stops for good and OnKill fires, OnComplete does not. With complete true it is
        /// first sent to its end (OnComplete fires). A tween nested in a Sequence can't be killed on its own.
        /// </summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null)
            {
                return;
            }
            t.KillFromUser(complete);
        }

        /// <summary>Stops the tween where it is until Play.</summary>
        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && t.active)
            {
                t.isPlaying = false;
            }
            return t;
        }

        /// <summary>Plays a paused tween on from where it is.</summary>
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.active)
            {
                t.isPlaying = true;
            }
            return t;
        }

        /// <summary>For a coroutine: yields until the tween completes or is killed.</summary>
        public static CustomYieldInstruction WaitForCompletion(this Tween t)
        {
            return new TweenCompletionWait(t);
        }
    }
}
