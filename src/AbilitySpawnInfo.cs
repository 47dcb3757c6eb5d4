/*
 * Holds serializable settings for spawning an ability. spawnMode chooses between projectile,
 * ground, unit or combo-projectile spawning. The remaining fields cover damage and delay,
 * direction and offset placement, jitter, a muzzle, summoned unit ID and amount, arc spread and
 * melee range.
 */
using Unity.Mathematics;
using UnityEngine;

namespace NORDEVEX
{
    [System.Serializable]
    public struct AbilitySpawnInfo
    {
        public AbilitySpawnMode spawnMode;
        public bool hasIndicator;
        public float projectileDamage;
        public float projectileDelay;
        public bool inheritDirection;
        public bool followUnitForwardDirection;
        public float scaleForwardDistance;
        public float3 spawnOffset;
        public float jitterRadius;
        public bool randomizeGameTimeFirstFrame;

        public bool hasMuzzle;
        public MuzzleID muzzleID;

        public EnemyID unitID;
        public Vector2Int unitAmount;

        public ProjectileAbilitySpawnMode projectileSpawnMode;
        public float arc;
        public int2 amountInArc;

        public float meleeAttackRange;
    }

    /// <summary>
    /// None is 0, so a default AbilitySpawnInfo has spawnMode None.
    /// </summary>
    public enum AbilitySpawnMode
    {
        None = 00,
        Projectile = 01,
        Ground = 02,
        Unit = 03,
        ComboProjectile = 04
    }
}
