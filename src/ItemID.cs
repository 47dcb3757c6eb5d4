/*
 * Gives every item kind a fixed int, grouped into value ranges by category. Weapons sit below 1000
 * and equipment slots start at 10000, with one block of 100 per slot: armor 10000, helmets 10100,
 * gloves 10200, boots 10300, belts 10400. Books, accessories, essentials, consumables and relics
 * sit from 20000, potions from 40000, unique weapons at 50000 and gamble entries at 60000. Inside
 * the weapon range, each family has its own band of tens or hundreds, with unused numbers between
 * bands. Every value is explicit, so reordering members in source does not change the stored
 * numbers.
 */
namespace NORDEVEX
{
    public enum ItemID
    {
        /// <summary>
        /// None is 0, so any unset ItemID field reads as None.
        /// </summary>
        None = 0,
        
        //Weapon
        Sword1 = 1,
        Sword2 = 2,
        Sword3 = 3,

        /// <summary>
        /// Each weapon family starts its own band: great swords take 20–23, and Cleaver1 follows
        /// directly at 24.
        /// </summary>
        GreatSword1 = 20,
        GreatSword2 = 21,
        GreatSword3 = 22,
        GreatSword4 = 23,

        Cleaver1 = 24,
        
        /// <summary>
        /// The _L and _R members follow their base value by one and two: DualSword1 is 30,
        /// DualSword1_L 31, DualSword1_R 32. Sickle1 repeats the pattern at 35–37.
        /// </summary>
        DualSword1 = 30,
        DualSword1_L = 31,
        DualSword1_R = 32,
        
        Sickle1 = 35,
        Sickle1_L = 36,
        Sickle1_R = 37,
        
        Rapier1 = 40,
        Rapier2 = 41,
        
        Dagger1 = 50,
        Dagger2 = 51,
        Dagger3 = 52,
        Dagger4 = 53,
        
        Fist1 = 60,
        Fist2 = 61,
        Fist3 = 62,
        Fist4 = 63,
        Fist5 = 64,
        
        /// <summary>
        /// Spear values skip 103 and 104, so Spear5 is 105 and Lance1 is 106.
        /// </summary>
        Spear1 = 100,
        Spear2 = 101,
        Spear3 = 102,
        Spear5 = 105,

        Lance1 = 106,
        
        Halberd1 = 110,
        
        Scythe1 = 120,
        //================================================
        Wand1 = 200,
        Wand2 = 201,
        Wand3 = 202,
        Wand4 = 203,
        Wand5 = 204,
        
        /// <summary>
        /// Between the separator lines, wands take 200–204 and staves take 220–223.
        /// </summary>
        Staff1 = 220,
        Staff2 = 221,
        Staff3 = 222,
        Staff4 = 223,
        //================================================
        Bow1 = 300,
        Bow2 = 301,
        Bow3 = 302,
        
        GreatBow1 = 320,
        GreatBow2 = 321,
        GreatBow3 = 322,
        
        /// <summary>
        /// CrossbowMinigun is 339, one below CrossBow1, so a range test of 340–349 for the CrossBow
        /// series leaves it out.
        /// </summary>
        CrossbowMinigun = 339,
        
        CrossBow1 = 340,
        CrossBow2 = 341,
        CrossBow3 = 342,
        CrossBow4 = 343,
        CrossBow5 = 344,
        CrossBow6 = 345,
        CrossBow7 = 346,
        CrossBow8 = 347,
        CrossBow9 = 348,
        CrossBow10 = 349,
        
        Cannon = 350,
        
        Throw1 = 360,
        Throw2 = 361,
        Throw3 = 362,
        Throw4 = 363,
        Throw5 = 364,
        //================================================
        
        Hammer1 = 400,
        Hammer2 = 401,
        
        GreatHammer1 = 410,
        GreatHammer2 = 411,
        
        
        /// <summary>
        /// Axes take 450–452, great axes 470–471, maces 480–481, then Flail1 at 490 and Scimitar1
        /// at 500.
        /// </summary>
        Axe1 = 450,
        Axe2 = 451,
        Axe3 = 452,
        
        GreatAxe1 = 470,
        GreatAxe2 = 471,
        
        Mace1 = 480,
        Mace2 = 481,
        
        Flail1 = 490,
        
        Scimitar1 = 500,
        
        /// <summary>
        /// AOE_Ring1 at 600 is the highest weapon-section value before the equipment blocks begin
        /// at 10000.
        /// </summary>
        AOE_Ring1 = 600,
        
        // Armor
        Armor_1 = 10000,
        
        // Helmet
        Helmet_1 = 10100,
        Helmet_2 = 10101,

        // Glove
        Glove_1 = 10200,
        Glove_2 = 10201,
        Glove_3 = 10202,

        // Boot
        Boot_1 = 10300,
        Boot_2 = 10301,
        Boot_3 = 10302,
        
        // Belt
        Belt_1 = 10400,
        Belt_2 = 10401,
        
        // Book
        Book1_Might = 20000,
        Book2_Magic = 20001,
        Book3_Craftiness = 20002,
        Book4_Bounces = 20003,
        
        // Accessory
        Wings1 = 20100,
        
        /// <summary>
        /// Amulets take 20200–20204. The essential families below are spaced 10 to 100 apart, for
        /// example Hat 20500, Hood 20510, Bracer 20520.
        /// </summary>
        Amulet_1 = 20200,
        Amulet_2 = 20201,
        Amulet_3 = 20202,
        Amulet_4 = 20203,
        Amulet_5 = 20204,
        
