/*
 * Lists cursor states; Undefined is 0 and so is the value of any unset field.
 */
namespace NORDEVEX
{
    public enum CursorState
    {
        Undefined = 0,
        Default = 1,
        Hand = 2,
        HandDrab = 3,
    }
}
