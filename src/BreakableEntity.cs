/*
 * Records a breakable entity's type together with its world position and its integer grid
 * coordinate.
 */
using UnityEngine;

namespace NORDEVEX
{
    public struct BreakableEntity
    {
        public BreakableEntityType type;
        public Vector3 position;
        public Vector2Int coordinate;
    }
}
