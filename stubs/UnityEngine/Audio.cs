// Stand-in for UnityEngine.AudioClip (Unity engine), written for this build; not Unity's code.
using System;

namespace UnityEngine
{
    // Holds no samples, only the clip's shape.
    public sealed class AudioClip : Object
    {
        private AudioClip()
        {
        }

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }

        public float length
        {
            get { return frequency == 0 ? 0f : (float)samples / frequency; }
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            if (channels <= 0 || frequency <= 0 || lengthSamples < 0)
            {
                throw new ArgumentException("AudioClip.Create needs channels > 0, frequency > 0 and lengthSamples >= 0.");
            }

            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
        }
    }
}
