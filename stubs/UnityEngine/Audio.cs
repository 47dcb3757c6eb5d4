// Stand-in for UnityEngine.AudioClip and AudioSource (Unity engine), written for this build; not Unity's code.

namespace UnityEngine
{
    // Holds no samples, only the clip's name.
    public sealed class AudioClip : Object
    {
        private AudioClip()
        {
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    // Plays nothing: each play is reported as a log line.
    public sealed class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip oneShot, float volumeScale) => Report(oneShot, volumeScale);

        private static void Report(AudioClip played, float atVolume)
        {
            if (played != null) Debug.Log($"[audio] {played.name} at volume {atVolume:0.##}");
        }
    }
}
