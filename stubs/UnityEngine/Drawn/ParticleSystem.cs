// Stand-in for UnityEngine.ParticleSystem: play state (Play/Pause/Stop/Clear, with children) and its settings
// kept; no particles are simulated. Until Play or Stop is called it reports playOnAwake while its object is active.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool playOnAwake = true;
        public bool loop = true;
        public float duration = 5f;

        // 0: never told, 1: playing, 2: paused, 3: stopped.
        int m_State;

        public bool isPlaying
        {
            get
            {
                if (m_State == 0) return playOnAwake && gameObject.activeInHierarchy;
                return m_State == 1;
            }
        }

        public bool isPaused { get { return m_State == 2; } }

        public bool isStopped { get { return !isPlaying && !isPaused; } }

        public void Play() { Play(true); }

        public void Play(bool withChildren) { ForEach(withChildren, 1); }

        public void Pause() { Pause(true); }

        public void Pause(bool withChildren) { ForEach(withChildren, 2); }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren) { ForEach(withChildren, 3); }

        /// <summary>Removes the particles; none are simulated, so the play state is all there is and stays.</summary>
        public void Clear() { Clear(true); }

        public void Clear(bool withChildren)
        {
            // No particles exist to remove.
        }

        void ForEach(bool withChildren, int state)
        {
            if (!withChildren)
            {
                m_State = state;
                return;
            }
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
            {
                ps.m_State = state;
            }
        }
    }
}
