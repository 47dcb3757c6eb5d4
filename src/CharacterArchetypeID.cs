/*
 * None is 0, and Archetype1 to Archetype13 take the values 1 to 13, so each number equals its
 * suffix.
 */
namespace NORDEVEX
{
    public enum CharacterArchetypeID
    {
        None = 0,
        Archetype1 = 1,
        Archetype2 = 2,
        Archetype3 = 3,
        Archetype4 = 4,
        Archetype5 = 5,
        Archetype6 = 6,
        Archetype7 = 7,
        Archetype8 = 8,
        Archetype9 = 9,
        Archetype10 = 10,
        Archetype11 = 11,
        Archetype12 = 12,
        Archetype13 = 13,
    }
}
