/*
 * Byte-backed: None 0, AtDistance 1.
 */
namespace NORDEVEX
{
    public enum WanderingBehavior : byte
    {
        None,
        AtDistance,
    }
}
