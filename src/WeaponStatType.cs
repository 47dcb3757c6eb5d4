/*
 * Weapon stat IDs 0–11 with no gaps. The numbering differs from ItemStatID: Bounces is 7 in both,
 * but Pierce is 9 here and 10 there.
 */
namespace NORDEVEX
{
    public enum WeaponStatType
    {
        None = 0,
        Damage = 1,
        AttackSpeed = 2,
        Range = 3,
        CritChance = 4,
        CritModifier = 5,
        LifeSteal = 6,
        Bounces = 7,
        Projectiles = 8,
        Pierce = 9,
        BlockDamage = 10,
        DPS = 11,
    }
}
