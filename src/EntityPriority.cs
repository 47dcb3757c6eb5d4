/*
 * Chest is 0 though it is listed fourth, so it is both the lowest value and the default.
 */
namespace NORDEVEX
{
    [System.Serializable]
    public enum EntityPriority
    {
        Boss = 1,
        Elite = 2,
        Enemies = 3,
        Chest = 0,
        Breakable = 4,
    }
}
