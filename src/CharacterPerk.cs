/*
 * Describes one character perk as a flat set of fields, where the perk type decides which fields
 * apply. The IsUsing properties map each type to the fields it reads. For example, a
 * PowerUpDynamic perk whose dynamic stat is StatConversion reads the secondary stat and value, and
 * one whose dynamic stat is a tiered count also reads rarityValue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public class CharacterPerk
    {
        public PerkType perkType;
        
        public PowerUpStatID powerupStatID;
        public float value;
        
        public DynamicStatID dynamicStatID;
        
        public ItemTag weaponCategory;
        public bool notContainWeaponCategory;
        
        public PowerUpStatID secondaryStatID;
        public float secondaryValue;
        
        public bool useStatBase;
        
        
        public ItemStatID weaponStatID;
        public bool exceptCategories;
        public ItemTag forbidWeaponCategory;
        public List<ItemTag> categories;

        public DynamicPowerUpResolver resolver;
        
        public ItemRarity rarityValue;
        public ItemID itemID;

        public bool IsUsingDynamicPowerUpResolver => (perkType == PerkType.PowerUpDynamicResolver || perkType == PerkType.DynamicConvertStatToStatResolver);
        public bool IsUsingDynamicStatID => (perkType == PerkType.PowerUpDynamic || perkType == PerkType.PowerUpDynamicProcessFinal);
        public bool IsUsingItemID => (perkType == PerkType.ExtraStartingItem || perkType == PerkType.AOEFromShield);
        /// <summary>
        /// Tiered PowerUpDynamic perks read the rarity, as ExtraStartingItem perks do.
        /// </summary>
        public bool IsUsingRarityValue => (perkType == PerkType.ExtraStartingItem) || IsUsingTieredPowerUpDynamic;
        public bool IsUsingTieredPowerUpDynamic => perkType == PerkType.PowerUpDynamic && 
                                                   (dynamicStatID == DynamicStatID.TieredWeaponCount || 
                                                    dynamicStatID == DynamicStatID.TieredItemCount ||
                                                    dynamicStatID == DynamicStatID.TieredAccessoryCount);
        public bool IsUsingSecondaryStatID => (perkType == PerkType.PowerUpDynamic || perkType == PerkType.PowerUpDynamicProcessFinal) && dynamicStatID == DynamicStatID.StatConversion;
        public bool IsUsingWeaponCategory => (perkType == PerkType.PowerUpWeapon || (perkType == PerkType.PowerUpDynamic && dynamicStatID == DynamicStatID.ItemCountByCategory));
        /// <summary>
        /// This one depends on exceptCategories as well, so any perk with that flag set reports the
        /// category list as used, whatever its type.
        /// </summary>
        public bool IsUsingCategoryWeapon => exceptCategories || perkType == PerkType.WeaponCategoryGainBonusPowerUpPerKill;
        public bool IsUsingWeaponStatID => perkType == PerkType.WeaponCategoryGainBonusPowerUpPerKill || perkType == PerkType.PowerUpWeapon;
        /// <summary>
        /// Unity serializes enum fields by value. Here None is 18, the next member is pinned to 20
        /// so no member has 19, and the last two are 21 and 22. Inserting a member before None
        /// shifts the values after it, which changes what saved perks resolve to.
        /// </summary>
        public enum PerkType
        {
            PowerUpStatic,
            PowerUpDynamic,
            PowerUpWeapon,
            ForbidWeapon,
            StatModicationEffectiveness,
            ForbidNormalHealing,
            ForbidStat,
            PowerUpDynamicResolver,
            ForbidLifeSteal,
            ExtraInventoryPoint,
            PowerUpAddOnStartRun,
            DashModification,
            DynamicConvertStatToStatResolver,
            PowerUpDynamicProcessFinal,
            PayHpToBuyItem,
            FractionGoldToHp,
            ExtraStartingItem,
            AOEFromShield,
            None,
            AllWeaponUseAttackSpeedOfTheSlowestWeapon = 20,
            WeaponCategoryGainBonusPowerUpPerKill,
            OverhealBehavior
        }
    }
}
