/*
 * Int-backed muzzle IDs. The first group uses 1–5, the Wand_ entries 10–13 and the rest 20–26,
 * leaving 6–9 and 14–19 unused.
 */
namespace NORDEVEX
{
    public enum MuzzleID : int
    {
        None = 0,
        ShadowMissile = 1,
        SoulMage_SwordWave =2,
        UndeadWitch_Fireball = 3,
        DC_Reaper_Crimsonfire = 4,
        EyeballCreep_LaserBeam_Spark = 5,
        Wand_SimpleBullet = 10,
        Wand_IceShard = 11,
        Wand_FieryBullet = 12,
        Wand_HolyCross = 13,
        Throw_Hammer = 20,
        Cannon = 21,
        StaffOfFire = 22,
        CrystalStaff = 23,
        Wand5_FlameSmoke = 24,
        Throwing4 = 25,
        Throw_Axe_1 = 26,
    }
}
