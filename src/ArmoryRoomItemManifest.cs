/*
 * Keeps the list of items locked in the armory room, each paired with an unlock requirement, and
 * checks that list against the inventory item manifest. Private helpers fill the list from every
 * ItemID value, add single entries without duplicates, sort by ID, log IDs the inventory manifest
 * lacks, and copy one description onto every entry that shares a condition. GetConditionUnlock is
 * the public lookup: it reports whether an item has an entry and returns either its requirement or
 * an empty default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct ConditionUnlockItem
    {
        public string description;
        public ConditionUnlock conditionUnlock;
        public int number;
        public ItemTag itemTag;

        /// <summary>
        /// True for both count-based conditions, so a by-tag condition also counts as a by-number
        /// one.
        /// </summary>
        private bool CheckByNumber
        {
            get { return conditionUnlock == ConditionUnlock.CountNumberItemUnlocked || conditionUnlock == ConditionUnlock.CountNumberItemUnlockedByTag;}
        }
        
        private bool CheckByTag
        {
            get { return conditionUnlock == ConditionUnlock.CountNumberItemUnlockedByTag;}
        }

        /// <summary>
        /// None marks an item with no unlock condition.
        /// </summary>
        private bool HaveCondition => conditionUnlock != ConditionUnlock.None;
    }
    
    [Serializable]
    public struct ArmoryRoomItemData
    {
        public ItemID itemID;
        public Requirement requirement;

        /// <summary>
        /// Loads the inventory manifest from Resources on every read and returns the item's name;
        /// null comes back when the asset does not load or its GetItem yields null.
        /// </summary>
        public string ItemData
        {
            get
            {
                var ir = Resources.Load<InventoryItemManifest>("Manifests/InventoryItemManifest");
                if (ir)
                    return ir.GetItem(itemID)?.itemName;

                return null;
            }
        }
    }
    
    [CreateAssetMenu(menuName = "Database/ArmoryRoomItemManifest")]
    public class ArmoryRoomItemManifest : ScriptableObject
    {
        public InventoryItemManifest inventoryItemManifest;
        
        public List<ArmoryRoomItemData> lockItems;
        
        /// <summary>
        /// Walks every ItemID value and appends those with no entry yet, all with the same
        /// requirement. None and IDs the inventory manifest lacks are logged and skipped, and
        /// existing entries keep their requirements.
        /// </summary>
        private void AddItemNotInList(Requirement requirement)
        {
            var itemEnums = Enum.GetValues(typeof(ItemID));
            foreach (ItemID id in itemEnums)
            {
                if (id == ItemID.None || inventoryItemManifest.items.FindIndex(x => x.ItemID == id) == -1)
                {
                    Debug.LogWarning($"Item {id} not in inventory manifest");
                    continue;
                }
                if (lockItems.FindIndex(x => x.itemID == id) == -1)
                {
                    var newItem = new ArmoryRoomItemData
                    {
                        itemID = id,
                        requirement = requirement
                    };
                    lockItems.Add(newItem);
                }
            }
        }
        private void AddItemToLockList(ItemID itemID, Requirement requirement)
        {
            if (inventoryItemManifest.items.Find(item=>item.ItemID == itemID) != null)
            {
                // A count of zero means there is no entry yet; adding the same ID again is logged
                // as an error and does not create a duplicate.
                if (lockItems.FindAll(item => item.itemID == itemID).Count <= 0)
                {
                    var newItem = new ArmoryRoomItemData
                    {
                        itemID = itemID,
                        requirement = requirement
                    };
                    lockItems.Add(newItem);
                }
                else Debug.LogError($"Item {itemID} already in list");
            }
            else Debug.LogError($"Item {itemID} not in inventory item manifest");
        }

        private void SortByID()
        {
            // Enum CompareTo orders by underlying value, so the list follows ItemID numeric order,
            // not name order.
            lockItems.Sort((info1, info2) => info1.itemID.CompareTo(info2.itemID));
        }

        private void FindItemIdNotInInventoryManifest()
        {
            foreach (var itemData in lockItems)
            {
                if (inventoryItemManifest.items.FindIndex(x => x.ItemID == itemData.itemID) == -1)
                {
                    Debug.LogError($"Item {itemData.itemID} not in inventory manifest");
                }
            }
        }

        /// <summary>
        /// haveCondition is true whenever the item has an entry, even one whose condition is None;
        /// otherwise a requirement with zero materials and condition None comes back.
        /// </summary>
        public Requirement GetConditionUnlock(ItemID itemID, out bool haveCondition)
        {
            haveCondition = false;
            int index = lockItems.FindIndex(x => x.itemID == itemID);
            if (index != -1)
            {
                haveCondition = true;
                return lockItems[index].requirement;
            }
            return new Requirement
            {
                material1 = 0,
                material2 = 0,
                conditionUnlockItem = new ConditionUnlockItem()
                {
                    conditionUnlock = ConditionUnlock.None,
                    description = "",
                    itemTag = null,
                    number = 0
                }
            };
        }
        private void SetDescriptionForItemHaveRequirement(ConditionUnlock conditionUnlock, string description)
        {
            for (int i = 0; i < lockItems.Count; i++)
            {
                // The list indexer yields a copy of the struct, so the copy is edited and then
                // stored back at the same index.
                var data = lockItems[i];
                if (data.requirement.conditionUnlockItem.conditionUnlock == conditionUnlock)
                {
                    data.requirement.conditionUnlockItem.description = description;
                    lockItems[i] = data;
                }
            }
        }
    }
}
