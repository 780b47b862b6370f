// Stand-in for DOTween (Demigiant) : Tween, the base of every tweener and sequence. It holds the settings
// (duration, delay, loops, ease, time mode, target, callbacks) and the play state, and moves itself along
// its timeline: TweenEngine advances top-level tweens every frame, a Sequence advances the tweens nested in it.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        // Settings.
        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal Ease easeType;
        internal bool isIndependentUpdate;
        internal object target;
        internal TweenCallback onStart;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;
        internal TweenCallback onKill;

        // State.
        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool startupDone;
        internal bool delayComplete;
        internal float elapsedDelay;
        /// <summary>Time played since the start (delay excluded, loops included).</summary>
        internal float elapsed;
        internal int loopIndex;
        /// <summary>Position inside the current loop, 0..duration.</summary>
        internal float cyclePos;
        /// <summary>The sequence that drives this tween, or null for a top-level tween.</summary>
        internal Sequence sequenceParent;

        internal Tween(Ease defaultEase)
        {
            easeType = defaultEase;
            // The time mode is fixed when the tween is made, as in DOTween.
            isIndependentUpdate = DOTween.defaultTimeScaleIndependent;
            TweenEngine.Register(this);
        }

        /// <summary>Length of the whole tween, loops included (0 for a zero-length tween, infinite for endless loops).</summary>
        internal float FullDuration
        {
            get
            {
                if (duration <= 0f)
                {
                    return 0f;
                }
                return loops < 0 ? float.PositiveInfinity : duration * loops;
            }
        }

        /// <summary>First step: a tweener captures its start value, a sequence orders its content.</summary>
        internal abstract void Startup();

        /// <summary>Moves inside the current loop from prevPos to pos (both 0..duration) and applies the result.</summary>
        internal abstract void ApplyCycle(float prevPos, float pos, bool callbacks);

        /// <summary>Puts the values back at the start of a loop (a new Restart loop, or a rewind by a parent sequence).</summary>
        internal abstract void ApplyStart();

        /// <summary>One frame of a top-level tween.</summary>
        internal void RootUpdate(float deltaTime)
        {
            if (!active || !isPlaying || sequenceParent != null)
            {
                return;
            }
            if (!delayComplete)
            {
                elapsedDelay += deltaTime;
                if (elapsedDelay < delay)
                {
                    return;
                }
                deltaTime = elapsedDelay - delay;
                delayComplete = true;
            }
            Goto(elapsed + deltaTime, true);
            if (active && isComplete)
            {
                // Auto-kill on completion, which also fires OnKill.
                DoKill(true);
            }
        }

        /// <summary>
        /// Moves the tween to newElapsed (time since its start, loops included) and applies its values.
        /// Starts it up first if needed (OnStart), fires OnUpdate when it moved and OnComplete when it reaches its end.
        /// </summary>
        internal void Goto(float newElapsed, bool callbacks)
        {
            if (!active)
            {
                return;
            }
            bool justStarted = false;
            if (!startupDone)
            {
                startupDone = true;
                justStarted = true;
                Startup();
                if (!active)
                {
                    return;
                }
                if (callbacks && onStart != null)
                {
                    Fire(onStart);
                    if (!active)
                    {
                        return;
                    }
                }
            }

            float full = FullDuration;
            if (newElapsed < 0f)
            {
                newElapsed = 0f;
            }
            if (newElapsed > full)
            {
                newElapsed = full;
            }
            bool reachedEnd = newElapsed >= full;

            int newLoop;
            float newPos;
            if (duration <= 0f)
            {
                newLoop = 0;
                newPos = 0f;
            }
            else if (reachedEnd)
            {
                newLoop = loops - 1;
                newPos = duration;
            }
            else
            {
                newLoop = (int)(newElapsed / duration);
                newPos = newElapsed - newLoop * duration;
                if (newPos < 0f)
                {
                    newPos = 0f;
                }
                if (newPos > duration)
                {
                    newPos = duration;
                }
            }

            if (newLoop > loopIndex)
            {
                // Far behind in endless loops: the skipped loops would only repeat the same values.
                if (newLoop - loopIndex > 100)
                {
                    loopIndex = newLoop - 100;
                }
                while (loopIndex < newLoop)
                {
                    // Finish the current loop, then restart from the start values.
                    ApplyCycle(cyclePos, duration, callbacks);
                    if (!active)
                    {
                        return;
                    }
                    loopIndex++;
                    cyclePos = 0f;
                    ApplyStart();
                    if (!active)
                    {
                        return;
                    }
                }
            }
            else if (newLoop < loopIndex)
            {
                loopIndex = newLoop;
                cyclePos = 0f;
                ApplyStart();
                if (!active)
                {
                    return;
                }
            }

            ApplyCycle(cyclePos, newPos, callbacks);
            if (!active)
            {
                return;
            }
            bool moved = justStarted || newElapsed != elapsed;
            cyclePos = newPos;
            elapsed = newElapsed;

            if (callbacks && moved && onUpdate != null)
            {
                Fire(onUpdate);
                if (!active)
                {
                    return;
                }
            }
            if (reachedEnd)
            {
                if (!isComplete)
                {
                    isComplete = true;
                    if (callbacks && onComplete != null)
                    {
                        Fire(onComplete);
                    }
                }
            }
            else
            {
                isComplete = false;
            }
        }

        /// <summary>Back to the very start of the tween (used when a parent sequence rewinds for a new loop).</summary>
        internal void RewindToStart()
        {
            if (!startupDone || !active)
            {
                return;
            }
            loopIndex = 0;
            cyclePos = 0f;
            elapsed = 0f;
            isComplete = false;
            ApplyStart();
        }

        /// <summary>Kill: stops the tween for good (and the tweens nested in it). OnKill fires if asked.</summary>
        internal void DoKill(bool fireOnKill)
        {
            if (!active)
            {
                return;
            }
            active = false;
            isPlaying = false;
            OnKilled();
            if (fireOnKill && onKill != null)
            {
                Fire(onKill);
            }
        }

        internal virtual void OnKilled()
        {
        }

        /// <summary>Public Kill: top-level tweens only (a nested tween belongs to its sequence).</summary>
        internal void KillFromUser(bool complete)
        {
            if (!active || sequenceParent != null)
            {
                return;
            }
            if (complete && !isComplete)
            {
                delayComplete = true;
                float end = FullDuration;
                if (float.IsPositiveInfinity(end))
                {
                    // Endless loops: complete the loop being played.
                    end = (loopIndex + 1) * duration;
                }
                Goto(end, true);
            }
            DoKill(true);
        }

        /// <summary>
        /// Stops this tween silently (no callbacks), e.g. when the object it animates was destroyed. A tween
        /// nested in a sequence is just left out from then on; the sequence and its callbacks go on.
        /// </summary>
        internal void SafeKill()
        {
            DoKill(false);
        }

        /// <summary>Runs a callback; an exception in it is reported and the tween goes on, as DOTween's safe mode does.</summary>
        internal static void Fire(TweenCallback callback)
        {
            try
            {
                callback();
            }
            catch (Exception e)
            {
                // Logged and kept by the engine like any exception from game code; play goes on.
                Engine.ReportException(e);
            }
        }
    }
}
