/*
 * Serializable pair of an HDR emission color and a duration.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public class HitEmission
    {
        [ColorUsage(true, true)]
        public Color emission;
        public float duration;
    }
}
