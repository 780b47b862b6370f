// Stand-in for DOTween (Demigiant) : the Ease enum (the eases the game uses) and their curves.
// Tweeners default to OutQuad, Sequences to Linear, as in DOTween.
using System;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InSine,
        InQuad,
        OutQuad,
        OutQuint,
        OutExpo,
        OutElastic,
        OutBack,
        OutBounce,
        OutFlash
    }

    /// <summary>The easing curves: t (0..1 of the cycle) to eased progress (0 at t = 0, 1 at t = 1).</summary>
    internal static class EaseCurves
    {
        private const float BackOvershoot = 1.70158f;
        private const float ElasticPeriod = 0.3f;

        public static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f)
            {
                return 0f;
            }
            if (t >= 1f)
            {
                return 1f;
            }
            switch (ease)
            {
                case Ease.InSine:
                    return 1f - MathF.Cos(t * MathF.PI / 2f);
                case Ease.InQuad:
                    return t * t;
                case Ease.OutQuad:
                // The default overshoot counts as one flash; one out-flash with period 0 decelerates as t·(2−t).
                case Ease.OutFlash:
                    return t * (2f - t);
                case Ease.OutQuint:
                {
                    float u = 1f - t;
                    return 1f - u * u * u * u * u;
                }
                case Ease.OutExpo:
                    return 1f - MathF.Pow(2f, -10f * t);
                case Ease.OutElastic:
                {
                    float s = ElasticPeriod / 4f;
                    return MathF.Pow(2f, -10f * t) * MathF.Sin((t - s) * (2f * MathF.PI) / ElasticPeriod) + 1f;
                }
                case Ease.OutBack:
                {
                    float u = t - 1f;
                    return u * u * ((BackOvershoot + 1f) * u + BackOvershoot) + 1f;
                }
                case Ease.OutBounce:
                    return OutBounce(t);
                default:
                    return t;
            }
        }

        private static float OutBounce(float t)
        {
            const float n = 7.5625f;
            const float d = 2.75f;
            if (t < 1f / d)
            {
                return n * t * t;
            }
            if (t < 2f / d)
            {
                t -= 1.5f / d;
                return n * t * t + 0.75f;
            }
            if (t < 2.5f / d)
            {
                t -= 2.25f / d;
                return n * t * t + 0.9375f;
            }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }
    }
}
