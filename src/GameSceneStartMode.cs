/*
 * Chooses the start mode as MainMenu, StartArea or Gameplay, with values 0 to 2.
 */
namespace NORDEVEX
{
    public enum GameSceneStartMode
    {
        MainMenu,
        StartArea,
        Gameplay,
    }
}
