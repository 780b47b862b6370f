// Stand-in for UnityEngine.Animator: bool parameters and Play only record state. When a bool set true, or a
// Play, names one of the prefab's "clips", that clip runs: Update advances it by Time.deltaTime and, at each
// event's time, sends the event's function to this GameObject. The prefab's "defaultState" clip plays each
// time the object becomes active, as Unity's default state does.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>Clips by parameter or state name, from the prefab.</summary>
        public Dictionary<string, AnimatorClip> clips = new Dictionary<string, AnimatorClip>();

        /// <summary>The state entered on enable, from the prefab.</summary>
        public string defaultState;

        [SerializeField] Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        // The state last entered (by parameter or Play) and the clip running in it, if the prefab lists one.
        [SerializeField] string m_State;
        [SerializeField] string m_RunningClip;
        [SerializeField] float m_ClipTime;
        [SerializeField] int m_NextEvent;

        public void SetBool(string name, bool value)
        {
            bool was;
            m_Bools.TryGetValue(name, out was);
            m_Bools[name] = value;
            if (value && !was && FindClip(name) != null && m_RunningClip != name) Play(name);
        }

        void OnEnable()
        {
            if (FindClip(defaultState) != null) Play(defaultState);
        }

        public bool GetBool(string name)
        {
            bool v;
            return m_Bools.TryGetValue(name, out v) && v;
        }

        /// <summary>Enters the state; a listed clip starts from its beginning.</summary>
        public void Play(string stateName)
        {
            m_State = stateName;
            m_RunningClip = FindClip(stateName) != null ? stateName : null;
            m_ClipTime = 0f;
            m_NextEvent = 0;
        }

        /// <summary>The running state's clip (name and length; length 0 when the prefab lists no clip for it).</summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            if (m_State == null) return new AnimatorClipInfo[0];
            AnimatorClip c = FindClip(m_State);
            AnimationClip clip = new AnimationClip { name = m_State, length = c != null ? c.length : 0f };
            return new[] { new AnimatorClipInfo(clip) };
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
            m_ClipTime += Time.deltaTime;

            List<AnimatorClipEvent> evs = SortedEvents(clip);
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
            // At the end the state stays (as Unity holds the last frame) but nothing more runs.
            if (m_ClipTime >= clip.length) m_RunningClip = null;
        }
    }
}
