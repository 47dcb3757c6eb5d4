/*
 * Byte values: Normal 0, Heavy 1, Extreme 2, with NoShake set apart at 9.
 */
namespace NORDEVEX
{
    public enum ShakeType : byte
    {
        Normal,
        Heavy,
        Extreme,
        NoShake = 9
    }
}
