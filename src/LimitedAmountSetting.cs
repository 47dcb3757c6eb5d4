/*
 * A serializable pair: the hasLimitedAmount flag and the int maxAmount beside it.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public struct LimitedAmountSetting
    {
        public bool hasLimitedAmount;
        public int maxAmount;
    }
}
