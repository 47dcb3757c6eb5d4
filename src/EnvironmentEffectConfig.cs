/*
 * Holds an effect prefab together with a particle rate and a padding value.
 */
using UnityEngine;

namespace NORDEVEX
{
    [System.Serializable]
    public struct EnvironmentEffectConfig
    {
        public GameObject prefab;
        public float particleRate;
        public float padding;
    }
}
