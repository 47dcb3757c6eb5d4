/*
 * Two enums. Modifier lists adjustable enemy, boss, elite, gold, experience, chest and weapon-lock
 * quantities, with implicit values 0–14. ModifierType tells Normal from StageModifier.
 */
namespace NORDEVEX
{
    public enum Modifier
    {
        EnemyHealth,
        EnemyDamage,
        EnemySpeed,
        EnemyAmount,
        BossHealth,
        BossDamage,
        BossSpeed,
        GoldGain,
        ExperienceGain,
        ChestSpawn,
        EliteCount,
        WeaponLockCount,
        EliteHealth,
        EliteDamage,
        EliteSpeed,
    }
    
    public enum ModifierType
    {
        Normal,
        StageModifier,
    }
}
