/*
 * Five ordered levels with implicit values, NotImportant 0 through Mandatory 4, so they can be
 * compared numerically.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public enum LightImportance
    {
        NotImportant,
        Low,
        Normal,
        High,
        Mandatory
    }
}
