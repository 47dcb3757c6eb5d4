/*
 * Int IDs for power-up stats. Members 1–27 follow the same order as the Stat_ block of
 * CollectorEventType, whose values are these plus 1024; for example, Armor 9 matches Stat_Armor
 * 1033. Members 28–48 have no Stat_ counterpart.
 */
namespace NORDEVEX
{
    public enum PowerUpStatID : int
    {
        None = 0,
        Damage = 1,
        MeleePower = 2,
        ProjectilePower = 3,
        MagicPower = 4,
        AttackSpeed = 5,
        MoveSpeed = 6,
        Vitality = 7,
        Recovery = 8,
        Armor = 9,
        Luck = 10,
        CritChance = 11,
        DodgeChance = 12,
        Range = 13,
        Knockback = 14,
        ResourceGain = 15,
        ExperienceGain = 16,
        HealthGainPerFloor = 17,
        Dash = 18,
        LifeSteal = 19, //lifesteal
        ItemPrice = 20,
        Pierce = 21,
        EnemySpeed = 22,
        EnemyAmount = 23,
        VitalityGainPerFloor = 24,
        AreaOfEffect = 25,
        EliteCount = 26,
        AttackNullifyCount = 27,
        /// <summary>
        /// GoldStart at 28 is the first entry with no matching CollectorEventType Stat_ member.
        /// </summary>
        GoldStart = 28,
        AdditionBarrelsCount = 29,
        Revival = 30,
        HealthPercentage = 31,
        FreeRoll = 32,
        PickupRange = 33,
        DashCooldown = 34,
        MaxHealthBouns = 35,
        weaponTierStartingBonus = 36,
        ConsumableItemsPrice = 37,
        ChanceGivingGoldOnHit = 38,
        Bigger = 39,
        PierceDamage = 40,
        MaxDodgeBonus = 41,
        CritModifier = 42,
        CurseStatusData = 43,
        DamagePercentage = 44,
        LambStatusData = 45,
        EnergyShield = 46,
        DamageOverTimeBonus = 47,
        /// <summary>
        /// DamagedPercentDynamic at 48 is the highest value, and the run 0–48 has no gaps.
        /// </summary>
        DamagedPercentDynamic = 48,
    }
}
