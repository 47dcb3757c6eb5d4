/*
 * Defines the configuration asset for an inventory item and the small types it uses: tier rules,
 * render overrides, tiered damage entries and stat formatting. Grid placement is driven by a
 * direction value. GetGridSize swaps width and height for Left and Right, and GetGridPositionList
 * turns an offset and a direction into the occupied cells, using the optional mask when one is set
 * and the full rectangle otherwise. Values that vary by rarity are read through a family of static
 * lookups. Each takes the exact tier when present, otherwise walks down to the nearest lower tier,
 * and ends at its own fallback. TieredDamage adds value equality, cloning and text output for
 * damage entries.
 */
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using UnityEngine;

namespace NORDEVEX
{
    /// <summary>
    /// Pairs a facing direction with a grid cell and carries no logic of its own.
    /// </summary>
    public class InsertPosition
    {
        public Dir dir;
        public Vector2Int position;
    }

    [System.Serializable]
    public class ItemRenderProfile
    {
        public bool overrideCameraAngle;
        public float cameraAngle;

        // override inventory:start_rotation 
        public bool enableRotation;
        public Vector3 rotation;

        public bool overrideCamLocalPosition;
        public Vector3 camLocalPosition;

        public bool overrideCameraSize;
        public float cameraSizeScale;
    }

    [System.Serializable]
    public struct ItemTierSetting
    {
        public bool fixedTierItem;
        public bool hasMinimumTier;

        [SerializeField]
        public ItemRarity fixedTier;

        [SerializeField]
        public ItemRarity mininumTier;

        /// <summary>
        /// Checks the fixed tier first, then the floor by comparing the enum's int values, so both
        /// rules apply when both flags are set; with neither flag every rarity passes.
        /// </summary>
        public bool IsTierAllowed(ItemRarity targetRarity)
        {
            if (fixedTierItem && targetRarity != fixedTier)
            {
                return false;
            }
            if (hasMinimumTier && (int)targetRarity < (int)mininumTier)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The fixed tier takes precedence over the floor when both are set, and with no
        /// restriction the result is Tier1.
        /// </summary>
        public ItemRarity MinimumValidRarity()
        {
            if (fixedTierItem)
            {
                return fixedTier;
            }
            if (hasMinimumTier)
            {
                return mininumTier;
            }
            return ItemRarity.Tier1;
        }
    }


    [CreateAssetMenu(menuName = "Database/InventoryItemData")]
    public class InventoryItemData : UnlockableScriptableObject
    {
        public ItemID ItemID;
        public string itemName;
        public bool hasDescription;
        public string description;
        public Sprite sprite;

        /// <summary>
        /// Footprint in cells for the Down orientation; the Left and Right layouts swap these two
        /// values.
        /// </summary>
        public int width;
        public int height;
        /// <summary>
        /// The mask is used for placement only when hasMask is set and mask is assigned; otherwise
        /// the full rectangle counts.
        /// </summary>
        public bool hasMask;
        public ScriptableMask mask;
        public bool isUnique;
        public bool isConsumable;
        public GameSoundID consumableSFX;
        public bool isUpgradeable;
        public GameSoundID upgradeSFX;

        public float inflationRate;

        public GameObject mountedPrefab;
        public GameObject gridPrefab;

        public CombinationData combinationData;

        public List<ItemTag> metaTags;
        public List<ItemTag> tags;
        public List<Powerup> powerups;
        public List<DynamicPowerup> dynamicPowerups;

        public List<TieredValueInt> prices;

        public List<ParameterizedRoutine> routines;
        public List<ItemBehaviorRoutine> behaviourRoutines;
        public List<DynamicPowerUpResolver> nativeResolvers;
        public List<ItemPowerUp> contextItemPowerups;

        public ItemTierSetting tierSetting;

        public LimitedAmountSetting limitedAmountSetting;
        public ItemRollSetting rollSetting;

        /// <summary>
        /// Item price for a rarity via GetTieredValueInt; with no entry at or below the tier, or a
        /// null list, the price is 0.
        /// </summary>
        public int Price(ItemRarity tier)
        {
            return GetTieredValueInt(prices, tier, 0);
        }

        public bool useRenderProfile;
        public ItemRenderProfile RenderProfile;

        [Header("Show In Shop Config")]
        public bool useEmission;

        public Vector3 offsetPosition;
        public Vector3 offsetRotation;
        public Vector3 lightOffsetPosition;
        public Vector3 lightOffsetRotation;
        public Vector3 scale;

