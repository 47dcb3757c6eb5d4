/*
 * Pairs a chest's collider GameObject with a flag for whether it had been distorted.
 */
using UnityEngine;

namespace NORDEVEX
{
    [System.Serializable]
    public struct ChestData
    {
        public GameObject chestCollider;
        public bool hadDistorted;
    }
}
