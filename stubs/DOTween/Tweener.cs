// Stand-in for DOTween (Demigiant) : Tweener, a tween that animates one value from the value it finds when it
// starts (after its delay) to an end value. The value itself is read and written by a TweenPlugin.
using System;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        internal readonly TweenPlugin plugin;

        internal Tweener(TweenPlugin plugin, float duration, object target) : base(Ease.OutQuad)
        {
            this.plugin = plugin;
            this.duration = duration;
            this.target = target;
        }

        /// <summary>True when the tween animates a Unity object that has been destroyed since.</summary>
        internal bool HasDestroyedTarget()
        {
            UnityEngine.Object unityObject = target as UnityEngine.Object;
            return unityObject is not null && unityObject == null;
        }

        internal override void Startup()
        {
            if (HasDestroyedTarget())
            {
                SafeKill();
                return;
            }
            try
            {
                plugin.Capture();
            }
            catch (Exception e)
            {
                // The getter is game code (DOTween.To) or reads the target: report it and stop the tween.
                UnityEngine.Engine.ReportException(e);
                SafeKill();
            }
        }

        internal override void ApplyCycle(float prevPos, float pos, bool callbacks)
        {
            float t = duration > 0f ? pos / duration : 1f;
            Apply(EaseCurves.Evaluate(easeType, t));
        }

        internal override void ApplyStart()
        {
            Apply(0f);
        }

        private void Apply(float easedProgress)
        {
            if (HasDestroyedTarget())
            {
                SafeKill();
                return;
            }
            try
            {
                plugin.Apply(easedProgress);
            }
            catch (Exception e)
            {
                UnityEngine.Engine.ReportException(e);
                SafeKill();
            }
        }
    }
}
