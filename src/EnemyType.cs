/*
 * Lists seven enemy types with implicit values 0 to 6, so Monster is the default.
 */
namespace NORDEVEX
{
    public enum EnemyType
    {
        Monster,
        Animal,
        Brute,
        Flying,
        Spectral,
        Magic,
        Divine,
    }
}
