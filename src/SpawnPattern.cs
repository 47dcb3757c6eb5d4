/*
 * Only the values 2 and 3 exist, so a default 0 matches no member.
 */
namespace NORDEVEX
{
    [System.Serializable]
    public enum SpawnPattern : int
    {
        PerlinNoise = 2,
        PhysicsProp = 3
    }
}
