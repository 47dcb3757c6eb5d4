/*
 * Describes one enemy type as an asset: identity, rewards, addressable prefabs, combat stats,
 * movement behaviours and variant settings. CalcScore combines the health, speed and damage stats
 * with per-stat mods and global weights from a BalanceConfig into a single score.
 */
using System;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/EnemyData")]
    public class EnemyData : ScriptableObject
    {
        private const int maxCrystalBlueExp = 4;
        private const int maxCrystalGreenExp = 24;
        private const int maxCrystalYellowExp = 50;
        public EnemyID enemyID;
        public ExpRange exp;
        public RangeChange gold;
        public string enemyName;
        public AssetReference entityPrefabRef;
        public AssetReference entityPrefabLOD1Ref;
        public float scoreModifier = 1;
        public GameObject indicatorPrefab;
        public AssetReference controllerObjectRef = null;
        
        /// <summary>
        /// Score computed with a freshly constructed EnemyStatMod, so the mods take whatever
        /// defaults that type has.
        /// </summary>
        public float Score => CalcScore(new EnemyStatMod());
        
        /// <summary>
        /// Loads BalanceConfig by that name from a Resources folder on every call and returns -1
        /// when it is absent. Worked example with weights health 0.5, speed 1 and damage 2:
        /// maxHealth 100 at healthMod 0 gives 50, speed 4 gives 4, and the larger of damage 10 and
        /// damageProjectile 15 at damageMod 0 gives 30. The sum of 84 times scoreModifier 1 is 84.
        /// Speed takes no mod.
        /// </summary>
        public float CalcScore(EnemyStatMod statMod)
        {
            BalanceConfig balanceConfig = Resources.Load<BalanceConfig>("BalanceConfig");
            if (balanceConfig == null) return -1;
                    
            return (maxHealth * (1f + statMod.healthMod) * balanceConfig.enemyHealthWeight +
                    speed * balanceConfig.enemySpeedWeight +
                    (Mathf.Max(damage, damageProjectile)) * (1f + statMod.damageMod) * balanceConfig.enemyDamageWeight) *
                   scoreModifier;
        }

        public FrameAnimationData animationData;
        public AnimationSinkDownStreamDescription streamSinkDownToGround;

        public float maxHealth;
        public float damage;
        public float damageProjectile;
        public float speed;
        public float knockbackResist;
        
        public bool enableDirectionOffset;
        public float directionOffset = 0;
        public float directionOffsetDampingDistance = 0;
        
        [Tooltip("The distance with hero to trigger a hit")] 
        public float hitDistance;
        
        public WanderingBehavior wanderingBehavior = WanderingBehavior.None;
        public WanderingBehaviorConfig wanderingBehaviorConfig;
        public KeepDistanceBehavior keepDistanceBehavior = KeepDistanceBehavior.None;
        [Tooltip("If greater than 1,  keepDistanceBehavior != None, the unit will not try to engage player if it is within specified distance")] 
        public float keepDistance = 0;
        
        /// <summary>
        /// The Range attribute limits the inspector value to between 0.01 and 1.
        /// </summary>
        [Tooltip("Use for enemy have attack ability")]
        [Range(0.01f, 1f)] public float attackSkillChance = 0.01f;
        
        [Tooltip("For charging enemies only, the pushing force applied to other enemies in the charge direction")]
        public float avoidanceSpeed = 2;
        public float avoidanceDistance = 1;
        public float chargingForce;

        public bool isBoss = false;
        public bool isElite = false;
        /// <summary>
        /// The default is 0.001, one in a thousand.
        /// </summary>
        public float pickupDropChance = 1 / 1000f;
        [Tooltip("True if this is a buff-type enemy")] 
        public bool isBuffType = false;
        public BuffDomainType buffDomainType = BuffDomainType.None;
        public float buffDomainRange = 0;
        public bool discardExp = false;

        [Tooltip("Randomize unit size. To avoid unnecessary chunk allocated, unit with enableSizeVariants=true should have scale != 1 so a CompositionScale is present in converted entity.")]
        public bool enableSizeVariants = false;
        /// <summary>
        /// Defaults to (1, 1), a range with a single value.
        /// </summary>
        public Vector2 sizeVariantRange = new(1f, 1f);

        public string note;

        public EnemyMetaType metaType;
        public int metaTier;

        public bool fixedDisplayFrame = false;
    }
}
