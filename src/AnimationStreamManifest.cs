/*
 * Stores three serialized lists of animation stream descriptions in one asset: a base list, a list
 * of the third description type, and a trap list that reuses the base type.
 */
using NORDEVEX.HybridAnimation;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/AnimationStreamManifest")]
    public class AnimationStreamManifest : ScriptableObject
    {
        public List<AnimationStreamDataDescription> streamDescriptions;
        public List<AnimationStream3DataDescription> v3streamDescriptions;
        public List<AnimationStreamDataDescription> v3trapStreamDescriptions; 
    }
}
