/*
 * Three byte fields, so each holds 0–255, for the wandering activation distance, break distance
 * and radius.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct WanderingBehaviorConfig
    {
        public byte wanderingActivationDistance;
        public byte wanderingBreakDistance;
        public byte wanderingRadius;
    }
}
