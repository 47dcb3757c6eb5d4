/*
 * TotalCount is 5, the number of sources listed before it, so it can size a per-source array.
 */
namespace NORDEVEX
{
    public enum HealthRestorationSource
    {
        Regen,
        LifeSteal,
        Pickup,
        Item,
        HealthGain,

        TotalCount
    }
}
