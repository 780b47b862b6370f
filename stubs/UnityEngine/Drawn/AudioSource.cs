// Stand-in for UnityEngine.AudioSource: keeps clip/volume/pitch/loop/mute and play state. Play and PlayOneShot
// log the clip name ("AudioSource.Play <clip>", "AudioSource.PlayOneShot <clip>", with " (muted)" when muted),
// the only sound there is. A clip plays for its length in real time scaled by |pitch|, or until Stop if it loops.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;

        bool m_Playing;
        bool m_Paused;
        float m_Time;

        /// <summary>True from Play until Stop, Pause, or the end of a non-looping clip.</summary>
        public bool isPlaying { get { return m_Playing && !m_Paused; } }

        /// <summary>Playback position in seconds.</summary>
        public float time
        {
            get { return m_Time; }
            set { m_Time = value < 0f ? 0f : value; }
        }

        bool CanPlay()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return false;
            }
            return true;
        }

        string Describe(AudioClip c)
        {
            return c.name + (mute ? " (muted)" : "");
        }

        public void Play()
        {
            if (!CanPlay()) return;
            m_Paused = false;
            m_Time = 0f;
            m_Playing = clip != null;
            if (clip != null) Debug.Log("AudioSource.Play " + Describe(clip));
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        /// <summary>Plays the clip over whatever is playing; isPlaying and time are about the main clip only.</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || !CanPlay()) return;
            Debug.Log("AudioSource.PlayOneShot " + Describe(clip));
        }

        public void Stop()
        {
            m_Playing = false;
            m_Paused = false;
            m_Time = 0f;
        }

        public void Pause()
        {
            if (m_Playing) m_Paused = true;
        }

        public void UnPause()
        {
            m_Paused = false;
        }

        void OnEnable()
        {
            if (playOnAwake && clip != null) Play();
        }

        void OnDisable()
        {
            Stop();
        }

        void Update()
        {
            if (!m_Playing || m_Paused || clip == null) return;
            m_Time += Time.unscaledDeltaTime * Mathf.Abs(pitch);
            float length = clip.length;
            if (m_Time < length) return;
            if (loop && length > 0f)
            {
                m_Time %= length;
            }
            else if (!loop)
            {
                m_Playing = false;
                m_Time = 0f;
            }
        }
    }
}
