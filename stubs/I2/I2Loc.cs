// Stand-in for the I2 Localization namespace I2.Loc (I2 Localization asset), written for this build; not its code.
// src/ only imports the namespace; nothing from it is called.
namespace I2.Loc
{
    public static class LocalizationManager
    {
    }
}
