/*
 * Enumerates ability spawn identifiers as explicit integers in separate blocks. Early entries run
 * from 1 to 23, further groups sit in the 30s through 160s, and a boss range starts at 1000.
 * Because the existing summary asks that values stay fixed, the notes below mark which numbers in
 * each region are still unused.
 */
namespace NORDEVEX
{
    /// <summary>
    /// These numbers are stored in assets, so keep each existing value and add new ones in an
    /// unused gap.
    /// </summary>
    public enum AbilitySpawnID
    {
        /// <summary>
        /// None is 0, so a default-initialized field of this type reads as None.
        /// </summary>
        None = 00,
        MeleeAttack_Hemisphere_1 = 01, //Minotaur: 1
        MeleeAttack_Hemisphere_2 = 02, //Minotaur: 2
        SpiderKing_Projectile = 03, //SpiderKing_Projectile
        SpiderKing_SpiderUnit = 04, //SpiderKing_UnitSpider 
        Spider_Bite = 05,
        SkeletonMage_Projectile = 06, //Skeleton_Projectile
        Phantom_GhostSoulUnit = 07,
        /// <summary>
        /// Written as 8 rather than 08, but C# reads leading zeros as plain decimal, so the value
        /// is the same.
        /// </summary>
        Phantom_ComboMeleeAttack = 8,
        GhostSoul_PhantomReborn = 09,
        Bomb_Explo = 10, //Explosion 
        Werewolf_AOE_GroundSlam = 11, //Minotaur: 3 && Werewolf: 1 - level 10 boss
        Minotaur_Melee_Overhead_Slash = 12,
        GiantZombie_AOE_GroundSlam = 13, // Level 10 boss Minotaur: 3 && Werewolf: 1 
        ImpDemon_Projectile = 14, //ImpDemon_Projectile_1
        ImpDemon_2_Projectile_AOE = 15,//ImpDemon_Projectile_2
        DC_Reaper_Projectile = 16,//DC_Reaper_Projectile_1
        Imp_Charge_Attack_Smoke = 17,
        Slime_Big_Summon_Unit = 18, //Slime_Big_SlimeMed
        Slime_Med_Summon_Unit = 19,// Slime_Med_SlimeSmall
        Projectile_CyclopBat = 20,
        Projectile_CyclopBatWizard = 21,//CyclopBatWizard2_Projectile_1
        Projectile_CyclopWizard = 22,//CyclopBatWizard1_Projectile
        /// <summary>
        /// Values 24 to 29 are unused, so a new entry in this run can take 24 without touching the
        /// block at 30.
        /// </summary>
        EyeballCreep_1_Sniper_Projectile = 23,

        MeleeAttack_Nightmare = 30,
        SpinAttack_Nightmare = 31,

        MeleeAttack_Flame = 40,
        MeleeAttack_Ghoul = 41,
        MeleeAttack_FatImpt_1 = 42,
        MeleeAttack_Goblin_1 = 43,
        MeleeAttack_Troll_1 = 44,

        SkeletonNecromancer_DarkFireball_Projectile = 45,
        SkeletonNecromancer_SkeletonSmall_Summon = 46,
        /// <summary>
        /// 48 and 49 are unused between this block and the worm entries at 50.
        /// </summary>
        SkeletonNecromancer_UndeadReaper_Summon = 47,

        EarthWorm_SpawnWorm = 50,
        Worm_AttackMelee = 51,

        SoulMage_EnergyWave_Projectile = 52,
        UndeadWitch_Projectile_AOE = 53,
        /// <summary>
        /// 55 to 59 are unused before the block at 60.
        /// </summary>
        SkeletonGiant_Melee_Slash = 54,

        SoulEater_Melee_SwordSlash = 60,
        UndeadReaper_Melee_ComboAtk = 61,
        Gazer_1_360Multishot = 62,
        /// <summary>
        /// 64 to 66 are unused before the entry at 67.
        /// </summary>
        Gazer_1_360Multishot_Homing = 63,

        DC_Reaper_ComboMeleeAttack = 67,

        Succubus_1_BloodFlame = 70,
        Succubus_1_DashTrail = 71,

        Succubus_2_ChargeTrail = 72,
        Succubus_2_DashForwardTrail = 73,
        /// <summary>
        /// 75 to 89 are unused before the on-die entries at 90.
        /// </summary>
        Succubus_2_DashRandomTrail = 74,

        Bomb_Explo_OnDie = 90,
        WeirdBird_Explo_OnDie = 91,
        WeirdBird_Charge_Trail = 92,
        /// <summary>
        /// 93 to 99 are unused, so the trail entries start at 100 and stop at 103.
        /// </summary>
        WormCreep_SmokeTrail = 100,
        WormRot_SmokeTrail = 101,
        Creeper_SpinTrail = 102,
        FireGolem_SpinTrail = 103,

        /// <summary>
        /// 104 to 159 are unused before this entry.
        /// </summary>
        Haunt_2_Teleport_MeleeAttack_MeleeSlap = 160,

        RatAssassin_Teleport_MeleeAttack_Thrust = 161,

        /// <summary>
        /// The boss entries start a separate range at 1000, leaving 162 to 999 unused.
        /// </summary>
        BOSSLEVEL_10_DeathMage_Projectile = 1000,
        BOSSLEVEL_10_DeathMage_LeftSlash = 1001,
        BOSSLEVEL_10_DeathMage_RightSlash = 1002,
        BOSSLEVEL_10_DeathMage_ProjectileHoming = 1003,
    }
}
