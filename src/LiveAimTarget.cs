/*
 * Pairs a Vector3 position with a Unity.Entities Entity. In a default value, the entity is
 * Entity.Null.
 */
using Unity.Entities;
using UnityEngine;

namespace NORDEVEX
{
    public struct LiveAimTarget
    {
        public Vector3 position;
        public Entity entity;
    }
}
