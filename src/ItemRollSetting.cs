/*
 * Serializable roll settings made of two pairs, each a bool flag followed by a float value.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public struct ItemRollSetting
    {
        public bool hasRollModifier;
        public float rollChanceModifier;
        public bool hasDynamicRollModifier;
        public float chanceReductionPerPurchase;
    }
}
