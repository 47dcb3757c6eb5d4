/*
 * An ItemID, a rarity tier, a Vector2Int grid origin and a Dir for one placed item.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct SerializableGridPlacedItem
    {
        public ItemID itemID;
        public ItemRarity tier;
        public Vector2Int origin;
        public Dir direction;
    }
}
