/*
 * Groups several serializable animation descriptions. The first two stream descriptions differ
 * only in carrying a VectorStream or a VectorStream3. A track struct holds a frame range and
 * speed, and ChargeLineData pairs a ChargeLineID with a VectorStream3.
 */
namespace NORDEVEX
{
    [System.Serializable]
    public struct AnimationStreamDataDescription
    {
        public StreamAnimationType animationType;
        public float speed;
        public VectorStream scaleStream;
    }

    [System.Serializable]
    public struct AnimationStream3DataDescription
    {
        public StreamAnimationType animationType;
        public float speed;
        public VectorStream3 stream3;
    }

    [System.Serializable]
    public struct AnimationTrackInfo
    {
        public float startFrame;
        public float endFrame;
        public float playbackSpeed;
    }

    [System.Serializable]
    public enum ChargeLineID
    {
        /// <summary>
        /// None is 0, so a default ChargeLineData has chargeLineID None.
        /// </summary>
        None = 0,
        ChargeForwardAndBack = 1,
        LeapForward = 2
    }

    [System.Serializable]
    public struct ChargeLineData
    {
        public ChargeLineID chargeLineID;
        public VectorStream3 lineStream3;
    }
}
