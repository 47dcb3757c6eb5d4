/*
 * None is 3, so a default-initialized BlockShape reads as RectangleBoundary.
 */
namespace NORDEVEX
{
    public enum BlockShape
    {
        RectangleBoundary = 0,
        Circle_Collider = 1,
        Rectangle_Collider = 2,
        None = 3
    }
}
