/*
 * Enumerates animation states as short values. Members from 0 to 28 run without gaps, and two
 * extra members sit apart at 1000 and 1001.
 */
namespace NORDEVEX
{
    public enum AnimStateID : short
    {
        None = 0,  // This will not be played

        /// <summary>
        /// C# reads leading zeros such as 01 as plain decimal, so Idle is 1 and Spawn's 8 follows
        /// 07 directly.
        /// </summary>
        Idle = 01,
        Walk = 02,
        Run = 03,
        Dead = 04,

        AttackMelee = 05,
        AttackProjectile = 06,

        Casting = 07,
        Spawn = 8,

        StartCharge = 09,
        AttackCharge = 10,

        BackToPosition = 11,

        Pull_Grab = 12,
        Pull_Bind = 13,
        Pull_End = 14,

        ComboAttackMelee = 15,

        TurnIntoOtherUnit = 16,

        EndCharge = 17,

        LeftSlash = 18,
        RightSlash = 19,
        StartAttackProjectile = 20,
        EndAttackProjectile = 21,

        Teleport_Start = 22,
        Teleport_End = 23,
        Teleport_Stalling = 24,


        DashLeft = 25,
        DashRight = 26,
        DashForward = 27,
        DashBackward = 28,

        //Visitor
        Unused1 = 1000,
        Unused2 = 1001,
    }
}
