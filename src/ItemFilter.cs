/*
 * Decides whether an item may be offered, checking in a fixed order. A disabled filter or a
 * whitelisted item passes at once. Next, non-weapons are rejected unless accessories are allowed,
 * then any matching reject rule rejects the item, and finally tag filtering requires at least one
 * of the listed tags. Reject rules match by exact asset, by a regex on the asset name, or by a
 * meta tag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/ItemFilter")]
    public class ItemFilter : ScriptableObject
    {
        public bool isFilterEnabled;
        public bool allowAccessory;

        public bool filterWeaponTags;
        public List<ItemTag> weaponTags;

        [System.Serializable]
        public class RejectRule
        {
            public string pattern;
            public ItemTag metaTag;
            public InventoryItemData item;

            public bool IsMatch(InventoryItemData itemData)
            {
                // Compares the asset reference itself. A rule with no item set skips this test.
                if (item != null && itemData == item) return true;

                // Regex.Match is unanchored, so the pattern "Sword" matches a name like
                // "IronSword_01". An invalid pattern throws ArgumentException.
                if(!string.IsNullOrEmpty(pattern)) if (Regex.Match(itemData.name, pattern).Success) return true;

                if (metaTag != null && itemData.metaTags.Contains(metaTag)) return true;

                return false;
            }
        }
        public List<RejectRule> rejectRules;

        public List<InventoryItemData> whiteList;

        public bool IsValid(InventoryItemData itemData)
        {
            if (!isFilterEnabled) return true;

            // The whitelist is checked before every other rule, so a listed item passes even when
            // it is an accessory or matches a reject rule.
            if (whiteList.Contains(itemData)) return true;

            if (!allowAccessory)
            {
                if (IsAccessory(itemData)) return false;
            }

            if (rejectRules != null)
            {
                foreach (var rule in rejectRules)
                {
                    if (rule.IsMatch(itemData)) return false;
                }
            }

            // Apply weapon filter
            if (filterWeaponTags)
            {
                // An empty weaponTags list turns tag filtering off even while filterWeaponTags is
                // set. When tags are listed, the check applies to every item that reaches this
                // point, accessories included.
                if(weaponTags.Count > 0) if (!weaponTags.Any(itemData.HasTag)) return false;
            }


            return true;
        }

        /// <summary>
        /// Anything that is not weapon data counts as an accessory; shields stored as
        /// weapon data are not accessories.
        /// </summary>
        bool IsAccessory(InventoryItemData itemData)
        {
            return itemData is not InventoryWeaponData;
        }

        public void SortWhiteList()
        {
            // Sorting in place does not change the Contains check in IsValid. It only orders the
            // list by ItemID.
            whiteList.Sort((i1, i2) => i1.ItemID.CompareTo(i2.ItemID));
        }
    }
}
