/*
 * A two-state int enum: NotReady is 0 and the default, Ready is 1.
 */
namespace NORDEVEX
{
    public enum ItemPlayStatus : int
    {
        NotReady = 0,
        Ready = 1
    }
}
