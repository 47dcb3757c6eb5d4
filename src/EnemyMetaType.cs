/*
 * Classifies enemies as Melee, Projectile, Dash or Special, with implicit values 0 to 3.
 */
namespace NORDEVEX
{
    public enum EnemyMetaType
    {
        Melee,
        Projectile,
        Dash,
        Special
    }
}
