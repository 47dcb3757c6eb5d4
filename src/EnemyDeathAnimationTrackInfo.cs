/*
 * Holds serializable death animation data: an enemy ID, a list of variant enemy IDs and a list of
 * animation tracks.
 */
using System.Collections.Generic;

namespace NORDEVEX
{
    [System.Serializable]
    public struct EnemyDeathAnimationTrackInfo
    {
        public EnemyID enemyID;
        public List<EnemyID> variantEnemyIDs;
        public List<AnimationTrackInfo> tracks;
    }
}
