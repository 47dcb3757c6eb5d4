/*
 * Lists game levels; Level1 is the only member, with value 0.
 */
namespace NORDEVEX
{
    public enum GameLevel
    {
        Level1,
    }
}
