/*
 * Builds string keys for localized terms by joining a fixed prefix and suffix around an ID, mostly
 * enum names via ToString. A few methods redirect one ID to another key: attack speed bonus to
 * attack speed, RotateMouse to Rotate, and the damaged-percent dynamic powerup to damage. Others
 * switch to a variant key for weapons, non-weapon categories or damage-based stats. The methods
 * share no state and can be called in any order.
 */
using NORDEVEX;
using UnityEngine;

public static class I2TermsUtility
{
    public static string GetTermButtonContextMenu(string btnText)
    {
        return "Button_ContextMenu_" + btnText;
    }
    /// <summary>
    /// Weapons get a Weapon_ prefix and every other item gets Item_, so an ItemID of X on a weapon
    /// gives Weapon_X_Name. A null item throws when ItemID is read.
    /// </summary>
    public static string GetTermItemName(InventoryItemData item)
    {
        if (item is InventoryWeaponData)
        {
            return "Weapon_" + item.ItemID + "_Name";
        }
        return "Item_" + item.ItemID + "_Name";
    }
    public static string GetTermFeatureName(FeatureData feature)
    {
        return "Feature_" + feature.featureID + "_Name";
    }

    /// <summary>
    /// Both overloads give the same key for the same feature ID.
    /// </summary>
    public static string GetTermFeatureName(FeatureID featureID)
    {
        return "Feature_" + featureID + "_Name";
    }
    /// <summary>
    /// With notContainWeaponCategory set, the key is ItemTag_Non_&lt;tag&gt;; otherwise it is
    /// ItemTag_&lt;tag&gt;.
    /// </summary>
    public static string GetItemTag(string tag, bool notContainWeaponCategory = false)
    {
        string term = "";
        term = "ItemTag_" + tag;
        if (notContainWeaponCategory)
        {
            return "ItemTag_Non_" + tag;
        }
        return term;
    }

    public static string GetItemDescription(ItemID itemID)
    {
        return "Item_Description_" + itemID;
    }

    public static string GetCharacterStat(string statID)
    {
        return "Character_" + statID + "_Stat";
    }

    public static string GetCharacterClass(string CharacterID)
    {
        return "Character_" + CharacterID + "_Name";
    }

    public static string GetCharacterPerkPowerUpDynamic(string dynamicStat)
    {
        return "Character_PowerUpDynamic_" + dynamicStat + "_PowerupStatID_Perk";
    }

    public static string GetItemPowerUpDynamic(string dynamicStat)
    {
        return "Item_Dynamic_Powerup_" + dynamicStat;
    }

    /// <summary>
    /// Only the flag changes the key: false gives the same key as GetCharacterPerkPowerUpDynamic,
    /// and true inserts _Non before _PowerupStatID.
    /// </summary>
    public static string GetCharacterPerkPowerUpDynamicItemCountByCategory(string dynamicStat, bool notContainWeaponCategory = false)
    {
        string term = "";
        if (!notContainWeaponCategory)
        {
            term = "Character_PowerUpDynamic_" + dynamicStat + "_PowerupStatID_Perk";
        }
        else
        {
            term = "Character_PowerUpDynamic_" + dynamicStat + "_Non_PowerupStatID_Perk";
        }
        return term;
    }

    public static string GetCharacterPerkStatModicationEffectiveness(string comparison)
    {
        return "Character_StatModicationEffectiveness_PowerupStatID_" + comparison + "_Perk";
    }

    public static string GetCharacterPerk(string perkType)
    {
        return "Character_" + perkType + "_Perk";
    }

    /// <summary>
    /// The comparison is against the enum name, so DamagedPercentDynamic shares the key
    /// PowerUpStat_Damage. Any other string is appended as is, and null gives PowerUpStat_.
    /// </summary>
    public static string GetPowerup(string powerUpID)
    {
        if (powerUpID == PowerUpStatID.DamagedPercentDynamic.ToString())
        {
            return "PowerUpStat_" + PowerUpStatID.Damage;
        }

        return "PowerUpStat_" + powerUpID;
    }

    /// <summary>
    /// AttackSpeedBonus reuses Item_Stat_AttackSpeed. Damage maps to Item_Stat_DamageBased only
    /// when isDamageBased is true. The non-short-circuit &amp; on two bools gives the same result
    /// as &amp;&amp;.
    /// </summary>
    public static string GetItemStat(ItemStatID itemStatID, bool isDamageBased = false)
    {
        if (itemStatID == ItemStatID.AttackSpeedBonus)
        {
            return "Item_Stat_" + ItemStatID.AttackSpeed;
        }

        if (
            itemStatID == ItemStatID.Damage
            &
            isDamageBased
            )
        {
            return "Item_Stat_DamageBased";
        }
        else
        {
            return "Item_Stat_" + itemStatID;
        }
    }

    /// <summary>
    /// RotateMouse shares the Rotate key; other values use their own enum name.
    /// </summary>
    public static string GetUIControllerButtonType(TypeUIControllerButton type)
    {
        string result = "";
        if (type == TypeUIControllerButton.RotateMouse)
        {
            result = "UIControllerButton_Type_" + TypeUIControllerButton.Rotate;
        }
        else
        {
            result = "UIControllerButton_Type_" + type;
        }

        return result;
    }

    public static string GetRequirementDes(ConditionUnlock type)
    {
        return "COND_Requirement_Des_" + type;
    }

    public static string GetStatusEffect(StatusEffectID effectID)
    {
        return "StatusEffect_" + effectID;
    }

    /// <summary>
    /// string.Format gives the same text as concatenation would, e.g.
    /// Character_ForbidStat_&lt;statID&gt;_Perk.
    /// </summary>
    public static string GetCharacterPerkForbidStat(PowerUpStatID statID)
    {
        return string.Format("Character_ForbidStat_{0}_Perk", statID);
    }

    /// <summary>
    /// The term is the condition name upper-cased with the current culture; a null name throws.
    /// </summary>
    public static string GetAchievementID(string conditionName)
    {
        return conditionName.ToUpper();
    }

    /// <summary>
    /// A null type yields Credits_Type_, since C# concatenation treats null as empty.
    /// </summary>
    public static string GetKeyTypeCredits(string type)
    {
        return "Credits_Type_" + type;
    }
}
