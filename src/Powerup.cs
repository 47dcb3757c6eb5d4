/*
 * Defines the stat-modifier value types and the static rules for showing stats. GetDisplayMode
 * classifies powerup and item stats, and the GetSuffix overloads turn that class into a "%" or an
 * empty suffix. Other helpers flag stats for reverse colouring, float values or subtractive
 * modifiers. StatIDToCollectorEventType maps a stat to the matching collector event, where one
 * exists.
 */
using System;
using UnityEngine;
using NORDEVEX.Collector;
using NORDEVEX.PowerupExtension;
using DataUtils;

namespace NORDEVEX
{
    [Serializable]
    public class PowerUpTuple
    {
        /// <summary>
        /// Marks whether powerup2 applies in addition to powerup.
        /// </summary>
        public bool hasSecondary;
        public Powerup powerup;
        public Powerup powerup2;
    }

    [Serializable]
    public struct DynamicPowerup
    {
        public PowerUpStatID powerupStatID;
        public float value;
        /// <summary>
        /// The secondary stat fields take part only when dynamicStatID is StatConversion.
        /// </summary>
        public bool IsUsingSecondaryStatID => dynamicStatID == DynamicStatID.StatConversion;
        public DynamicStatID dynamicStatID;
        public PowerUpStatID secondaryStatID;
        public float secondaryValue;
        public ItemRarity rarityValue;
        public bool invertRarity;
        public ItemTag weaponCategory;

        /// <summary>
        /// True for the three tiered count modes: weapon, item and accessory.
        /// </summary>
        public bool IsUsingTieredPowerUpDynamic => dynamicStatID == DynamicStatID.TieredWeaponCount || dynamicStatID == DynamicStatID.TieredItemCount || dynamicStatID == DynamicStatID.TieredAccessoryCount;
    }
    
    [Serializable]
    public struct Powerup
    {
        public PowerUpStatID powerupStatID;
        public float value;
        /// <summary>
        /// True only for AdditionBarrelsCount.
        /// </summary>
        public bool IsUsingValueRangeInt => powerupStatID == PowerUpStatID.AdditionBarrelsCount;
        /// <summary>
        /// Checks run in order and the first match wins: Range, then the chance stats, then the
        /// percentage stats, then None for barrels and Bigger. Every other stat is Float.
        /// DamageOverTimeBonus counts as Chance here, but as Percentage in
        /// GetPowerUpStaticDisplayMode.
        /// </summary>
        public static StatDisplayMode GetDisplayMode(PowerUpStatID statID)
        {
            if (statID == PowerUpStatID.Range)
            {
                return StatDisplayMode.Range;
            }
            else if (statID == PowerUpStatID.CritChance ||
                     statID == PowerUpStatID.DodgeChance ||
                     statID == PowerUpStatID.LifeSteal || statID ==
                     PowerUpStatID.DamageOverTimeBonus ||
                     statID == PowerUpStatID.DamagedPercentDynamic)
            {
                return StatDisplayMode.Chance;
            }
            else if (statID == PowerUpStatID.Damage ||
                     statID == PowerUpStatID.ItemPrice ||
                     statID == PowerUpStatID.ResourceGain ||
                     statID == PowerUpStatID.AttackSpeed ||
                     statID == PowerUpStatID.ExperienceGain ||
                     statID == PowerUpStatID.EnemyAmount ||
                     statID == PowerUpStatID.EnemySpeed ||
                     statID == PowerUpStatID.AreaOfEffect ||
                     statID == PowerUpStatID.ChanceGivingGoldOnHit ||
                     statID == PowerUpStatID.CritModifier ||
                     statID == PowerUpStatID.MoveSpeed)
            {
                return StatDisplayMode.Percentage;
            }
            else if (statID == PowerUpStatID.AdditionBarrelsCount || statID == PowerUpStatID.Bigger)
            {
                return StatDisplayMode.None;
            }
            else
            {
                return StatDisplayMode.Float;
            }

        }

