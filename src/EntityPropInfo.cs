/*
 * Serializable pairing of a prop ID with the GameObject prefab for that prop.
 */
using UnityEngine;

namespace NORDEVEX
{
    [System.Serializable]
    public struct EntityPropInfo
    {
        public EntityPropID propID;
        public GameObject prefab;
    }
}
