/*
 * Supplies breakable entity data: a random type, plus the attract distance and BreakablePropID for
 * a given type.
 */
namespace NORDEVEX
{
    public interface IBreakableEntityProvider
    {
        BreakableEntityType GetRandomType();
        float GetAttractDistance(BreakableEntityType breakableEntityType);
        BreakablePropID GetBreakableEntityTypeData(BreakableEntityType breakableEntityType);
    }
}
