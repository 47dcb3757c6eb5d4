/*
 * Lists unlock conditions; None is 0, and the three conditions take 1 to 3.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public enum ConditionUnlock
    {
        None = 0,
        CountNumberItemUnlocked = 1,
        CountNumberItemUnlockedByTag = 2,
        FinishQuest = 3
    }
}
