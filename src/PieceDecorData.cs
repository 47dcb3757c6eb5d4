/*
 * Serializable data for decor placement. PieceDecorPrefabData is one rule: its decor option, type
 * and position, the place positions allowed outside and inside a room, a generate type, a height
 * range condition, a Vector2Int number, candidate prefabs with chances, and two blocks of
 * type-specific data. PieceDecorPrefabDataSet groups such rules under an int setID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct PieceDecorIntervalWithConditionTypeData
    {
        /// <summary>
        /// A list of height indices. Like every List field in these structs, it is null in a
        /// default value until it is assigned.
        /// </summary>
        public List<int> heightIndexNumbers;
        public Vector2Int startIndexPosition;
        public Vector2Int step;
        public Vector2Int size;
    }

    [Serializable]
    public struct PieceDecorPermanentTypeData
    {
        public int heightIndexPosition;
        public Vector2Int offsetWidthLenghtIndex;
    }

    [Serializable]
    public struct PieceDecorPrefabData
    {
        public string name;
        public DecorPlaceOption decorPlaceOption;
        public DecorPlaceOptionType decorPlaceOptionType;
        public DecorPlacePosition decorPlacePosition;
        public bool generateLastIndexPosition;
        public List<PlacePosition> placePositions;
        public List<PlacePosition> placePositionsInsideRoom;
        public DecorGenerateType decorGenerateType;
        public Vector2Int heightRangeCondition;
        /// <summary>
        /// Every entry stores both type-specific blocks, whatever decorGenerateType holds.
        /// </summary>
        public PieceDecorPermanentTypeData pieceDecorPermanentTypeData;
        public PieceDecorIntervalWithConditionTypeData pieceDecorIntervalWithConditionTypeData;
        public Vector2Int number;
        public List<DecorPrefabChance> prefabs;
        public PieceDecorData pieceDecorData;
    }

    [Serializable]
    public struct PieceDecorPrefabDataSet
    {
        public int setID;
        public List<PieceDecorPrefabData> piecesDecorPrefabData;
    }
}
