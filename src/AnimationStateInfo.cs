/*
 * Describes one serializable animation state. It holds the state's ID, the state that follows, up
 * to two enter behaviours, a trigger sound, a start and end frame, and a playback speed.
 */
namespace NORDEVEX
{
    [System.Serializable]
    public struct AnimationStateInfo
    {
        public AnimStateID stateID;
        public AnimStateID nextStateID;
        public AnimStateBehaviourID enterStateBehaviour;
        public AnimStateBehaviourID additionalEnterStateBehaviour;
        public GameSoundID stateTriggerSoundID;
        public int frameStart;
        public int frameEnd;

        //Stretch play back speed
        public float playbackSpeed;
    }
}
