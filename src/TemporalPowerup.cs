/*
 * Pairs a Powerup with an int duration, serializable as a field.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public struct TemporalPowerup
    {
        public Powerup powerup;
        public int duration; // wave counts
    }
}
