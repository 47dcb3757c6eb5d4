/*
 * Lists lock and unlock behaviours for movement and rotation, stored as short values 0 to 4.
 */
namespace NORDEVEX
{
    public enum AnimStateBehaviourID : short
    {
        None = 0,
        MovementLock = 1,
        MovementUnlock = 2,
        RotationLock = 3,
        RotationUnlock = 4
    }
}
