/*
 * Int stat IDs from None 0 to ExpGain 21 with no gaps. These numbers differ from PowerUpStatID and
 * WeaponStatType: CritChance is 6 here, but 11 and 4 there, so convert between them by member, not
 * by number.
 */
namespace NORDEVEX
{
    public enum StatType
    {
        None = 0,
        Damage = 1,
        MagicDamage = 2,
        CollateralDamage = 3,
        HitChance = 4,
        RetaliateChance = 5,
        CritChance = 6,
        CritMultiplier = 7,
        MaxHealth = 8,
        MaxEnergy = 9,
        Armor = 10,
        EnergySteal = 11,
        LifeSteal = 12,
        HealAmount = 13,
        DodgeChance = 14,
        EnergyShield = 15,
        AttackSpeed = 16,
        HealthRegen = 17,
        EnergyRegen = 18,
        ThornDamage = 19,
        MagicBarrier = 20,
        ExpGain = 21,
    }
}
