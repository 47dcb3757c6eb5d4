/*
 * Pairs a target frame number with the entity prefab for a combo attack projectile.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct ComboAttackProjectileInfo
    {
        public int targetFrame;
        public GameObject entityPrefab;
    }
}
