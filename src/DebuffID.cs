/*
 * Lists debuffs with values 0 to 5, and places BlockMovement apart at 100.
 */
namespace NORDEVEX
{
    public enum DebuffID
    {
        None = 0,
        Root = 01,
        SpiderWeb = 02,
        SwampDebuff = 03,
        SlimeBossDebuff = 04,
        PullDebuff = 05,
        BlockMovement = 100
    }
}
