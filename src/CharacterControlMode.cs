namespace NORDEVEX
{
    public enum CharacterControlMode
    {
        Forward360 = 0, // forward rotation control + automatic firing
        TwinStick = 1 //Controls rotation with stick and fires in the opposite direction
    }
}
