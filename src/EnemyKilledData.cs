/*
 * Records a killed enemy's instanced ID, elite flag, position and killTrack flag.
 */
using Unity.Mathematics;

namespace NORDEVEX
{
    public struct EnemyKilledData
    {
        public int instancedID;
        public bool isElite;
        public float3 position;
        public bool killTrack;
    }
}
