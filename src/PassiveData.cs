/*
 * Defines the per-level economics of a passive upgrade and the asset that describes the passive.
 * GetEconomicPassive resolves a level to its Economic entry, falling back to the nearest lower
 * level and then to a zeroed default. GetUpgradePrice and GetValuePassive read from that resolved
 * entry. GetPriceRefund adds up prices across the list on its own, and GetPassiveKeyName builds
 * localisation keys.
 */
using DataUtils;
using System;
using UnityEngine;
using NORDEVEX.Collector;
using Unity.Mathematics;

namespace NORDEVEX
{
    [Serializable]
    public class Economic : IEquatable<Economic>
    {
        public LevelPassive level;
        public int baseUpgradePrice;
        public bool isPowerup;
        public Powerup powerup;
        public float value;

        /// <summary>
        /// Two entries are equal when level, value, price, powerup flag, and the powerup's stat and
        /// value all match.
        /// </summary>
        public bool Equals(Economic other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (level != other.level)
            {
                return false;
            }

            if (!value.Equals(other.value))
            {
                return false;
            }

            if (baseUpgradePrice != other.baseUpgradePrice)
            {
                return false;
            }

            if (isPowerup != other.isPowerup)
            {
                return false;
            }

            // Powerup is a struct, so its fields can be read without a null check.
            if (powerup.powerupStatID != other.powerup.powerupStatID)
            {
                return false;
            }

            if (powerup.value != other.powerup.value)
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact same runtime type, so an instance of a subclass never equals an
            // Economic.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((Economic)obj);
        }
    }

    [CreateAssetMenu(menuName = "Database/PassiveData")]
    public class PassiveData : UnlockableScriptableObject
    {
        public PassiveID passiveID;
        public string passiveName;
        public string shortFormat;

        [Header("Economic")]
        public int maxLevel;
        public System.Collections.Generic.List<Economic> listEconomic;

        [Header("Display Info")]
        public string description;
        public Sprite icon;
        [Header("Config Icon")]
        public Vector2 positionIcon;
        public Vector3 rotationIcon;
        public float scaleIcon = 1;

        public Economic GetEconomicPassive(int level)
        {
            // Zeroed fallback returned when no entry applies; a new one is built on each call.
            Economic result = new Economic
            {
                level = LevelPassive.Level0,
                baseUpgradePrice = 0,
                isPowerup = false,
                powerup = new Powerup
                {
                    powerupStatID = PowerUpStatID.None,
                    value = 0
                },
                value = 0
            };
            if (listEconomic == null || listEconomic.Count == 0)
            {
                return result;
            }
            // Casts the LevelPassive enum to int, so matching relies on the enum values equaling
            // level numbers.
            var economic = listEconomic.Find(x => (int) x.level == level );
            if (economic != null)
            {
                return economic;
            }
            // Walks down to the nearest defined lower level. With entries at 0 and 3, level 5
            // checks 4 and then returns 3's entry. A negative level skips the loop and gets the
            // zeroed fallback.
            for (int i = level - 1; i >= 0; i--)
            {
                var defultEconomic = listEconomic.Find(x => (int) x.level == i );
                if (defultEconomic != null)
                {
                    return defultEconomic;
                }
            }
            return result;
        }

        public int GetUpgradePrice(int level)
        {
            return GetEconomicPassive(level).baseUpgradePrice;
        }

        public float GetValuePassive(int level, bool isFormatValue=true)
        {
            var tempEconomic = GetEconomicPassive(level);
            var result = tempEconomic.isPowerup ? tempEconomic.powerup.value : tempEconomic.value;
            // By default the sign is dropped, so -10 is reported as 10; pass false to keep the
            // sign.
            if (isFormatValue) return Mathf.Abs(result);
            return result;
        }

        public int GetPriceRefund(int level)
        {
            int price = 0;
            if (level == 0)
            {
                return price;
            }
            if (listEconomic != null && listEconomic.Count > 0)
            {
                foreach (var economics in listEconomic)
                {
                    // Adds every entry at or below the level, including level 0. With prices 0,
                    // 100 and 150 at levels 0–2, level 2 refunds 250. Duplicate entries for the
                    // same level are each counted.
                    if ((int) economics.level <= level)
                    {
                        price += economics.baseUpgradePrice;
                    }
                }
            }
            return price;
        }

        public string GetStringPositive()
        {
            // Only these four passives get a "+" prefix; every other passive gets an empty string.
            if (passiveID == PassiveID.SellingPriceIncrease ||
                passiveID == PassiveID.HealthGainPerFloor ||
                passiveID == PassiveID.FreeReroll ||
                passiveID == PassiveID.Luck)
                return "+";
            return "";
        }

        public static string GetPassiveKeyName(PassiveID passiveID)
        {
            // The three power passives reuse the powerup terms, and ExtraTemporarySlot uses the
            // feature term. All others get a key built from the enum name.
            switch (passiveID)
            {
                case PassiveID.MagicPower:
                    return I2TermsUtility.GetPowerup(PowerUpStatID.MagicPower.ToString());
                case PassiveID.MeleePower:
                    return I2TermsUtility.GetPowerup(PowerUpStatID.MeleePower.ToString());
                case PassiveID.ProjectilePower:
                    return I2TermsUtility.GetPowerup(PowerUpStatID.ProjectilePower.ToString());
                case PassiveID.ExtraTemporarySlot:
                    return I2TermsUtility.GetTermFeatureName(FeatureID.ExtraTemporarySlot);
                default:
                    return $"UI_Upgrade_Character_{passiveID}_Name";
            }
        }
    }

}