        [Tooltip("Use For Weapon Item")]
        public bool useGridPrefab;

        [Header("Starting selection config item")]
        public StartingSelectionItemConfig startingSelectionItemConfig;

        /// <summary>
        /// True once combinationData holds at least one rule.
        /// </summary>
        public bool HasCombinationRules => combinationData.rules.Count > 0;

        /// <summary>
        /// Cycles Down, Left, Up, Right and back to Down; any other value gives Left.
        /// </summary>
        public static Dir GetNextDir(Dir dir)
        {
            switch (dir)
            {
                case Dir.Down:
                    return Dir.Left;
                case Dir.Left:
                    return Dir.Up;
                case Dir.Up:
                    return Dir.Right;
                case Dir.Right:
                    return Dir.Down;
            }
            return Dir.Left;
        }

        /// <summary>
        /// Unit grid step for a direction, where Up adds 1 to y; unknown values give the Down step.
        /// </summary>
        public static Vector2Int GetDirForwardVector(Dir dir)
        {
            switch (dir)
            {
                case Dir.Down:
                    return new Vector2Int(0, -1);
                case Dir.Left:
                    return new Vector2Int(-1, 0);
                case Dir.Up:
                    return new Vector2Int(0, 1);
                case Dir.Right:
                    return new Vector2Int(1, 0);
            }
            return new Vector2Int(0, -1);
        }

        /// <summary>
        /// Follows the same cycle order as GetNextDir, so each GetNextDir step adds 90 degrees;
        /// unknown values give 0.
        /// </summary>
        public int GetRotationAngle(Dir dir)
        {
            switch (dir)
            {
                case Dir.Down:
                    return 0;
                case Dir.Left:
                    return 90;
                case Dir.Up:
                    return 180;
                case Dir.Right:
                    return 270;
            }
            return 0;
        }

        /// <summary>
        /// Per-direction corner offset derived from the footprint. For a 3-wide, 2-high item: Down
        /// gives (0,0), Left (0,3), Up (3,2) and Right (2,0).
        /// </summary>
        public Vector2Int GetRotationOffset(Dir dir)
        {
            switch (dir)
            {
                case Dir.Down:
                    return new Vector2Int(0, 0);
                case Dir.Left:
                    return new Vector2Int(0, width);
                case Dir.Up:
                    return new Vector2Int(width, height);
                case Dir.Right:
                    return new Vector2Int(height, 0);
            }
            return new Vector2Int(0, 0);
        }

