/*
 * Serializable tuning values for noise sampling; it has no logic of its own.
 */
using UnityEngine;
using DataUtils;
using System;
using Collector = NORDEVEX.Collector;

namespace NORDEVEX
{
    [Serializable]
    public class NoiseSettings
    {
        public int noiseOctaves = 4;
        public float noiseFrequency = 0.15f;
        public float noiseValuePower;
        public float noiseMinValue;
        public float noiseMaxValue = 1;
        public float noiseThreshold = 0.5f;
        public int minDist = 2;
    }
}
