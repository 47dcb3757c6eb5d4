/*
 * None is -1, so Health, Speed and Damage take 0, 1 and 2, and a default value reads as Health.
 */
namespace NORDEVEX
{
    public enum BuffDomainType
    {
        None = -1,
        Health,
        Speed,
        Damage
    }
}
