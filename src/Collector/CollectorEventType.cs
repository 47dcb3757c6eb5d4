/*
 * Enumerates the kinds of CollectorEvent, each with a fixed int value. The first block runs 1–58
 * with no members at 37, 40, 42, 46, 47 and 51. A second block starts at 200, and a stat block
 * starts at 1024 and counts up from there.
 */
namespace NORDEVEX.Collector
{
    public enum CollectorEventType
    {
        /// <summary>
        /// None is 0, so a default-constructed CollectorEvent has eventType None.
        /// </summary>
        None = 0,
        DefeatEnemies = 1,
        EarnGold = 2,
        DefeatElites = 3,
        ConsumeItems = 4,
        HealHealthPoint = 5,
        TakeDamage = 6,
        DealDamage = 7,
        BreakBarrel = 8,
        EquipSameWeapons = 9,
        EquipDifferentWeapons = 10,
        MeleeDamage = 11,
        RangedDamage = 12,
        MagicDamage = 13,
        ReachFloor = 14,
        InventorySize = 15,
        BurnDamage = 16,
        RunVictory = 17,
        RunVictoryWithChar = 18,
        InventoryItemCount = 19,
        LevelUp = 20,
        DefeatFirstBoss = 21,
        RunVictoryWithWeaponCount = 22,
        RunVictoryWithDifficulty = 23,
        NoDamageTakenInFloor = 24,
        LessThanTenGoldEnterFloor = 25,
        InflictStatusEffect = 26,
        GoldValue = 27,
        SpentGold = 28,
        BuyItem = 29,
        Dodged = 30,
        NoWeaponsBoughtOnFloor = 31,
        RunVictoryWithOnlyWeaponType = 32,
        MaxedSetBonuses = 33,
        RunVictoryWithWeaponsSameRarity = 34,
        DefeatEnemiesWithBlessedMace = 35,
        DefeatEnemiesWithStatusEffect = 36,
        /// <summary>
        /// Nothing takes 37. Values are fixed numbers, so adding a member does not move any
        /// existing one.
        /// </summary>
        NoMovementOnFloor = 38,
        NoLevelUpOnFloor = 39,
        Lifesteal = 41,
        NoDashOnFloor = 43,
        DefeatEnemiesWithOneRangedShot = 44,
        DefeatSuccubusElite = 45,
        EndFloorWithLessThanHalfHeath = 48,
        OverhealTimes = 49,
        BurnShockSlowOnFirstBoss = 50,
        TitaniteCount = 52,
        DefeatEnemiesWhileNotMoving = 53,
        SpecificItemCount = 54,
        WeaponWithTagCount = 55,
        WeaponWithTagAndRarityCount = 56,
        DefeatFinalBossAtDifficulty = 57,
        RunFailureByDeath = 58,

        /// <summary>
        /// This separate block starts at 200, clear of the 1–58 range.
        /// </summary>
        BlockWithShield = 200,
        TakeNoDamage = 201,
        
        /// <summary>
        /// Stat_None is 1024, and each following Stat_ member adds one, so Stat_Damage is 1025 and
        /// Stat_AttackNullifyCount is 1051. Each Stat_X equals 1024 plus PowerUpStatID.X, for
        /// example Stat_Luck 1034 = 1024 + 10. Inserting a member here shifts every later value.
        /// </summary>
        Stat_None = 1024,
        Stat_Damage,
        Stat_MeleePower,
        Stat_ProjectilePower,
        Stat_MagicPower,
        Stat_AttackSpeed,
        Stat_MoveSpeed,
        Stat_Vitality,
        Stat_Recovery,
        Stat_Armor,
        Stat_Luck,
        Stat_CritChance, // Bonus / chance
        Stat_DodgeChance,
        Stat_Range,
        Stat_Knockback,
        Stat_ResourceGain,
        Stat_ExperienceGain,
        Stat_HealthGainPerFloor,
        Stat_Dash,
        Stat_LifeSteal,
        Stat_ItemPrice,
        Stat_Pierce,
        Stat_EnemySpeed,
        Stat_EnemyAmount,
        Stat_VitalityGainPerFloor,
        Stat_AreaOfEffect,
        Stat_EliteCount,
        /// <summary>
        /// TotalCount, right after this, gets 1052. It marks the end of the enum and is not the
        /// number of members.
        /// </summary>
        Stat_AttackNullifyCount,

        // TOTAL Value
        TotalCount,
    }
}
