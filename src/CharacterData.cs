/*
 * Defines a playable character as an unlockable asset: stats, perks, starting and selectable gear,
 * prefab, sounds and appearance changes. Its query members read the perk list to answer gameplay
 * questions: whether a weapon stat gets a perk bonus, whether an item may be used, whether healing
 * or life steal is forbidden, and whether a perk type is present. TryGetPerkPowerupBonus and
 * HasPerk use only the first perk that matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace NORDEVEX
{
    /// <summary>
    /// Pairs a character sound ID with its audio bundle.
    /// </summary>
    [Serializable]
    public class CharacterSoundBundle
    {
        public CharacterSoundID soundID;
        public AudioBundle bundle;
    }

    [Serializable]
    public class CharacterModification
    {
        public bool modMaterial = false;
        public string materialProperty;
        public Texture2D texture;
    }

    /// <summary>
    /// Names a child transform to find under the character, the material to put on its renderers
    /// (null leaves them as they are), and whether that part stays active.
    /// </summary>
    [Serializable]
    public class ModificationEntry
    {
        public string name;
        public Material material;
        public bool visibility;
    }

    [CreateAssetMenu(menuName = "Database/CharacterData")]
    public class CharacterData : UnlockableScriptableObject
    {
        public CharacterID characterID;
        public string characterName;
        public string description;
        public CharacterStat stat;
        public List<CharacterPerk> perks;

        public List<ItemID> startingWeapons;
        public List<ItemID> startingItems;
        
        public List<ItemID> startingWeaponsSelection;
        public List<ItemID> startingItemsSelection;
        
        public List<ItemID> extraStartingWeapons;
        public List<ItemID> extraStartingItems;

        public List<ItemTag> preferredTags;

        public Sprite iconCharacter;
        public AssetReference characterPrefab;
        public ScriptableMask startingInventoryMask;
        public List<CharacterSoundBundle> audios;
        
        public List<CharacterModification> modifications;

        public bool useModificationData = false;
        public AssetReferenceT<CharacterModificationData> modificationData;

        public List<CharacterBehavior> behaviors;

        public CharacterArchetypeID overriddenArchetypeID;
        public CharacterID overriddenCharacterID;

        /// <summary>
        /// Only the first PowerUpWeapon perk for this stat is consulted. If the item lacks that
        /// perk's weapon tag, value is 0 and the method returns false.
        /// </summary>
        public bool TryGetPerkPowerupBonus(ItemStatID itemStatID, InstancedItem instancedItem, InventoryWeaponData weaponData, out float value)
        {
            int index = perks.FindIndex(x => x.perkType == CharacterPerk.PerkType.PowerUpWeapon && x.weaponStatID == itemStatID);
            if (index != -1)
            {
                var tagCategory = perks[index].weaponCategory;
                if (instancedItem.HasTag(tagCategory))
                {
                    value = perks[index].value;
                    return true;
                }
            }
            value = 0;
            return false;
        }

        /// <summary>
        /// Forbid perks are checked in order. A plain perk rejects any item that has its forbidden
        /// tag. An except perk with categories decides at once for a weapon: true if the weapon has
        /// any listed tag, false otherwise. Non-weapon items and except perks with an empty list
        /// fall through to the next perk, and if no perk rejects the item the result is true.
        /// </summary>
        public bool CanUseItem(InventoryItemData item)
        {
            var forbidPerks = perks.FindAll(p => p.perkType == CharacterPerk.PerkType.ForbidWeapon);
            foreach (var perk in forbidPerks)
            {
                if(!perk.exceptCategories && item.HasTag(perk.forbidWeaponCategory))
                    return false;

                if (perk.exceptCategories && perk.categories.Count() > 0)
                {
                    if (item is InventoryWeaponData weaponData)
                    {
                        foreach (var tag in perk.categories)
                        {
                            if(weaponData.HasTag(tag))
                                return true;
                        }

                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Each is true when any perk of that type exists, and the list is scanned on every read.
        /// </summary>
        public bool ForbidRegenHealth => perks.Any(x => x.perkType == CharacterPerk.PerkType.ForbidNormalHealing);
        public bool ForbidLifeSteal => perks.Any(x => x.perkType == CharacterPerk.PerkType.ForbidLifeSteal);
        public bool HasOverhealBehavior => perks.Any(x => x.perkType == CharacterPerk.PerkType.OverhealBehavior);

        /// <summary>
        /// Returns the first perk of the type; when none matches, charPerk stays null and the
        /// method returns false.
        /// </summary>
        public bool HasPerk(CharacterPerk.PerkType perkType, out CharacterPerk charPerk)
        {
            charPerk = null;
            var index = perks.FindIndex(x => x.perkType == perkType);
            if (index != -1)
            {
                charPerk = perks[index];
                return true;
            }
            return false;
        }
    }
}
