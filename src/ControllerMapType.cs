/*
 * Names controller map types; None comes first, so it is the default value 0.
 */
namespace NORDEVEX
{
    public enum ControllerMapType
    {
        None,
        Keyboard,
        Xbox,
        Playstation
    }
}
