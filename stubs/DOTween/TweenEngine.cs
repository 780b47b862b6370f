// Stand-in for DOTween (Demigiant) : the part of DOTween that runs the tweens every frame (DOTween's own
// updater component). The stand-in engine calls Update once a frame, after the MonoBehaviour Updates, and
// Reset when it is reset.
using System.Collections.Generic;

namespace DG.Tweening.Core
{
    public static class TweenEngine
    {
        /// <summary>Top-level tweens in creation order (tweens nested in a sequence are dropped from it).</summary>
        private static readonly List<Tween> tweens = new List<Tween>();
        private static int generation;

        internal static void Register(Tween t)
        {
            tweens.Add(t);
        }

        /// <summary>
        /// Advances every playing top-level tween by the frame's delta: unscaled for tweens made while
        /// DOTween.defaultTimeScaleIndependent was true, scaled otherwise. Tweens made during this call
        /// start on the next one.
        /// </summary>
        public static void Update(float scaledDeltaTime, float unscaledDeltaTime)
        {
            int startGeneration = generation;
            Tween[] current = tweens.ToArray();
            for (int i = 0; i < current.Length; i++)
            {
                if (generation != startGeneration)
                {
                    // Reset by a callback: everything in the snapshot is gone.
                    return;
                }
                Tween t = current[i];
                if (!t.active || t.sequenceParent != null)
                {
                    continue;
                }
                t.RootUpdate(t.isIndependentUpdate ? unscaledDeltaTime : scaledDeltaTime);
            }
            tweens.RemoveAll(t => !t.active || t.sequenceParent != null);
        }

        /// <summary>Kills every tween silently (no callbacks) and restores the defaults.</summary>
        public static void Reset()
        {
            generation++;
            Tween[] current = tweens.ToArray();
            tweens.Clear();
            for (int i = 0; i < current.Length; i++)
            {
                current[i].DoKill(false);
            }
            DOTween.defaultTimeScaleIndependent = false;
        }

        /// <summary>Kills the top-level tweens whose target is the given object; returns how many.</summary>
        internal static int KillByTarget(object target, bool complete)
        {
            if (target == null)
            {
                return 0;
            }
            int killed = 0;
            Tween[] current = tweens.ToArray();
            for (int i = 0; i < current.Length; i++)
            {
                Tween t = current[i];
                if (t.active && t.sequenceParent == null && ReferenceEquals(t.target, target))
                {
                    t.KillFromUser(complete);
                    killed++;
                }
            }
            return killed;
        }
    }
}
