/*
 * Stores the item catalogue together with its tags, rarity table and sell-price ratio. PostProcess
 * sorts the items list by ItemID, and GetItem looks items up by ID. AllItems flattens the
 * catalogue: it yields each item and, right after any weapon that has components, that weapon's
 * component entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/InventoryItemManifest")]
    public class InventoryItemManifest : ScriptableObject
    {
        public List<InventoryItemData> items;
        public List<ItemTag> metaTags;
        public ItemRarityTable itemRarityTable;
        public float sellPriceRatio = 0.33f;

        public void PostProcess()
        {
            // The sort runs before FixGRDImportSetting, so that step sees the items in ID order.
            SortByID();
            FixGRDImportSetting();
        }

        private void SortByID()
        {
            // Sorts the serialized list in place. List.Sort is not stable, so items that share an
            // ItemID may change order relative to each other.
            this.items.Sort((info1, info2) => info1.ItemID.CompareTo(info2.ItemID));
        }

        public InventoryItemData GetItem(ItemID id)
        {
            // This is a linear search that returns the first item with that ID, or null when none
            // matches.
            return items.Find(x => x.ItemID == id);
        }

        public IEnumerable<InventoryItemData> AllItems()
        {
            foreach (var item in items)
            {
                yield return item;

                // Only one level is expanded: the components themselves are yielded but not
                // searched for further components.
                if (item is InventoryWeaponData weaponData)
                {
                    if(weaponData.hasComponent)
                    {
                        if(weaponData.componentData.components.Count > 0)
                        {
                            foreach (var component in weaponData.componentData.components)
                            {
                                yield return component;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the first tag whose asset name contains "METATAG_Weapon" and does nothing if there
        /// is none. The Contains check prevents adding the tag twice when this runs repeatedly.
        /// </summary>
        private void UpdateMetaTags()
        {
            // Set all weapon item to the Meta Tag "Weapon"
            ItemTag weaponTag = metaTags.Find(x => x.name.Contains("METATAG_Weapon"));
            if (weaponTag)
            {
                foreach (var item in items)
                {
                    if (item is InventoryWeaponData && !item.metaTags.Contains(weaponTag))
                    {
                        item.metaTags.Add(weaponTag);
                    }
                }
            }
        }

        private void FixGRDImportSetting()
        {
        }
    }
}
