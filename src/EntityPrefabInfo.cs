/*
 * Pairs an entity prefab with a three-component scale.
 */
using Unity.Entities;
using Unity.Mathematics;

namespace NORDEVEX
{
    public struct EntityPrefabInfo
    {
        public Entity entity;
        public float3 scale;
    }
}
