/*
 * Int-backed spawn modes. Default is 0, so an unset field uses Default.
 */
namespace NORDEVEX
{
    public enum ProjectileAbilitySpawnMode : int
    {
        Default = 0,
        Arc = 1,
        Melee = 2,
        LaserBeam = 3
    }
}
