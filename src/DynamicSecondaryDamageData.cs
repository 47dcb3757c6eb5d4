/*
 * Holds serializable secondary damage settings: an impact type and a power-up resolver, plus an
 * item tag hidden from the Inspector.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct DynamicSecondaryDamageData
    {
        [HideInInspector]
        public ItemTag itemTag;
        public ImpactType impactType;
        public DynamicPowerUpResolver dynamicPowerUpResolver;
    }
}
