/*
 * Evaluate 0 is the default, followed by Node 1 and Point 2.
 */
namespace NORDEVEX
{
    public enum SplineAnchorMode
    {
        Evaluate = 0,
        Node = 1,
        Point = 2
    }
}
