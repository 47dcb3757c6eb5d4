/*
 * Lists prop identifiers in numeric blocks. Crystals start at 1, meta currencies sit at 90 and
 * coin tiers start at 100. Items start at 200, props at 500 and 700, on-hit and on-die spawns at
 * 1000, and weapon attack entries at 2000.
 */
namespace NORDEVEX
{
    public enum EntityPropID
    {
        None = 0,

        //Crystal
        CrystalRed = 1,
        CrystalGreen = 2,
        CrystalBlue = 3,

        MetaCurrency1 = 90,
        MetaCurrency2 = 91,

        //EXPGem
        CoinTier1 = 100,
        /// <summary>
        /// Coin tiers run without gaps, with CoinTierN equal to 99 plus N, so CoinTier8 is 107.
        /// </summary>
        CoinTier2 = 101,
        CoinTier3 = 102,
        CoinTier4 = 103,
        CoinTier5 = 104,
        CoinTier6 = 105,
        CoinTier7 = 106,
        CoinTier8 = 107,
        /// <summary>
        /// Item entries run without gaps from 200 to PoisonCloud at 206.
        /// </summary>
        ItemHealth = 200,
        ItemInvulnerable = 201,
        ItemBomb = 202,
        ItemBombExplo = 203,
        ItemExpandInventory = 204,
        ItemIncreaseMeleePower = 205,

        PoisonCloud = 206,

        //Prop
        Chest_1 = 500,
        /// <summary>
        /// Vase_1 is 701, which leaves 700 unused, and the wood boxes continue the same run up to
        /// 708.
        /// </summary>
        Vase_1 = 701,
        Vase_2 = 702,
        Vase_3 = 703,
        Vase_4 = 704,
        Vase_5 = 705,
        WoodBox_1 = 706,
        WoodBox_2 = 707,
        WoodBox_3 = 708,

        //=========SpawnEntityBreak
        //sth for SpiderKing
        SpiderKing_Projectile_OnHit = 1000,

        //sth for SKeleton Mage
        Skeleton_Projectile_OnHit = 1001,

        CyclopBat_Projectile_OnHit = 1002,

        ImpDemon_HomingProjectile_OnHit = 1003,

        Nightmare_2_Tornado_OnDie = 1004,

        /// <summary>
        /// This entry is 1010 though it is listed between 1004 and 1005, so declaration order in
        /// this block does not follow value order.
        /// </summary>
        BossLevel10_DeathMage_Projectile_OnHit = 1010,

        ImpDemon_AOEProjectile_OnHit = 1005,

        Haunt_HomingProjectile_OnHit = 1006,

        CyclopBatWizard2_OnHit = 1007,

        SkeletonMage_AOEProjectile_OnHit = 1008,

        UndeadWitch_AOEProjectile_OnHit = 1009,

        //============Weapon Attack
        WP_Cleaver_GroundCrack = 2000,
 
        /// <summary>
        /// Weapon attack values run without gaps from 2000 to 2002.
        /// </summary>
        WP_Cleaver_GroundCrack01 = 2001,

        WP_Cleaver_GroundCrack02 = 2002

    }
}
