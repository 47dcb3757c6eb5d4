/*
 * Pairs a BonusPowerUpRuntimeType with its float value, serializable as a field.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public struct PowerUpRuntimeData
    {
        public BonusPowerUpRuntimeType bonusPowerUpRuntimeType;
        public float value;
    }
}
