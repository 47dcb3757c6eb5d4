/*
 * Bundles a CollectorEventType with an int value and character, difficulty and item fields in one
 * plain value struct.
 */
using UnityEngine;

namespace NORDEVEX.Collector
{
    public struct CollectorEvent
    {
        public CollectorEventType eventType;
        public int value;
        public CharacterID characterID;
        public int difficultyID;
        public ItemTag itemTag;
        public ItemID itemID;
        public ItemRarity itemRarity;
    }
}
