/*
 * Names two control states, Mouse and Controller, with implicit values 0 and 1.
 */
namespace NORDEVEX
{
    public enum GameControlState
    {
        Mouse,
        Controller
    }
}
