/*
 * Serializable snapshots of a run: inventory grid size, unlocked cells and placed items, character
 * level, currencies and points, plus floor and difficulty as plain ints. GameProgress wraps the
 * snapshot in a ScriptableObject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public class SerializableInventoryData
    {
        public int gridWidth;
        public int gridHeight;

        /// <summary>
        /// Grid coordinates of the unlocked cells, stored apart from the width and height.
        /// </summary>
        public List<Vector2Int> unlockedCells;
        public List<SerializableGridPlacedItem> items;
    }

    [Serializable]
    public class SerializableCharacterData
    {
        public CharacterID characterID;
        public int level;
        public double experience;
        public int gold;
        public int metaCurrency;
        public List<int> inventoryPoints;
    }

    [Serializable]
    public class SerializableGameProgress
    {
        public SerializableInventoryData inventoryData;
        public SerializableCharacterData characterData;
        public int floor;
        /// <summary>
        /// Kept as an int, not as DifficultyID.
        /// </summary>
        public int difficulty;
    }

    public class GameProgress : ScriptableObject
    {
        public SerializableGameProgress gameProgress;

        /// <summary>
        /// Sets every stored item to the same tier.
        /// </summary>
        private void MakeTier(ItemRarity tier)
        {
            for (int i = 0; i < gameProgress.inventoryData.items.Count; i++)
            {
                // Each item is read out, changed and written back by index. This is required if
                // SerializableGridPlacedItem is a struct, because changing a copy would not touch
                // the list.
                SerializableGridPlacedItem temp = gameProgress.inventoryData.items[i];
                temp.tier = tier;
                gameProgress.inventoryData.items[i] = temp;
            }
        }
    }
}
