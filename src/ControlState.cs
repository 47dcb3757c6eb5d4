/*
 * Names the input device as Mouse, Gamepad or Keyboard, with implicit values 0 to 2.
 */
namespace NORDEVEX
{
    public enum ControlState
    {
        Mouse,
        Gamepad,
        Keyboard
    }
}
