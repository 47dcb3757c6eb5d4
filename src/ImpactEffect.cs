/*
 * Pairs an ImpactType with the prefab to spawn for it.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public class ImpactEffect
    {
        public ImpactType impactType;
        public GameObject prefab;
        /// <summary>
        /// Not serialized, so it starts at 0 and must be set at runtime.
        /// </summary>
        [NonSerialized]public float duration;
    }
}
