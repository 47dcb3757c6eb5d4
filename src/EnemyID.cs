/*
 * Lists enemy identifiers as explicit integers in sparse blocks, from None at 0 up to FINAL_BOSS
 * at 10001. Related enemies share a block, and the gaps between blocks leave room to add entries.
 */
namespace NORDEVEX
{
    public enum EnemyID
    {
        /// <summary>
        /// None is 0, so an unset EnemyID field reads as None.
        /// </summary>
        None = 00,

        Creep1 = 01,
        Creep2 = 02,
        Creep3 = 03,

        /// <summary>
        /// Values 4 to 8 are unused, so Mosquito_1 sits at 9 just below the block that starts at
        /// 10.
        /// </summary>
        Mosquito_1 = 09,


        SkeletonSmall_1 = 10,
        Ghoul_1 = 11,
        FatImp_1 = 12,

        SkeletonGiant_1 = 20,
        UndeadWitch_1 = 21,
        UndeadReaper_1 = 22,

        Minotaur_1 = 23,
        UndeadTroll_1 = 24,

        GrimReaper_1 = 30,

        Gloom_1 = 40,
        Wraith_1 = 41,
        Creeper_1 = 42,

        SpiderKing = 62,
        Spider = 63,
        TombRoach = 64,

        SkeletonMage = 70,
        SkeletonNecromancer_1 = 71,

        Phantom = 80,
        GhostSoul = 81,
        SoulMage_1 = 82,
        DC_Reaper = 83,


        Bomb_1 = 90,

        WeirdBird_1 = 91,

        FireGolem = 100,
        DeathSmall_1 = 110,

        CyclopBat_1 = 120,
        EyeballBat_1 = 121,
        EyeballCreep_1 = 122,

        Nightmare_1 = 130,
        Nightmare_2 = 131,

        Imp_1 = 140,
        /// <summary>
        /// 141 is unused between Imp_1 and Imp_Demon_1.
        /// </summary>
        Imp_Demon_1 = 142,
        Imp_Demon_2 = 143,

        Slime_Big = 144,
        Slime_Med = 145,
        Slime_Small = 146,

        CyclopBatWizard_1 = 150,
        CyclopBatWizard_2 = 151,
        DC_Reaper_2 = 160,

        Haunt_2 = 161,

        RatAssassin_1 = 162,

        Werewolf = 190,
        GiantZombie = 191,

        Flame_1 = 200,
        Goblin_1 = 201,

        WormRot_1 = 210,

        WormCreep_1 = 220,
        EarthWorm = 230,
        Worm = 235,

        SoulEater_1 = 240,

        ELITE_Succubus_1 = 241,
        ELITE_Succubus_2 = 242,
        /// <summary>
        /// 243 is unused between the two Succubus entries and the Gazer entry.
        /// </summary>
        ELITE_Gazer_1 = 244,
        
        //Debug
        ItemBomb = 900,

        //Boss
        BOSS_LEVEL_10 = 1000,
        /// <summary>
        /// FINAL_BOSS is 10001, far above BOSS_LEVEL_10 at 1000.
        /// </summary>
        FINAL_BOSS = 10001
    }
}
