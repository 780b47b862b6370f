// Stand-in for UnityEngine.AudioClip: a named sound with a length (samples / frequency). Missing art loads as a
// blank clip of length 0.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public int samples;
        public int frequency;
        public int channels = 1;

        /// <summary>Seconds: samples / frequency (0 for a blank clip).</summary>
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
        }
    }
}
