/*
 * Declares only None = 0.
 */
namespace NORDEVEX
{
    public enum WeaponID
    {
        None = 0,
    }
}
