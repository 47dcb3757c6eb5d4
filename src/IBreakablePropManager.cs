/*
 * Manages breakable props addressed by entity. It spawns, clears, distorts, dusts and pushes a
 * prop, sets up item bomb pulsing and explosion, and spawns loot rays. It also handles map
 * clearing and a quest hook, and reports a gold count.
 */
using Unity.Entities;
using Unity.Mathematics;

namespace NORDEVEX
{
    public interface IBreakablePropManager
    {
        void SpawnBreakProp(Entity propEntity);
        void ClearBreakProp(Entity propEntity);
        void SetPropDistortion(Entity propEntity);
        void SpawnDust(Entity propEntity);
        void AddForce(Entity propEntity);

        int GetNumberGold { get; }

        void SetupItemBombPulsating(Entity bombEntity);
        void SetupItemBombExplosion(Entity propEntity);
        /// <summary>
        /// Unlike the entity-based methods above, this takes a world position rather than an
        /// entity.
        /// </summary>
        void SpawnBombExplosionVFX(float3 position);

        //Pick prop system
        void SpawnLootRay(Entity propEntity, float3 spawnPosition, BreakableEntityType pickUpType);
        void HandleOnClearMap();

        void ProcessQuestBreakBarrel(int c);
    }
}
