// Stand-in for DOTween (Demigiant) : the value plugins behind the tweeners. Each one captures the start value
// through its getter when the tween starts and writes start + (end - start) * easedProgress through its setter.
using System;
using UnityEngine;

namespace DG.Tweening.Core
{
    internal abstract class TweenPlugin
    {
        /// <summary>Reads the start value (called once, when the tween starts after its delay).</summary>
        public abstract void Capture();

        /// <summary>Writes the value at easedProgress (0 = start, 1 = end; eases may overshoot).</summary>
        public abstract void Apply(float easedProgress);
    }

    /// <summary>A value moved from its start to its end by a linear blend of the eased progress.</summary>
    internal sealed class LerpPlugin<T> : TweenPlugin
    {
        private readonly DOGetter<T> getter;
        private readonly DOSetter<T> setter;
        private readonly T endValue;
        private readonly Func<T, T, float, T> lerp;
        private T startValue;

        public LerpPlugin(DOGetter<T> getter, DOSetter<T> setter, T endValue, Func<T, T, float, T> lerp)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.lerp = lerp;
        }

        public override void Capture()
        {
            startValue = getter();
        }

        public override void Apply(float easedProgress)
        {
            setter(lerp(startValue, endValue, easedProgress));
        }
    }

    internal static class Lerps
    {
        private static float L(float a, float b, float p, bool snapping = false)
        {
            float v = a + (b - a) * p;
            return snapping ? MathF.Round(v) : v;
        }

        public static TweenPlugin FloatTo(DOGetter<float> g, DOSetter<float> s, float end)
        {
            return new LerpPlugin<float>(g, s, end, (a, b, p) => L(a, b, p));
        }

        public static TweenPlugin Vector2To(DOGetter<Vector2> g, DOSetter<Vector2> s, Vector2 end, bool snapping = false)
        {
            return new LerpPlugin<Vector2>(g, s, end, (a, b, p) => new Vector2(L(a.x, b.x, p, snapping), L(a.y, b.y, p, snapping)));
        }

        public static TweenPlugin Vector3To(DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 end, bool snapping = false)
        {
            return new LerpPlugin<Vector3>(g, s, end, (a, b, p) => new Vector3(L(a.x, b.x, p, snapping), L(a.y, b.y, p, snapping), L(a.z, b.z, p, snapping)));
        }

        public static TweenPlugin ColorTo(DOGetter<Color> g, DOSetter<Color> s, Color end)
        {
            return new LerpPlugin<Color>(g, s, end, (a, b, p) => new Color(L(a.r, b.r, p), L(a.g, b.g, p), L(a.b, b.b, p), L(a.a, b.a, p)));
        }
    }

    /// <summary>Rotation by euler angles, read and written as a Quaternion (DORotate, DOLocalRotate).</summary>
    internal sealed class RotationPlugin : TweenPlugin
    {
        private readonly DOGetter<Quaternion> getter;
        private readonly DOSetter<Quaternion> setter;
        private readonly Vector3 endValue;
        private readonly RotateMode mode;
        private Quaternion startRotation;
        private Vector3 startEuler;
        private Vector3 change;

        public RotationPlugin(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, RotateMode mode)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.mode = mode;
        }

        public override void Capture()
        {
            startRotation = getter();
            startEuler = startRotation.eulerAngles;
            switch (mode)
            {
                case RotateMode.Fast:
                    change = new Vector3(
                        ShortestTurn(endValue.x - startEuler.x),
                        ShortestTurn(endValue.y - startEuler.y),
                        ShortestTurn(endValue.z - startEuler.z));
                    break;
                case RotateMode.FastBeyond360:
                    change = new Vector3(endValue.x - startEuler.x, endValue.y - startEuler.y, endValue.z - startEuler.z);
                    break;
                default:
                    change = endValue;
                    break;
            }
        }

        public override void Apply(float easedProgress)
        {
            Vector3 turned = new Vector3(change.x * easedProgress, change.y * easedProgress, change.z * easedProgress);
            if (mode == RotateMode.WorldAxisAdd)
            {
                // The added rotation is taken around the world (parent) axes, so it goes before the start rotation.
                setter(Quaternion.Euler(turned) * startRotation);
                return;
            }
            setter(Quaternion.Euler(new Vector3(startEuler.x + turned.x, startEuler.y + turned.y, startEuler.z + turned.z)));
        }

        /// <summary>An angle difference brought into -180..180, so the turn goes the short way.</summary>
        private static float ShortestTurn(float degrees)
        {
            float d = degrees % 360f;
            if (d > 180f)
            {
                d -= 360f;
            }
            else if (d < -180f)
            {
                d += 360f;
            }
            return d;
        }
    }

    /// <summary>
    /// A punch (DOPunchScale): the value swings from its start towards start + punch and back, a number of
    /// half-swings set by vibrato (per second), shrinking to nothing at the end, so it ends where it began.
    /// Elasticity scales the swings to the opposite side (1 = as far as the punch, 0 = never past the start).
    /// </summary>
    internal sealed class PunchPlugin : TweenPlugin
    {
        private readonly DOGetter<Vector3> getter;
        private readonly DOSetter<Vector3> setter;
        private readonly Vector3 punch;
        private readonly int halfSwings;
        private readonly float elasticity;
        private Vector3 startValue;

        public PunchPlugin(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            this.getter = getter;
            this.setter = setter;
            this.punch = punch;
            halfSwings = Math.Max(1, (int)MathF.Round(vibrato * duration));
            this.elasticity = Math.Clamp(elasticity, 0f, 1f);
        }

        public override void Capture()
        {
            startValue = getter();
        }

        public override void Apply(float easedProgress)
        {
            float p = Math.Clamp(easedProgress, 0f, 1f);
            float swing = MathF.Sin(p * halfSwings * MathF.PI);
            if (swing < 0f)
            {
                swing *= elasticity;
            }
            float amount = swing * (1f - p);
            if (p >= 1f)
            {
                amount = 0f;
            }
            setter(new Vector3(startValue.x + punch.x * amount, startValue.y + punch.y * amount, startValue.z + punch.z * amount));
        }
    }
}
