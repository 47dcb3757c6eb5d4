/*
 * Pairs the float ttl with an int objectID.
 */
using Unity.Entities;

namespace NORDEVEX
{
    public struct TTLGameObject
    {
        public float ttl;
        public int objectID;
    }
}
