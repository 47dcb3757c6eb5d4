/*
 * Lists breakable entity kinds. Values 0 to 9 run without gaps, and a second group runs from 100
 * to 103.
 */
namespace NORDEVEX
{
    public enum BreakableEntityType
    {
        Health = 0,
        GoldSingle = 1,
        Gold25 = 2,
        Gold100 = 3,
        Gold10 = 4,
        HealthMega = 5,
        PilesOfGold = 6,
        Invulnerable = 7,
        Bomb = 8,
        ExpandInventory = 9,
        Dynamic = 100,
        PropInRoom = 101,
        MetaCurrency1 = 102,
        IncreaseMeleePower = 103
    }
}
