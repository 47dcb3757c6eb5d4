/*
 * Holds serializable chest spawn settings: a two-integer chest count, a start time, a duration and
 * an AnimationCurve.
 */
using UnityEngine;

namespace NORDEVEX
{
    [System.Serializable]
    public struct ChestConfig
    {
        public Vector2Int numbersChest;
        public float timeStartSpawnChest;
        public float durationSpawnChest;

        public AnimationCurve animationCurve;
    }
}
