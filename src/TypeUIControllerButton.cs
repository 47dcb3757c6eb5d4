/*
 * Controller actions with implicit values, Navigative 0 through Dash 15. Inserting a member shifts
 * every later value.
 */
namespace NORDEVEX
{
    public enum TypeUIControllerButton
    {
        Navigative,
        Confirm,
        Cancel,
        Drag,
        Switch,
        Rotate,
        RotateMouse,
        Drop,
        StatPanel,
        Lock,
        Unlock,
        MoveLeft,
        MoveRight,
        MoveUp,
        MoveDown,
        Dash,
    }
}
