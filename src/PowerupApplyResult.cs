namespace NORDEVEX
{
    
    /// <summary>
    /// Result of applying powerups to player stats.
    /// </summary>
    public struct PowerupApplyResult
    {
        /// <summary>
        /// Change to max health caused by the applied powerups, for the caller to adjust current
        /// health.
        /// </summary>
        public float maxHealthChange;
    }
    
}