        public static string GetPowerUpStaticSuffix(PowerUpStatID powerUpStatID)
        {
            // AreaOfEffect gets "%", while Damage gets "" because its static mode is None.
            return GetPowerUpStaticDisplayMode(powerUpStatID) == StatDisplayMode.Percentage ? "%" : "";
        }

        /// <summary>
        /// A separate, narrower table: only DamageOverTimeBonus and AreaOfEffect are Percentage,
        /// and all other stats are None.
        /// </summary>
        public static StatDisplayMode GetPowerUpStaticDisplayMode(PowerUpStatID statID)
        {
            switch (statID)
            {
                case PowerUpStatID.DamageOverTimeBonus:
                case PowerUpStatID.AreaOfEffect:
                    return StatDisplayMode.Percentage;
                default:
                    return StatDisplayMode.None;
            }
        }
        public static string GetSuffix(PowerUpStatID powerUpStatID, bool isDamageBase=false)
        {
            // Damage flagged as a base value gets no suffix. Without the flag, Damage falls
            // through to Percentage and gets "%".
            if (powerUpStatID == PowerUpStatID.Damage && isDamageBase)
            {
                return "";
            }
            // Chance and Percentage both give "%"; Range, None and Float give no suffix.
            return GetDisplayMode(powerUpStatID) switch
            {
                StatDisplayMode.Chance => "%",
                StatDisplayMode.Percentage => "%",
                _ => ""
            };
        }

        /// <summary>
        /// Listed item stats are shown as percentages; all other item stats are Float.
        /// </summary>
        public static StatDisplayMode GetDisplayMode(ItemStatID statID)
        {
            if (statID == ItemStatID.CritChange ||
                statID == ItemStatID.AttackSpeed ||
                statID == ItemStatID.LifeSteal ||
                statID == ItemStatID.CritModifier ||
                statID == ItemStatID.SecondaryDamageModifier ||
                statID == ItemStatID.ProjectilesChance ||
                statID == ItemStatID.ChanceGivingGoldOnHit ||
                statID == ItemStatID.ProjectilesChanceOnHit ||
                statID == ItemStatID.BounceChance ||
                statID == ItemStatID.ExtraLifeStealEnemiesDead ||
                statID == ItemStatID.AreaOfEffect ||
                statID == ItemStatID.AttackSpeedBonus ||
                statID == ItemStatID.Damage)
            {
                return StatDisplayMode.Percentage;
            }
            else
            {
                return StatDisplayMode.Float;
            }
        }

        public static string GetSuffix(ItemStatID itemStatID, bool isDamageBase=false)
        {
            if (itemStatID == ItemStatID.Damage && isDamageBase)
            {
                // Same base-damage rule as the powerup overload: an empty suffix instead of "%".
                return "";
            }
            return GetDisplayMode(itemStatID) == StatDisplayMode.Percentage ? "%" : "";
        }

        public static bool IsUseReverseColor(PowerUpStatID statID)
        {
            // True for exactly four stats: ItemPrice, EnemySpeed, EnemyAmount and EliteCount.
            return statID switch
            {
                PowerUpStatID.ItemPrice => true,
                PowerUpStatID.EnemySpeed => true,
                PowerUpStatID.EnemyAmount => true,
                PowerUpStatID.EliteCount => true,
                _ => false
            };
        }

