// Stand-in for DOTween (Demigiant) : the DOTween static class: the global default time mode, Sequence() and
// the generic To() tweens of a value reached through a getter and a setter.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>
        /// Tweens made while this is true use unscaled time (Time.timeScale does not slow them);
        /// the setting is read when each tween is made.
        /// </summary>
        public static bool defaultTimeScaleIndependent;

        /// <summary>A new empty Sequence, playing from the next engine frame.</summary>
        public static DG.Tweening.Sequence Sequence()
        {
            return new DG.Tweening.Sequence();
        }

        /// <summary>Tweens a float from its value when the tween starts.</summary>
        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float, float, FloatOptions>(Lerps.FloatTo(getter, setter, endValue), duration, null);
        }

        /// <summary>Tweens a Vector3 from its value when the tween starts.</summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return new TweenerCore<Vector3, Vector3, VectorOptions>(Lerps.Vector3To(getter, setter, endValue), duration, null);
        }
    }
}
