// Stand-in for UnityEngine.AudioSource: keeps clip/volume/pitch/loop/mute and play state. Play and PlayOneShot
// log the clip name ("AudioSource.Play <clip>", "AudioSource.PlayOneShot <clip>", with " (muted)" when muted),
// the only sound there is. Clips are blank, with no length: a looping clip plays until Stop, any other one ends
// at the next frame.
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

        /// <summary>True from Play until Stop or the end of a non-looping clip.</summary>
        public bool isPlaying { get { return m_Playing; } }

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
            m_Playing = clip != null;
            if (clip != null) Debug.Log("AudioSource.Play " + Describe(clip));
        }

        /// <summary>Plays the clip over whatever is playing; isPlaying is about the main clip only.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null || !CanPlay()) return;
            Debug.Log("AudioSource.PlayOneShot " + Describe(clip));
        }

        public void Stop()
        {
            m_Playing = false;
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
            if (m_Playing && !loop) m_Playing = false;
        }
    }
}
