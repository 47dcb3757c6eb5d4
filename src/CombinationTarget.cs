/*
 * Names a combination target as either an item or a tag. Item is 0, so a default CombinationTarget
 * has targetType Item.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public struct CombinationTarget
    {
        public TargetType targetType;
        public InventoryItemData item;
        public ItemTag tag;

        public enum TargetType
        {
            Item = 0,
            Tag = 1,
        }
    }
}