        //Essential
        Shield1 = 20400,
        Shield2 = 20401,
        
        Hat_1 = 20500,
        Hat_2 = 20501,
        
        Hood_1 = 20510,
        
        Bracer_1 = 20520,
        Bracer_2 = 20521,
        
        Egg_1 = 20600,
        Egg_2 = 20601,
        
        Ring_1 = 20700,
        Ring_2 = 20701,
        
        Crown_1 = 20750,
        Crown_2 = 20751,
        
        Flag_1 = 20760,
        Piece_Knight = 20770,

        //Consumable Item
        DiscountCard = 20800,
        Spyglass = 20801,
        DevilHorn = 20802,
        LifeStone = 20803,
        PoisonVial = 20804,
        Mask = 20805,
        Talon = 20806,
        ArrowHead = 20807,
        Skull = 20808,
        Chalice = 20809,
        Dice = 20810,
        Scroll = 20811,
        CrystalBall = 20812,
        CrateCaller = 20813,
        ArcaneAnvil = 20814,
        HandMirror = 20815,
        ElixirLastBreath = 20816,
        SkullRaven = 20817,
        Monocle = 20818,
        Pipe = 20819,
        Whetstone = 20820,
        Wineflask = 20821,
        Quill = 20822,
        Lantern = 20823,
        Mushroom = 20824,
        MasterworkSpearhead = 20825,
        MasterworkArrow = 20826,
        Grimoire = 20827,
        Bell = 20828,
        CurseDoll = 20829,
        Bloodstone = 20830,
        Waterskin = 20831,
        HerbPack = 20832,
        CrystalFlower = 20833,
        Wardrum = 20834,
        RedGem = 20835,
        Syringe = 20836,
        Pinwheel = 20837,
        /// <summary>
        /// Values jump from Pinwheel at 20837 to BlackWing at 20878. The numbers in between have no
        /// member, and the run then continues without gaps to Shackles at 20901.
        /// </summary>
        BlackWing = 20878,
        SmokePellets = 20879,
        CoinBurnt = 20880,
        MidasSight = 20881,
        GrapplingHook = 20882,
        EyeInBottle = 20883,
        HandleWrap = 20884,
        DiceSet = 20885,
        Abacus = 20886,
        DragonScale = 20887,
        Prism = 20888,
        SkullMystic = 20889,
        PocketWatch = 20890,
        FingerMystic = 20891,
        DragonFlyWing = 20892,
        EtherealCharm = 20893,
        TurtleShell = 20894,
        Lamp = 20895,
        Lyre = 20896,
        DeckOfCard = 20897,
        LookingGlass = 20898,
        Bowpiece = 20899,
        CubeRed = 20900,
        Shackles = 20901,

        // Relic
        SacredLeaf = 21000,
        /// <summary>
        /// Relics run from 21000 to 21008 with no gaps.
        /// </summary>
        StormEye = 21001,
        Hourglass = 21002,
        VampireHeart = 21003,
        FanExquisite = 21004,
        RavenFeather = 21005,
        Choker = 21006,
        BladeManual = 21007,
        BraveSpirit = 21008,

        // Potion
        PotionHealth = 40000,
        /// <summary>
        /// The potions sit at 40000–40002, just below the U_ members that start at 40101.
        /// </summary>
        PotionStatUpgrade = 40001,
        PotionInventoryUpgrade = 40002,
        
        //Unique Item
        U_Bandolier_1 = 40101,
        U_HitList_1 = 40102,
        U_CallingCard_1 = 40103,
        U_Banner_1 = 40104,
        U_BrokenBlade_1 = 40105,
        U_ArcaneGauntlet_1 = 40106,
        U_Antler_1 = 40107,
        U_ArrowShaft_1 = 40108,
        U_RingOfThorn_1 = 40109,
        U_YellowFeather_1 = 40110,
        U_AmuletSword_1 = 40111,
        U_MagicCompass_1 = 40112,
        U_MagicAmulet_1 = 40113,
        U_CrystalHeart_1 = 40114,
        U_EmberStone_1 = 40115,
        U_Ring_1 = 40116,
        U_Vial_1 = 40117,
        U_Book_1 = 40118,
        U_AngelWing_1 = 40119,
        U_Commandment_1 = 40120,
        U_Queen_1 = 40121,
        U_Fang_1 = 40122,
        U_Mask_1 = 40123,
        U_Shackle_1 = 40124,
        U_Crest_1 = 40125,
        U_IronCore_1 = 40126,
        U_BatAmulet_1 = 40127,
        U_HorseShoe_1 = 20128,
        U_ConquerorFlag_1 = 20129,
        U_Tentacle_1 = 20130,
        U_BookOfDemon_1 = 40131,
        U_ScorpionTail_1 = 40132,
        U_BlackBone_1 = 40133,
        U_Laurel_1 = 40134,
        U_Ledger_1 = 40135,
        U_TarnishedCrown_1 = 40136,
        
        // Weapon Unique
        WP_U_Sovereignty = 50000,
        /// <summary>
        /// Unique weapons take 50000–50003.
        /// </summary>
        WP_U_VorpalBlade = 50001,
        WP_U_KnightOpener = 50002,
        WP_U_DivinePunisher = 50003,
        
        // Gamble item
        RandomWeapon = 60000,
        /// <summary>
        /// RandomWeapon and RandomItem, at 60000 and 60001, are the highest values in the enum.
        /// </summary>
        RandomItem = 60001,
    }
}
