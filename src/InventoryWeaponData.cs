using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using static NORDEVEX.PowerUpUtility;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/InventoryWeaponData")]
    public class InventoryWeaponData : InventoryItemData
    {
        /// <summary>
        /// Each stat list is indexed by rarity tier, so all lists on one weapon should hold one
        /// entry per tier the weapon can roll.
        /// </summary>
        public List<TieredDamage> damage;
        public List<TieredValue> attackSpeed;
        public List<TieredValue> range;
        public List<TieredValue> knockback;
        public List<TieredValue> critChance;
        public List<TieredValue> critModifier;
        public List<TieredValue> lifeSteal;
        public List<TieredValue> bounces;
        public List<TieredValue> projectiles;
        public List<TieredValue> pierce;
        /* Secondary Stats are not considered Average Stats (except Area Of Effect)
         * They may have their own tiered list.
         * Use weapon's rarity tier to extract the valued inside
         */
        public List<KeyedTieredValue> secondaryStats;
        public List<TieredDamage> secondaryDamage;
        public List<TieredValue> areaOfEffect;
        // Shield ONLY
        public bool isShieldItem;
        public List<TieredBlockValue> blockValues;

        // Upgrade stuffs
        public bool hasComponent;
        public WeaponComponentData componentData;

        // Kill Modifier
        public float damageBonusPerKill;
        public float attackSpeedBonusPerKill;

        /// <summary>
        /// True when either per-kill bonus is positive; zero or negative values on both leave the
        /// weapon without kill counting.
        /// </summary>
        public bool IsKillCount()
        {
            if (damageBonusPerKill > 0 || attackSpeedBonusPerKill > 0) return true;

            return false;
        }

        public AssetReference playerPrefabRef;
        public List<CustomDesData> customDesDatas;
    }
}
