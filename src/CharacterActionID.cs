/*
 * Lists character actions; None is 0, and Dash, the only action, is 1.
 */
namespace NORDEVEX
{
    public enum CharacterActionID
    {
        None = 0,
        Dash = 1
    }
}
