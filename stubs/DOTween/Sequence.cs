// Stand-in for DOTween (Demigiant) : Sequence, a timeline of tweens, intervals and callbacks. The tweens put in
// it stop being updated on their own and are driven by the sequence's position; each starts (captures its
// start value, fires OnStart) when the sequence reaches it. Callbacks fire when the sequence passes them.
// A Restart loop rewinds the content in reverse order before playing it again.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private sealed class Item
        {
            public float position;
            public Tween tween;
            public TweenCallback callback;
            public bool fired;
        }

        private List<Item> items = new List<Item>();
        /// <summary>Where the last tween, callback or interval went; Join puts the next tween there.</summary>
        private float lastInsertTime;
        /// <summary>The (eased) timeline position last applied inside the current loop.</summary>
        private float appliedPos;

        internal Sequence() : base(Ease.Linear)
        {
        }

        public Sequence Append(Tween t)
        {
            return Insert(duration, t);
        }

        /// <summary>Adds the tween at the time of the last tween, callback or interval added.</summary>
        public Sequence Join(Tween t)
        {
            return Insert(lastInsertTime, t);
        }

        /// <summary>Adds the tween at the given time of the sequence (its own delay is added to that time).</summary>
        public Sequence Insert(float atPosition, Tween t)
        {
            if (!CanAdd(t))
            {
                return this;
            }
            t.sequenceParent = this;
            atPosition += t.delay;
            t.delay = 0f;
            t.elapsedDelay = 0f;
            t.delayComplete = true;
            if (t.loops < 0)
            {
                // Endless loops can't be nested: the tween plays once.
                t.loops = 1;
            }
            lastInsertTime = atPosition;
            float end = atPosition + t.FullDuration;
            if (end > duration)
            {
                duration = end;
            }
            items.Add(new Item { position = atPosition, tween = t });
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            if (!CanChange())
            {
                return this;
            }
            lastInsertTime = duration;
            duration += interval;
            return this;
        }

        /// <summary>Adds a callback at the end; it fires when the sequence gets there.</summary>
        public Sequence AppendCallback(TweenCallback callback)
        {
            if (!CanChange() || callback == null)
            {
                return this;
            }
            lastInsertTime = duration;
            items.Add(new Item { position = duration, callback = callback });
            return this;
        }

        private bool CanChange()
        {
            if (!active)
            {
                return false;
            }
            if (startupDone || sequenceParent != null)
            {
                Debug.LogWarning("DOTween: a Sequence can't be changed once it has started or been nested");
                return false;
            }
            return true;
        }

        private bool CanAdd(Tween t)
        {
            if (!CanChange() || t == null)
            {
                return false;
            }
            if (t == this || !t.active || t.sequenceParent != null || t.startupDone)
            {
                Debug.LogWarning("DOTween: only a new, unstarted, unnested tween can be added to a Sequence");
                return false;
            }
            return true;
        }

        internal override void Startup()
        {
            // Content is played in time order. At the same time, callbacks come first, then the tweens that
            // run longest: a short tween overlaid on a longer one (a DOMoveY hop inserted beside a DOMove) is
            // applied after it, so its axis shows. Ties keep the order they were added in.
            items = items
                .OrderBy(i => i.position)
                .ThenBy(i => i.callback != null ? 0 : 1)
                .ThenByDescending(i => i.tween != null ? i.tween.FullDuration : 0f)
                .ToList();
            appliedPos = 0f;
        }

        internal override void ApplyCycle(float prevPos, float pos, bool callbacks)
        {
            float target = pos;
            if (easeType != Ease.Linear && duration > 0f)
            {
                target = duration * EaseCurves.Evaluate(easeType, pos / duration);
                target = System.Math.Clamp(target, 0f, duration);
            }
            if (target >= appliedPos)
            {
                Forward(target, callbacks);
            }
            else
            {
                Backward(target, callbacks);
            }
        }

        private void Forward(float target, bool callbacks)
        {
            for (int i = 0; i < items.Count; i++)
            {
                Item item = items[i];
                if (item.position > target)
                {
                    continue;
                }
                if (item.callback != null)
                {
                    if (!item.fired)
                    {
                        item.fired = true;
                        if (callbacks)
                        {
                            Fire(item.callback);
                            if (!active)
                            {
                                return;
                            }
                        }
                    }
                    continue;
                }
                Tween t = item.tween;
                float full = t.FullDuration;
                float local = System.Math.Min(target - item.position, full);
                if (t.startupDone && t.isComplete && local >= full)
                {
                    // Already played to its end in this loop.
                    continue;
                }
                t.Goto(local, callbacks);
                if (!active)
                {
                    return;
                }
            }
            appliedPos = target;
        }

        private void Backward(float target, bool callbacks)
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                Item item = items[i];
                if (item.callback != null)
                {
                    if (item.fired && item.position > target)
                    {
                        item.fired = false;
                        if (callbacks)
                        {
                            Fire(item.callback);
                            if (!active)
                            {
                                return;
                            }
                        }
                    }
                    continue;
                }
                Tween t = item.tween;
                if (!t.startupDone)
                {
                    continue;
                }
                float local = System.Math.Clamp(target - item.position, 0f, t.FullDuration);
                if (t.elapsed > local || (t.isComplete && local < t.FullDuration))
                {
                    t.Goto(local, callbacks);
                    if (!active)
                    {
                        return;
                    }
                }
            }
            appliedPos = target;
        }

        internal override void ApplyStart()
        {
            // Rewind in reverse order, so where several tweens share a value the earliest one's start value is left.
            for (int i = items.Count - 1; i >= 0; i--)
            {
                Item item = items[i];
                if (item.callback != null)
                {
                    item.fired = false;
                    continue;
                }
                item.tween.RewindToStart();
                if (!active)
                {
                    return;
                }
            }
            appliedPos = 0f;
        }

        internal override void OnKilled()
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].tween != null)
                {
                    items[i].tween.DoKill(false);
                }
            }
        }
    }
}
