/*
 * Caches a target's position together with its entity and its EntityPriority.
 */
using Unity.Entities;
using Unity.Mathematics;

namespace NORDEVEX
{
    public struct CachedTarget
    {
        public float3 position;
        public Entity entity;
        public EntityPriority priority;
    }
}
