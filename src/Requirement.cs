/*
 * Two ints, material1 and material2, plus a ConditionUnlockItem, serializable as a field.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public struct Requirement
    {
        public int material1;
        public int material2;
        public ConditionUnlockItem conditionUnlockItem;
    }
}
