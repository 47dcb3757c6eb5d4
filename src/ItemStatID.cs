/*
 * Gives item stats fixed int values. 1–12 form the first set and 13–30 the set under the New
 * comment. None is the 0 default.
 */
namespace NORDEVEX
{
    public enum ItemStatID
    {
        None = 0,
        
        Damage = 1,
        AttackSpeed = 2,
        Range = 3,
        Knockback = 4,
        CritChange = 5,
        CritModifier = 6,
        Bounces = 7,
        Projectiles = 8,
        LifeSteal = 9,
        Pierce = 10,
        ProcChance = 11,
        BounceChance = 12,

        // New
        AttackSpeedBonus = 13,
        ProcDuration = 14,
        AreaOfEffect = 15,
        ProcAmount = 16,
        SecondaryDamage = 17,
        SecondaryDamageModifier = 18,
        ProjectilesChance = 19,
        ProjectilesChanceOnHit = 20,
        ChanceGivingGoldOnHit = 21,
        DamageBonus = 22,
        LifeLeechBonusGold = 23,
        PierceDamage = 24,
        DropMoreGoldWhenKill = 25,
        CurseStatusChance = 26,
        ExtraLifeStealEnemiesDead = 27,
        DamageReduced = 28,
        LambStatusChance = 29,
        /// <summary>
        /// ChanceCreatePoisonCloud at 30 is the highest value. The run 0–30 has no gaps, so the
        /// next free number is 31.
        /// </summary>
        ChanceCreatePoisonCloud = 30
        
    }
}
