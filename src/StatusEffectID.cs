using UnityEngine;

namespace NORDEVEX
{
    /// <summary>
    /// Short-backed to keep status data small; zero means no status.
    /// </summary>
    public enum StatusEffectID : short
    {
        None = 0,
        /// <summary>
        /// Slow value, slow Compute Shader value also
        /// </summary>
        Cold = 1,
        
        /// <summary>
        /// Apply more tan 2x damage when Get Hit
        /// </summary>
        Shock = 2,
        
        /// <summary>
        /// Values up to 12 are explicit, so later entries must not reuse a number.
        /// </summary>
        Burn = 3,
        
        Bleed = 4,
        
        Marked = 5,
        
        /// <summary>
        /// Use for delayed created Ice Bomb
        /// </summary>
        DelayedIceBomb = 6,    // Delayed Create Ice Bomb
        
        Curse = 7,
        Lamb = 8,
        PoisonCloud = 9,
        
        /// <summary>
        /// HaveStatus sits among real effects but is a marker value, not an effect.
        /// </summary>
        HaveStatus = 10,
        
        Slow = 11,
        
        DeathKnell = 12
    }
}
