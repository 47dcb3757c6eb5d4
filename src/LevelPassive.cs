/*
 * Each member's int value equals its level number, from Level0 = 0 to Level5 = 5.
 */
namespace NORDEVEX
{
    public enum LevelPassive : int
    {
        Level0 = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5
    }
}
