/*
 * Lists four directions with the values Down 0, Left 1, Up 2 and Right 3.
 */
namespace NORDEVEX
{
    public enum Dir
    {
        Down = 0,
        Left = 1,
        Up = 2,
        Right = 3,
    }
}
