/*
 * Maps a prop ID to a breakable type, an attract distance and a rotation, with a flag for
 * permanent rotation.
 */
using UnityEngine;

namespace NORDEVEX
{
    [System.Serializable]
    public struct BreakablePropID
    {
        public EntityPropID propID;
        public BreakableEntityType entityType;
        public float attractDistance;
        public bool permanentRotation;
        public Quaternion rotation;
    }
}
