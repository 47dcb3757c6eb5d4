/*
 * Holds serializable settings for hero emission noise: an enable flag, a power, a color and a
 * speed.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct HeroVFXData
    {
        public bool enableEmissionNoise;
        public float noiseEmissionPower;
        /// <summary>
        /// ColorUsage(true, true) lets the Inspector edit alpha and HDR intensities above 1.
        /// </summary>
        [ColorUsage(true, true)]
        public Color noiseEmissionColor;
        public float noiseSpeed;
    }
}
