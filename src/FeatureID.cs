/*
 * Lists features; ExtraTemporarySlot is the only member, at 0, so it is also the default.
 */
namespace NORDEVEX
{
    public enum FeatureID
    {
        ExtraTemporarySlot = 0
    }
}