        public static bool IsFloatStat(PowerUpStatID stat)
        {
            // Only Damage is treated as a float stat.
            switch (stat)
            {
                case PowerUpStatID.Damage:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsFluralStat(PowerUpStatID stat)
        {
            // Has no cases, so it returns false for every stat.
            switch (stat)
            {
                default:
                    return false;
            }
        }

        public static bool IsAdditiveModifierStat(PowerUpStatID stat)
        {
            // Has no cases, so it returns false for every stat.
            switch (stat)
            {
                default:
                    return false;
            }
        }

        public static bool IsSubtractiveModifierStat(PowerUpStatID stat)
        {
            // Only AttackSpeed is a subtractive modifier.
            switch (stat)
            {
                case PowerUpStatID.AttackSpeed:
                    return true;
                default:
                    return false;
            }
        }

        public Powerup Clone()
        {
            // MemberwiseClone makes a field-by-field copy of this value.
            return (Powerup)this.MemberwiseClone();
        }

        public override string ToString()
        {
            // Produces text such as "POWERUP(Damage, val 5 )".
            return $"POWERUP({powerupStatID}, val {value} )";
        }

        public static bool StatIDToCollectorEventType(PowerUpStatID statID, out CollectorEventType eventType)
        {
            // Each mapped stat sets its matching Stat_ event and breaks out to return true.
            switch (statID)
            {
                case PowerUpStatID.Damage:
                    eventType = CollectorEventType.Stat_Damage;
                    break;
                case PowerUpStatID.MeleePower:
                    eventType = CollectorEventType.Stat_MeleePower;
                    break;
                case PowerUpStatID.ProjectilePower:
                    eventType = CollectorEventType.Stat_ProjectilePower;
                    break;
                case PowerUpStatID.MagicPower:
                    eventType = CollectorEventType.Stat_MagicPower;
                    break;
                case PowerUpStatID.AttackSpeed:
                    eventType = CollectorEventType.Stat_AttackSpeed;
                    break;
                case PowerUpStatID.MoveSpeed:
                    eventType = CollectorEventType.Stat_MoveSpeed;
                    break;
                case PowerUpStatID.Vitality:
                    eventType = CollectorEventType.Stat_Vitality;
                    break;
                case PowerUpStatID.Recovery:
                    eventType = CollectorEventType.Stat_Recovery;
                    break;
                case PowerUpStatID.Armor:
                    eventType = CollectorEventType.Stat_Armor;
                    break;
                case PowerUpStatID.Luck:
                    eventType = CollectorEventType.Stat_Luck;
                    break;
                case PowerUpStatID.CritChance:
                    eventType = CollectorEventType.Stat_CritChance;
                    break;
                case PowerUpStatID.DodgeChance:
                    eventType = CollectorEventType.Stat_DodgeChance;
                    break;
                case PowerUpStatID.Range:
                    eventType = CollectorEventType.Stat_Range;
                    break;
                case PowerUpStatID.Knockback:
                    eventType = CollectorEventType.Stat_Knockback;
                    break;
                case PowerUpStatID.ResourceGain:
                    eventType = CollectorEventType.Stat_ResourceGain;
                    break;
                case PowerUpStatID.ExperienceGain:
                    eventType = CollectorEventType.Stat_ExperienceGain;
                    break;
                case PowerUpStatID.HealthGainPerFloor:
                    eventType = CollectorEventType.Stat_HealthGainPerFloor;
                    break;
                case PowerUpStatID.Dash:
                    eventType = CollectorEventType.Stat_Dash;
                    break;
                case PowerUpStatID.LifeSteal:
                    eventType = CollectorEventType.Stat_LifeSteal;
                    break;
                case PowerUpStatID.ItemPrice:
                    eventType = CollectorEventType.Stat_ItemPrice;
                    break;
                case PowerUpStatID.Pierce:
                    eventType = CollectorEventType.Stat_Pierce;
                    break;
                case PowerUpStatID.EnemySpeed:
                    eventType = CollectorEventType.Stat_EnemySpeed;
                    break;
                case PowerUpStatID.EnemyAmount:
                    eventType = CollectorEventType.Stat_EnemyAmount;
                    break;
                case PowerUpStatID.VitalityGainPerFloor:
                    eventType = CollectorEventType.Stat_VitalityGainPerFloor;
                    break;
                case PowerUpStatID.AreaOfEffect:
                    eventType = CollectorEventType.Stat_AreaOfEffect;
                    break;
                case PowerUpStatID.EliteCount:
                    eventType = CollectorEventType.Stat_EliteCount;
                    break;
                case PowerUpStatID.AttackNullifyCount:
                    eventType = CollectorEventType.Stat_AttackNullifyCount;
                    break;
                default:
                    // The out parameter must be set on every path, so unmapped stats such as
                    // Bigger get None and the method returns false.
                    eventType = CollectorEventType.None;
                    return false;
            }

            return true;
        }
    }
}
