/*
 * Describes one ability command as a plain value. commandType picks the action, and the other
 * fields carry its arguments: target entities, an ID and amount, a pose, lock and indicator flags,
 * a duration, a sound ID and a four-float value.
 */
using Unity.Entities;
using Unity.Mathematics;

namespace NORDEVEX
{
    public struct AbilityCommand
    {
        /// <summary>
        /// SummonUnit is 0, so a default-constructed command has commandType SummonUnit.
        /// </summary>
        public AbilityCommandID commandType;
        public Entity entity;
        public Entity additionalEntity;
        public int entityID;
        public int amount;
        public float3 position;
        public quaternion rotation;
        public bool isMovementLock;
        public bool isRotationLock;
        public bool hasIndicator;
        public float duration;
        public int soundfxID;
        public float4 value;

        /// <summary>
        /// The values are explicit and run without gaps from 0 to 17, so reordering the members
        /// does not change any member's number.
        /// </summary>
        public enum AbilityCommandID
        {
            SummonUnit = 0,
            RestoreMaxHealth = 1,
            PhaseGhostActivation = 2,
            PhaseGhostDeactivation = 3,
            SetSpeed = 4,
            ResetSpeed = 5,
            SetLootDrop = 6,
            ClampHeroMovement = 7,
            SetHitDistance = 8,
            ResetHitDistance = 9,
            SpawnMuzzle = 10,
            SpawnPropOnHit = 11,
            SyncAndTrackWithEntityHost = 12,
            SyncWithEntityHost = 13,
            SetRotationSpeed = 14,
            ResetRotationSpeed = 15,
            SpawnEliteDashTrail = 16,
            PlayAbilitySFX = 17
        }
    }
}
