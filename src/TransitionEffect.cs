/*
 * Transition kinds with implicit values, FadeIn 0 through ViewArmoryTransition 5.
 */
namespace NORDEVEX
{
    public enum TransitionEffect
    {
        FadeIn,
        FadeOut,
        CustomTransition_1,
        CustomTransition_2,
        ArmoryRoomTransition,
        ViewArmoryTransition,
    }
}
