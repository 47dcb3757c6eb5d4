/*
 * Immediate 0 is the default, followed by BySeconds 1 and Burst 2.
 */
namespace NORDEVEX
{
    public enum SpawnMode
    {
        Immediate = 0,
        BySeconds = 1,
        Burst = 2,
    }
}
