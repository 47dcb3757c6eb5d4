namespace NORDEVEX
{
    /// <summary>
    /// Chance shows 0.25 as 25%. Time and Range add a unit suffix; Range shows one decimal.
    /// </summary>
    public enum StatDisplayMode : int
    {
        Float = 0,
        /// <summary>
        /// float x 100 with suffix %
        /// </summary>
        Chance = 1,     
        /// <summary>
        /// float with suffix second
        /// </summary>
        Time = 2,       
        /// <summary>
        /// float xx.x with suffix m
        /// </summary>
        Range = 3,      
        /// <summary>
        /// No formula is given here for Percentage, so it is separate from Chance.
        /// </summary>
        Percentage = 4,
        None = 5
    }
}
