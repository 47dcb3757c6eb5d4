/*
 * Int-backed light effect kinds. None is 0 and the default for unset fields.
 */
namespace NORDEVEX
{
    public enum LightEffectID : int
    {
        None = 0,
        Blink_1 = 1,
        Pulsating_1 = 2
    }
}
