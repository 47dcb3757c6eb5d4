/*
 * Chooses whether a combination effect applies to the target (0) or to self (1).
 */
namespace NORDEVEX
{
    public enum CombinationEffectType
    {
        EffectTarget = 0,
        EffectSelf = 1,
    }
}
