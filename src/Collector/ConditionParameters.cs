/*
 * Declares a serializable value type that holds a numeric target, flags for how a value is
 * collected, requirement flags and the filter values used with them. It also declares the
 * operators a condition can use to compare values.
 */
using System;
using UnityEngine;

namespace NORDEVEX.Collector
{
    [Serializable]
    public struct ConditionParameters
    {
        public int targetValue;
        public bool collectMaxValue;
        public bool collectValueSatisfyComparision;

        /// <summary>
        /// These require flags are plain booleans. The struct enforces nothing itself, so the
        /// filter fields below are stored whether or not their flag is set.
        /// </summary>
        public bool requireCompleteInSingleRun;
        public bool requireCompleteInSingleFloor;
        public bool requireCharacter;
        public bool requireWeaponTag;
        public bool requireItemId;
        public bool requireRarity;

        public CharacterID characterID;
        public ConditionValueCompareOperator valueComparator;
        public ItemTag itemTag;
        public ItemID itemID;
        public ItemRarity itemRarity;
    }

    /// <summary>
    /// Members take implicit values 0 to 4 in declaration order, so reordering them changes how
    /// already-serialized data maps to operators.
    /// </summary>
    public enum ConditionValueCompareOperator
    {
        GreaterEqual,
        Greater,
        LessEqual,
        Less,
        Equal
    }
}
