// Stand-in for DOTween (Demigiant) : ShortcutExtensions, the DO* tweens on Unity objects the game animates
// (Transform, RectTransform, UI Image/Text, CanvasGroup, AudioSource) and DOKill. Each tween has that object as
// its target and reads its start value from it when it starts.
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        private static Tweener Make(TweenPlugin plugin, float duration, object target)
        {
            return new Tweener(plugin, duration, target);
        }

        // ---- Transform: position ----

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Make(Lerps.Vector3To(() => target.position, v => target.position = v, endValue, snapping), duration, target);
        }

        /// <summary>
        /// DOMoveX, DOMoveY, DOMoveZ and DOLocalMoveY take no snapping argument here, unlike
        /// DOTween, where each has an optional snapping flag that rounds values to whole numbers.
        /// </summary>
        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return Make(Lerps.FloatTo(() => target.position.x, x =>
            {
                Vector3 p = target.position;
                target.position = new Vector3(x, p.y, p.z);
            }, endValue), duration, target);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return Make(Lerps.FloatTo(() => target.position.y, y =>
            {
                Vector3 p = target.position;
                target.position = new Vector3(p.x, y, p.z);
            }, endValue), duration, target);
        }

        public static Tweener DOMoveZ(this Transform target, float endValue, float duration)
        {
            return Make(Lerps.FloatTo(() => target.position.z, z =>
            {
                Vector3 p = target.position;
                target.position = new Vector3(p.x, p.y, z);
            }, endValue), duration, target);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Make(Lerps.Vector3To(() => target.localPosition, v => target.localPosition = v, endValue, snapping), duration, target);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Make(Lerps.FloatTo(() => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, y, p.z);
            }, endValue), duration, target);
        }

        // ---- Transform: rotation ----

        /// <summary>Rotates to euler angles (Fast, FastBeyond360) or by them around the world axes (WorldAxisAdd).</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Make(new RotationPlugin(() => target.rotation, q => target.rotation = q, endValue, mode), duration, target);
        }

        /// <summary>As DORotate, on the local rotation.</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Make(new RotationPlugin(() => target.localRotation, q => target.localRotation = q, endValue, mode), duration, target);
        }

        // ---- Transform: scale ----

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Make(Lerps.Vector3To(() => target.localScale, v => target.localScale = v, endValue), duration, target);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return Make(Lerps.FloatTo(() => target.localScale.x, x =>
            {
                Vector3 s = target.localScale;
                target.localScale = new Vector3(x, s.y, s.z);
            }, endValue), duration, target);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return Make(Lerps.FloatTo(() => target.localScale.y, y =>
            {
                Vector3 s = target.localScale;
                target.localScale = new Vector3(s.x, y, s.z);
            }, endValue), duration, target);
        }

        /// <summary>Punches the local scale towards scale + punch and lets it swing back to where it was.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            Tweener t = Make(new PunchPlugin(() => target.localScale, v => target.localScale = v, punch, duration, vibrato, elasticity), duration, target);
            // The swings carry their own shape, so the timeline runs evenly.
            t.easeType = Ease.Linear;
            return t;
        }

        // ---- RectTransform ----

        public static Tweener DOPivotX(this RectTransform target, float endValue, float duration)
        {
            return Make(Lerps.FloatTo(() => target.pivot.x, x => target.pivot = new Vector2(x, target.pivot.y), endValue), duration, target);
        }

        public static Tweener DOPivotY(this RectTransform target, float endValue, float duration)
        {
            return Make(Lerps.FloatTo(() => target.pivot.y, y => target.pivot = new Vector2(target.pivot.x, y), endValue), duration, target);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return Make(Lerps.FloatTo(() => target.anchoredPosition.y,
                y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue), duration, target);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Make(Lerps.Vector2To(() => target.sizeDelta, v => target.sizeDelta = v, endValue, snapping), duration, target);
        }

        // ---- UI ----

        /// <summary>Fades the alpha of the image's color.</summary>
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return Make(Lerps.FloatTo(() => target.color.a, a =>
            {
                Color c = target.color;
                target.color = new Color(c.r, c.g, c.b, a);
            }, endValue), duration, target);
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            return Make(Lerps.ColorTo(() => target.color, c => target.color = c, endValue), duration, target);
        }

        /// <summary>Fades the alpha of the text's color.</summary>
        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return Make(Lerps.FloatTo(() => target.color.a, a =>
            {
                Color c = target.color;
                target.color = new Color(c.r, c.g, c.b, a);
            }, endValue), duration, target);
        }

        /// <summary>Fades the group's alpha.</summary>
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Make(Lerps.FloatTo(() => target.alpha, a => target.alpha = a, endValue), duration, target);
        }

        // ---- Audio ----

        /// <summary>Fades the source's volume.</summary>
        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            // The end volume is used as given here, unlike DOTween, which clamps it to the 0 to 1
            // range first, so a value outside that range is passed straight to the source.
            return Make(Lerps.FloatTo(() => target.volume, v => target.volume = v, endValue), duration, target);
        }

        public static Tweener DOPitch(this AudioSource target, float endValue, float duration)
        {
            return Make(Lerps.FloatTo(() => target.pitch, p => target.pitch = p, endValue), duration, target);
        }

        // ---- Kill ----

        /// <summary>
        /// Kills the running tweens whose target is this component (complete: send them to their end first);
        /// returns how many were killed.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenEngine.KillByTarget(target, complete);
        }
    }
}
