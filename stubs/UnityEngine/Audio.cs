// Stand-in for UnityEngine.AudioClip and AudioSource (Unity engine), written for this build; not Unity's code.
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

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            if (channels <= 0 || frequency <= 0 || lengthSamples < 0)
            {
                throw new ArgumentException("AudioClip.Create needs channels > 0, frequency > 0 and lengthSamples >= 0.");
            }

            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
        }
    }

    // Plays nothing: each play is reported as a log line.
    public sealed class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;

        public void PlayOneShot(AudioClip oneShot, float volumeScale) => Report(oneShot, volume * volumeScale);

        private static void Report(AudioClip played, float atVolume)
        {
            if (played != null) Debug.Log($"[audio] {played.name} at volume {atVolume:0.##}");
        }
    }
}
