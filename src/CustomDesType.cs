namespace NORDEVEX
{
    //used in skill infoText, monster does corresponding elemental damage.
    public enum CustomDesType
    {
        FireDamage = 0,
        IceDamage = 1
    }
}
