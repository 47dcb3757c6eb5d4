using System.Collections.Generic;
using System.Linq;

namespace NORDEVEX
{
    /// <summary>
    /// One item instance in play. Compared by reference, so each instance is its own dictionary key.
    /// </summary>
    public class InstancedItem
    {
        public InventoryItemData ItemData { get; }

        public IncreaseSetBonusData IncreaseSetBonusData { get; set; }

        public InstancedItem(InventoryItemData itemData)
        {
            ItemData = itemData;
        }

        /// <summary>
        /// The tags that the item's native resolvers resolve; a resolver that answers null adds none.
        /// </summary>
        public IEnumerable<ItemTag> DynamicTags
        {
            get
            {
                if (ItemData.nativeResolvers == null)
                    return Enumerable.Empty<ItemTag>();
                return ItemData.nativeResolvers.Where(r => r != null).Select(r => r.ResolveDynamicTag()).Where(t => t != null);
            }
        }

        public bool HasTag(ItemTag tag)
        {
            return ItemData.HasTag(tag) || DynamicTags.Contains(tag);
        }
    }
}
