/*
 * Serializable pairing of a prop ID with its list of animation tracks.
 */
using System.Collections.Generic;

namespace NORDEVEX
{
    [System.Serializable]
    public struct EntityAnimationTrackInfo
    {
        public EntityPropID propID;
        public List<AnimationTrackInfo> tracks;
    }
}
