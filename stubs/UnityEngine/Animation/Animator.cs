// Stand-in for UnityEngine.Animator: parameters (bool, trigger, float, int) and Play only record state. When a
// bool or trigger set true, or a Play, names one of the prefab's "clips", that clip runs: Update advances it by
// Time.deltaTime * speed and, at each event's time, sends the event's function to this GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>Clips by parameter or state name, from the prefab.</summary>
        public Dictionary<string, AnimatorClip> clips = new Dictionary<string, AnimatorClip>();

        public float speed = 1f;

        [SerializeField] Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        [SerializeField] Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        [SerializeField] Dictionary<string, int> m_Ints = new Dictionary<string, int>();
        [SerializeField] List<string> m_Triggers = new List<string>();

        // The state last entered (by parameter or Play) and the clip running in it, if the prefab lists one.
        [SerializeField] string m_State;
        [SerializeField] string m_RunningClip;
        [SerializeField] float m_ClipTime;
        [SerializeField] int m_NextEvent;

        /// <summary>Name of the state last entered, or null before any.</summary>
        public string currentStateName { get { return m_State; } }

        /// <summary>True while a listed clip is running.</summary>
        public bool isPlayingClip { get { return m_RunningClip != null; } }

        public void SetBool(string name, bool value)
        {
            bool was;
            m_Bools.TryGetValue(name, out was);
            m_Bools[name] = value;
            if (value && !was) Enter(name, false);
        }

        public bool GetBool(string name)
        {
            bool v;
            return m_Bools.TryGetValue(name, out v) && v;
        }

        public void SetTrigger(string name)
        {
            if (clips != null && clips.ContainsKey(name))
            {
                // The trigger is consumed at once by the transition into its clip.
                m_Triggers.Remove(name);
                Enter(name, true);
            }
            else if (!m_Triggers.Contains(name))
            {
                m_Triggers.Add(name);
            }
        }

        public void ResetTrigger(string name)
        {
            m_Triggers.Remove(name);
        }

        public void SetFloat(string name, float value) { m_Floats[name] = value; }

        public float GetFloat(string name)
        {
            float v;
            return m_Floats.TryGetValue(name, out v) ? v : 0f;
        }

        public void SetInteger(string name, int value) { m_Ints[name] = value; }

        public int GetInteger(string name)
        {
            int v;
            return m_Ints.TryGetValue(name, out v) ? v : 0;
        }

        public void Play(string stateName) { Play(stateName, -1, 0f); }

        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }

        /// <summary>Enters the state; a listed clip starts at normalizedTime (0..1) of its length.</summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_State = stateName;
            AnimatorClip clip = FindClip(stateName);
            if (clip == null)
            {
                m_RunningClip = null;
                return;
            }
            m_RunningClip = stateName;
            m_ClipTime = Mathf.Max(0f, normalizedTime) * clip.length;
            m_NextEvent = 0;
            // Events already behind the start point do not fire.
            List<AnimatorClipEvent> evs = SortedEvents(clip);
            while (m_NextEvent < evs.Count && evs[m_NextEvent].time < m_ClipTime) m_NextEvent++;
        }

        /// <summary>The running state's clip (name and length; length 0 when the prefab lists no clip for it).</summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            if (m_State == null) return new AnimatorClipInfo[0];
            AnimatorClip c = FindClip(m_State);
            AnimationClip clip = new AnimationClip { name = m_State, length = c != null ? c.length : 0f, isLooping = c != null && c.loop };
            return new[] { new AnimatorClipInfo(clip, 1f) };
        }

        void Enter(string name, bool always)
        {
            if (FindClip(name) == null)
            {
                return;
            }
            if (!always && m_RunningClip == name) return;
            Play(name, -1, 0f);
        }

        AnimatorClip FindClip(string name)
        {
            AnimatorClip c;
            if (name != null && clips != null && clips.TryGetValue(name, out c) && c != null) return c;
            return null;
        }

        static List<AnimatorClipEvent> SortedEvents(AnimatorClip clip)
        {
            var list = new List<AnimatorClipEvent>();
            if (clip.events != null)
            {
                foreach (AnimatorClipEvent e in clip.events) if (e != null) list.Add(e);
            }
            // Stable sort by time keeps the prefab's order for events at the same time.
            var ordered = new List<AnimatorClipEvent>(list);
            ordered.Sort((a, b) =>
            {
                int c = a.time.CompareTo(b.time);
                return c != 0 ? c : list.IndexOf(a).CompareTo(list.IndexOf(b));
            });
            return ordered;
        }

        void Update()
        {
            if (m_RunningClip == null) return;
            AnimatorClip clip = FindClip(m_RunningClip);
            if (clip == null)
            {
                m_RunningClip = null;
                return;
            }
            string running = m_RunningClip;
            m_ClipTime += Time.deltaTime * speed;

            List<AnimatorClipEvent> evs = SortedEvents(clip);
            while (true)
            {
                while (m_NextEvent < evs.Count && evs[m_NextEvent].time <= m_ClipTime)
                {
                    AnimatorClipEvent e = evs[m_NextEvent++];
                    if (!string.IsNullOrEmpty(e.function))
                    {
                        gameObject.SendMessage(e.function, SendMessageOptions.DontRequireReceiver);
                    }
                    // The message may have destroyed us, disabled us or started another clip.
                    if (this == null || m_RunningClip != running) return;
                }
                if (m_ClipTime < clip.length) return;
                if (clip.loop && clip.length > 0f)
                {
                    m_ClipTime -= clip.length;
                    m_NextEvent = 0;
                    continue;
                }
                // The clip has ended; the state stays (as Unity holds the last frame) but nothing more runs.
                m_RunningClip = null;
                return;
            }
        }
    }
}
