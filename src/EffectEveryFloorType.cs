/*
 * Lists per-floor effects: None at 0 and MarkedEnemy at 1.
 */
namespace NORDEVEX
{
    public enum EffectEveryFloorType
    {
        None = 0,
        MarkedEnemy = 1
    }
}
