/*
 * Picks a music clip for a playlist, weighted by each clip's chanceInPlaylist.
 */
using DataUtils;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [System.Serializable]
    public class MusicClip
    {
        public AudioClip clip;
        public float fadeIn = 0.0f;
        public float fadeOut = 0.0f;
        public float chanceInPlaylist = 0.0f;
    }

    [CreateAssetMenu(menuName = "Database/MusicClipBundle")]
    public class MusicClipBundle : ScriptableObject
    {
        public float volume = 1.0f;
        public List<MusicClip> musicClips;

        public MusicClip Pick(URandom rand)
        {
            if (musicClips == null || musicClips.Count == 0)
            {
                // Returns null when there are no clips.
                return null;
            }

            if (musicClips.Count == 1)
            {
                // A single clip is returned without rolling, even if its chance is zero.
                return musicClips[0];
            }

            var table = new ChancefTable<MusicClip>();
            foreach (var clip in musicClips)
            {
                // Each clip adds its chanceInPlaylist as its weight.
                table.AddRange(clip.chanceInPlaylist, clip);
            }
            return table.RollWithinMaxRange(rand);
        }
    }
}
