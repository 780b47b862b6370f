// Stand-in for Unity's coroutine scheduler and yield instructions: Coroutine, YieldInstruction,
// WaitForSeconds (scaled time), WaitForEndOfFrame, WaitForFixedUpdate,
// CustomYieldInstruction, nested IEnumerators and Coroutines. The first step runs inside StartCoroutine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Runs each coroutine as a stack of enumerators in a State. Start steps the routine at once,
    /// and Advance keeps stepping: it pushes a yielded IEnumerator and steps that, pops one that
    /// has ended, and stops at a yielded wait, recording what it waits for. Tick, for the given
    /// phase, resumes states whose frame, time, Coroutine or AsyncOperation wait is over. A
    /// coroutine whose owner is gone or inactive is dropped.
    /// </summary>
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal Coroutines.State state;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    /// <summary>The scheduler (engine internal).</summary>
    internal static class Coroutines
    {
        internal enum Phase { Update, Fixed, EndOfFrame }

        internal class State
        {
            public MonoBehaviour owner;
            public IEnumerator root;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public Phase phase;
            public int afterFrame;
            public float until = -1f;
            public State waitFor;
            public AsyncOperation waitOp;
            public bool done;
            public Coroutine handle;
        }

        static readonly List<State> s_All = new List<State>();

        internal static void Clear() { s_All.Clear(); }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var s = new State { owner = owner, root = routine };
            s.handle = new Coroutine { state = s };
            s.stack.Push(routine);
            s_All.Add(s);
            Advance(s);
            return s.handle;
        }

        static void Advance(State s)
        {
            while (!s.done)
            {
                if (s.owner == null || !s.owner.gameObject.activeInHierarchy) { Finish(s); return; }
                IEnumerator top = s.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Engine.ReportException(e);
                    Finish(s);
                    return;
                }
                if (s.done) return;
                if (!moved)
                {
                    s.stack.Pop();
                    if (s.stack.Count == 0) { Finish(s); return; }
                    continue;
                }
                object cur = top.Current;
                s.until = -1f;
                s.waitFor = null;
                s.waitOp = null;
                s.phase = Phase.Update;
                s.afterFrame = Time.frameCount;
                if (cur is IEnumerator nested) { s.stack.Push(nested); continue; }
                if (cur is WaitForSeconds w) s.until = Time.time + w.m_Seconds;
                else if (cur is WaitForEndOfFrame) { s.phase = Phase.EndOfFrame; s.afterFrame = Time.frameCount - 1; }
                else if (cur is WaitForFixedUpdate) s.phase = Phase.Fixed;
                else if (cur is Coroutine c) { s.waitFor = c.state; if (c.state == null || c.state.done) continue; }
                else if (cur is AsyncOperation op) { s.waitOp = op; if (op.isDone) continue; }
                return;
            }
        }

        static void Finish(State s)
        {
            s.done = true;
            s_All.Remove(s);
        }

        internal static void Tick(Phase phase)
        {
            foreach (State s in s_All.ToArray())
            {
                if (s.done) continue;
                if (s.owner == null || !s.owner.gameObject.activeInHierarchy) { Finish(s); continue; }
                if (s.phase != phase) continue;
                if (phase != Phase.Fixed && Time.frameCount <= s.afterFrame) continue;
                if (s.until >= 0f && Time.time < s.until) continue;
                if (s.waitFor != null && !s.waitFor.done) continue;
                if (s.waitOp != null && !s.waitOp.isDone) continue;
                Advance(s);
            }
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (State s in s_All.ToArray()) if (s.owner == (object)owner && s.root == routine) Finish(s);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (State s in s_All.ToArray()) if (s.owner == (object)owner) Finish(s);
        }
    }
}
