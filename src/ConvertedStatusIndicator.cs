/*
 * Maps a status effect ID to its entity prefab, a low-quality prefab variant and an additional
 * entity prefab.
 */
using Unity.Entities;

namespace NORDEVEX
{
    public struct ConvertedStatusIndicator
    {
        public StatusEffectID statusID;
        public Entity entityPrefab;
        public Entity entityPrefabLowQuality;
        public Entity additionalEntityPrefab;
    }
}
