/*
 * Serializable pairing of a playback speed with a VectorStream used for scale.
 */
namespace NORDEVEX
{
    [System.Serializable]
    public struct AnimationSinkDownStreamDescription
    {
        public float playBackSpeed;
        public VectorStream scaleStream;
    }
}
