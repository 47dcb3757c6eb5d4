namespace NORDEVEX.FSM
{
    public enum StateID
    {
        NORMAL,
        DEAD
    }

    /// <summary>
    /// The game's state machine; it starts in its normal state.
    /// </summary>
    public class GameStateMachine
    {
        public static GameStateMachine Instance { get; } = new GameStateMachine();

        public readonly StateID stateNormal = StateID.NORMAL;

        public StateID CurrentStateID { get; private set; } = StateID.NORMAL;

        public void ForceChangeState(StateID state)
        {
            CurrentStateID = state;
        }
    }
}
