namespace NORDEVEX
{
    public enum BuffDomainType
    {
        Health,
        Speed,
        Damage
    }
}