        /// <summary>
        /// Checks the mask's 2D array against the footprint: dimension 0 must equal width and
        /// dimension 1 must equal height. A null mask asset passes, and errorMessage is written
        /// only when the result is false.
        /// </summary>
        private bool MaskSizeShouldCorrect(ScriptableMask aMask, ref string errorMessage)
        {
            if (aMask == null)
            {
                return true;
            }
            if (aMask.mask == null)
            {
                errorMessage = "Mask data not set";
                return false;
            }
            if (aMask.mask.GetLength(0) != width || aMask.mask.GetLength(1) != height)
            {
                errorMessage = "Mask dimension not correct";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rotates each mask cell into the rotated footprint and then adds the offset. It reads the
        /// mask field, so the caller must ensure it is set. For width 3, height 2 and cell (0,0):
        /// Down gives (0,0), Up (2,1), Left (0,2) and Right (1,0). The Left and Right results span
        /// height by width cells, matching GetGridSize.
        /// </summary>
        private List<Vector2Int> GetMaskGridPositionList(Vector2Int offset, Dir dir)
        {
            List<Vector2Int> list = new List<Vector2Int>();
            switch (dir)
            {
                case Dir.Down:
                    {
                        foreach (Vector2Int cell in mask.AllValues())
                        {
                            list.Add(offset + cell);
                        }
                        break;
                    }
                case Dir.Up:
                    {
                        foreach (Vector2Int cell in mask.AllValues())
                        {
                            list.Add(offset + new Vector2Int(width - 1 - cell.x, height - cell.y - 1));
                        }
                        break;
                    }
                case Dir.Left:
                    {
                        foreach (Vector2Int cell in mask.AllValues())
                        {
                            list.Add(offset + new Vector2Int(cell.y, width - 1 - cell.x));
                        }
                        break;
                    }
                case Dir.Right:
                    {
                        foreach (Vector2Int cell in mask.AllValues())
                        {
                            list.Add(offset + new Vector2Int(height - cell.y - 1, cell.x));
                        }
                        break;
                    }
            }
            return list;
        }

        /// <summary>
        /// Down and Up keep width by height; Left and Right swap the two.
        /// </summary>
        public Vector2Int GetGridSize(Dir dir)
        {
            switch (dir)
            {
                case Dir.Down:
                case Dir.Up:
                    return new Vector2Int(width, height);
                case Dir.Left:
                case Dir.Right:
                    return new Vector2Int(height, width);
            }
            return new Vector2Int(width, height);
        }

        public List<Vector2Int> GetGridPositionList(Vector2Int offset, Dir dir)
        {
            // When hasMask is set but no mask is assigned, placement falls through to the full
            // rectangle.
            if (hasMask && mask != null)
            {
                return GetMaskGridPositionList(offset, dir);
            }
            List<Vector2Int> list = new List<Vector2Int>();
            // Fills the rectangle column by column, with x in the outer loop. Example: a 2-wide,
            // 3-high item facing Left at offset (5,5) yields six cells, with x from 5 to 7 and y
            // from 5 to 6.
            switch (dir)
            {
                case Dir.Down:
                case Dir.Up:
                    for (int i = 0; i < width; i++)
                    {
                        for (int j = 0; j < height; j++)
                        {
                            list.Add(offset + new Vector2Int(i, j));
                        }
                    }
                    break;
                case Dir.Left:
                case Dir.Right:
                    for (int i = 0; i < height; i++)
                    {
                        for (int j = 0; j < width; j++)
                        {
                            list.Add(offset + new Vector2Int(i, j));
                        }
                    }
                    break;
            }
            return list;
        }

        /// <summary>
        /// Returns localised terms for every regular tag, then for the meta tags flagged
        /// forceVisible; duplicates are kept.
        /// </summary>
        public List<string> ListKeyTag()
        {
            var result = new List<string>();
            foreach (var tag in tags)
            {
                result.Add(I2TermsUtility.GetItemTag(tag.Id, false));
            }

            foreach (var tag in metaTags)
            {
                if (tag.forceVisible)
                {
                    result.Add(I2TermsUtility.GetItemTag(tag.Id, false));
                }
            }

            return result;
        }

        /// <summary>
        /// Uses List.Contains, so a match depends on ItemTag's equality; the tag may be in either
        /// list.
        /// </summary>
        public bool HasTag(ItemTag tag)
        {
            return metaTags.Contains(tag) || tags.Contains(tag);
        }

        /// <summary>
        /// Searches only the powerups list, not dynamicPowerups.
        /// </summary>
        public bool HasPowerUp(PowerUpStatID powerUpStatID)
        {
            return powerups.FindIndex(p => p.powerupStatID == powerUpStatID) != -1;
        }

        /// <summary>
        /// Works like GetTieredValue, but an entry must match both the tier and the stat key. On a
        /// miss, result is 0 and the return is false, so callers can tell a stored 0 from a missing
        /// entry.
        /// </summary>
        public static bool GetKeyedTieredValue(List<KeyedTieredValue> values, ItemRarity rarity, ItemStatID keyID, out float result)
        {
            var exactEntry = values.Find((KeyedTieredValue x) => x.tier == rarity && x.itemStatID == keyID);
            // 1. Get the value of the exact tier
            if (exactEntry != null)
            {
                result = exactEntry.value;
                return true;
            }

            // 2. If not found, find the next lower tier
            for (int i = (int)rarity - 1; i >= 0; i--)
            {
                var lowerEntry = values.Find((KeyedTieredValue x) => (int)x.tier == i && x.itemStatID == keyID);
                if (lowerEntry != null)
                {
                    result = lowerEntry.value;
                    return true;
                }
            }

            // 3. If no value is found for the exact or lower tier
            result = 0;
            return false;
        }

        /// <summary>
        /// Fallback rule shared by the tiered lookups: the exact tier, else the nearest lower tier,
        /// never a higher one. With entries only at int tiers 0 and 2, a request for 1 returns the
        /// tier-0 value and a request for 3 returns the tier-2 value. If every entry is above the
        /// requested tier, defaultValue comes back.
        /// </summary>
        public static float GetTieredValue(List<TieredValue> values, ItemRarity rarity, float defaultValue)
        {
            var exactEntry = values.Find(x => x.tier == rarity);
            // 1. Get the value of the exact tier
            if (exactEntry != null)
            {
                return exactEntry.value;
            }

            // 2. If not found, find the next lower tier
            for (int i = (int)rarity - 1; i >= 0; i--)
            {
                var lowerEntry = values.Find(x => (int)x.tier == i);
                if (lowerEntry != null)
                {
                    return lowerEntry.value;
                }
            }

            // 3. If no value is found for the exact or lower tier
            return defaultValue;
        }

        /// <summary>
        /// Same lookup for integer values; a null list returns defaultValue instead of being
        /// searched.
        /// </summary>
        public static int GetTieredValueInt(List<TieredValueInt> values, ItemRarity rarity, int defaultValue)
        {
            if (values == null)
            {
                return defaultValue;
            }

            var exactEntry = values.Find(x => x.tier == rarity);
            // 1. Get the value of the exact tier
            if (exactEntry != null)
            {
                return exactEntry.value;
            }

            // 2. If not found, find the next lower tier
            for (int i = (int)rarity - 1; i >= 0; i--)
            {
                var lowerEntry = values.Find(x => (int)x.tier == i);
                if (lowerEntry != null)
                {
                    return lowerEntry.value;
                }
            }

            // 3. If no value is found for the exact or lower tier
            return defaultValue;
        }


        /// <summary>
        /// Looks up the first entry of the given type, with no tier fallback. A found entry always
        /// sets duration, even when hasDuration is false. Example: value 5, duration 3 and
        /// hasDuration set returns 15, or 5 when useDuration is false; duration is 3 either way. A
        /// null list or no match returns defaultValue with duration 0.
        /// </summary>
        public static float GetCustomDesValue(List<CustomDesData> values, float defaultValue, CustomDesType type, out float duration, bool useDuration = true)
        {
            duration = 0;
            if (values == null)
            {
                return defaultValue;
            }
            var exactValue = values.Find(x => x.type == type);
            if (exactValue != null)
            {
                duration = exactValue.duration;
                if (exactValue.hasDuration && useDuration)
                {
                    return exactValue.value * exactValue.duration;
                }

                return exactValue.value;
            }

            return defaultValue;
        }

        /// <summary>
        /// Uses the same tier fallback; when nothing matches, it returns a new zeroed Tier1 block
        /// with no scale stat.
        /// </summary>
        public static TieredBlockValue GetTieredBlock(List<TieredBlockValue> values, ItemRarity rarity, float defaultValue)
        {
            var exactEntry = values.Find(x => x.tier == rarity);
            // 1. Get the value of the exact tier
            if (exactEntry != null)
            {
                return exactEntry;
            }

            // 2. If not found, find the next lower tier
            for (int i = (int)rarity - 1; i >= 0; i--)
            {
                var lowerEntry = values.Find(x => (int)x.tier == i);
                if (lowerEntry != null)
                {
                    return lowerEntry;
                }
            }

            // 3. If no value is found for the exact or lower tier
            return new TieredBlockValue { tier = ItemRarity.Tier1, value = 0, scale = 0, scaleID = PowerUpStatID.None };
        }

        /// <summary>
        /// Uses the same tier fallback; with no match, the result is a new Tier1 entry with
        /// baseDamage set to defaultValue, full strength scaling (1) and the other scales at 0.
        /// </summary>
        public static TieredDamage GetTieredDamage(List<TieredDamage> values, ItemRarity rarity, float defaultValue)
        {
            var exactEntry = values.Find(x => x.tier == rarity);
            if (exactEntry != null)
            {
                return exactEntry;
            }

            for (int i = (int)rarity - 1; i >= 0; i--)
            {
                var lowerEntry = values.Find(x => (int)x.tier == i);
                if (lowerEntry != null)
                {
                    return lowerEntry;
                }
            }

            return new TieredDamage
            {
                tier = ItemRarity.Tier1,
                baseDamage = defaultValue,
                strengthScale = 1,
                dexterityScale = 0,
                magicScale = 0,
            };
        }
    }


    [System.Serializable]
    public class TieredDamage : System.IEquatable<TieredDamage>
    {
        public ItemRarity tier;
        public float baseDamage;
        public float strengthScale;
        public float magicScale;
        public float dexterityScale;
        public PowerUpStatID additionalScaleID;
        public float additionalScale;

        /// <summary>
        /// PowerUpStatID.None marks that no additional scale applies.
        /// </summary>
        public bool HasAdditionalScale => additionalScaleID != PowerUpStatID.None;

        public bool HasScale => HasAdditionalScale || strengthScale != 0 || magicScale != 0 || dexterityScale != 0;

        /// <summary>
        /// Copies only the three stat scales; tier, base damage and the additional scale are left
        /// out.
        /// </summary>
        public CompactTieredDamage CloneMinimal()
        {
            return new CompactTieredDamage
            {
                strengthScale = strengthScale,
                magicScale = magicScale,
                dexterityScale = dexterityScale,
            };
        }

        public TieredDamage Clone()
        {
            return new TieredDamage
            {
                tier = tier,
                baseDamage = baseDamage,
                strengthScale = strengthScale,
                magicScale = magicScale,
                dexterityScale = dexterityScale,
                additionalScaleID = additionalScaleID,
                additionalScale = additionalScale,
            };
        }

        /// <summary>
        /// Compares tier, base damage and the three stat scales. additionalScaleID and
        /// additionalScale are ignored, matching GetHashCode, so equal objects share a hash.
        /// </summary>
        public bool Equals(TieredDamage other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return tier == other.tier && baseDamage.Equals(other.baseDamage) && strengthScale.Equals(other.strengthScale) && magicScale.Equals(other.magicScale) && dexterityScale.Equals(other.dexterityScale);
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

            // Requires an exact runtime type match, so a subclass instance never equals a base
            // instance.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((TieredDamage)obj);
        }

        public override int GetHashCode()
        {
            return System.HashCode.Combine((int)tier, baseDamage, strengthScale, magicScale, dexterityScale);
        }

        /// <summary>
        /// Shows the scales as rounded percentages and base damage with no decimals; dexterity is
        /// labelled PRJ. Example: base 12.4, strength 0.5, dexterity 0 and magic 0.25 give "12, 50%
        /// STR 0% PRJ 25% MAG".
        /// </summary>
        public string PrettyPrint()
        {
            var str = Mathf.RoundToInt(strengthScale * 100);
            var dex = Mathf.RoundToInt(dexterityScale * 100);
            var mgc = Mathf.RoundToInt(magicScale * 100);
            return $"{baseDamage.ToString("F0")}, {str}% STR {dex}% PRJ {mgc}% MAG";
        }

        /// <summary>
        /// Builds the strength, magic and dexterity parts in that order, omitting any that round to
        /// 0%, and puts ", " only between parts that are present. Example: strength 0.5, magic 0
        /// and dexterity 0.3 give the melee part, ", ", then the projectile part. All zero gives an
        /// empty string.
        /// </summary>
        public string ToIcon()
        {
            var str = Mathf.RoundToInt(strengthScale * 100);
            var dex = Mathf.RoundToInt(dexterityScale * 100);
            var mgc = Mathf.RoundToInt(magicScale * 100);
            bool hasStr = str != 0;
            bool hasDex = dex != 0;
            bool hasMgc = mgc != 0;
            string strStr = hasStr ? $"{str}% <sprite name=ICON_MeleePower>" : "";
            string mgcStr = hasMgc ? $"{mgc}% <sprite name=ICON_MagicPower>" : "";
            string dexStr = hasDex ? $"{dex}% <sprite name=ICON_ProjectilePower>" : "";

            return strStr + ((hasStr && hasMgc) ? $", {mgcStr}" : mgcStr) + (((hasStr || hasMgc) && hasDex) ? $", {dexStr}" : dexStr);
        }
    }

    [System.Serializable]
    public struct ItemPowerUp
    {
        public ItemStatID itemStatID;
        public float value;

        public override string ToString()
        {
            return string.Format("ItemPowerUp({0},{1})", itemStatID, value);
        }

        /// <summary>
        /// The stats listed here print as whole numbers and all others with one decimal: 12.34
        /// becomes "12" for Range but "12.3" for a stat not listed.
        /// </summary>
        public static string FormatValue(ItemStatID itemStatID, float value)
        {
            switch (itemStatID)
            {
                case ItemStatID.Damage:
                case ItemStatID.Range:
                case ItemStatID.Bounces:
                case ItemStatID.Projectiles:
                case ItemStatID.Pierce:
                case ItemStatID.ChanceGivingGoldOnHit:
                case ItemStatID.LifeLeechBonusGold:
                    return $"{value:F0}";
                default:
                    return $"{value:F1}";
            }
        }
    }

    [System.Serializable]
    public class WeaponComponentData
    {
        public List<InventoryWeaponData> components;
    }
}
