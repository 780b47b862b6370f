// Stand-in for DOTween (Demigiant) : TweenSettingsExtensions, the chained settings of a tween
// (SetEase, SetDelay, SetLoops, OnStart, OnUpdate, OnComplete, OnKill). Each returns the tween it was given.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>The ease of the tween (of the whole timeline for a Sequence).</summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null && t.active)
            {
                t.easeType = ease;
            }
            return t;
        }

        /// <summary>Seconds to wait before starting; only before the tween starts or is nested.</summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && t.active && !t.startupDone && t.sequenceParent == null)
            {
                t.delay = delay;
                t.elapsedDelay = 0f;
                t.delayComplete = false;
            }
            return t;
        }

        /// <summary>Number of loops (-1 = endless), each restarting from the start; only before the tween starts or is nested.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            if (t != null && t.active && !t.startupDone && t.sequenceParent == null)
            {
                t.loops = loops < 0 ? -1 : (loops == 0 ? 1 : loops);
            }
            return t;
        }

        /// <summary>Called once when the tween starts playing, after its delay.</summary>
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active)
            {
                t.onStart = action;
            }
            return t;
        }

        /// <summary>Called every time the tween moves.</summary>
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active)
            {
                t.onUpdate = action;
            }
            return t;
        }

        /// <summary>Called once when the tween reaches its end (all loops done); not when it is killed.</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active)
            {
                t.onComplete = action;
            }
            return t;
        }

        /// <summary>Called when the tween is killed, by Kill/DOKill or automatically after it completes.</summary>
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active)
            {
                t.onKill = action;
            }
            return t;
        }
    }
}
