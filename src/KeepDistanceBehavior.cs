/*
 * A byte-sized enum with implicit values: None 0, MoveAlways 1, Lazy 2.
 */
namespace NORDEVEX
{
    public enum KeepDistanceBehavior : byte
    {
        None,
        MoveAlways,
        Lazy,
    }
}
