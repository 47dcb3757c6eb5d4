/*
 * A set of audio clips that share one volume, created as a Database asset.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/AudioBundle")]
    public class AudioBundle : ScriptableObject
    {
        public List<AudioClip> audioClips;

        public float volume = 1;
    }
}
