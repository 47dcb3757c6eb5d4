/*
 * Lists character sound kinds Walk, Dash and Die as 0, 1 and 2.
 */
namespace NORDEVEX
{
    public enum CharacterSoundID
    {
        Walk = 00,
        Dash = 01,
        Die = 02
    }
}
