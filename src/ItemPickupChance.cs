/*
 * A serializable wrapper around a single BreakableEntityType, so it can sit in Unity-serialized
 * fields.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public struct ItemPickupChance
    {
        public BreakableEntityType itemPickupType;
    }
}
