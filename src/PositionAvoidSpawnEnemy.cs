/*
 * A named pair of Vector3 position and size, serializable so it can be edited in lists.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct PositionAvoidSpawnEnemy
    {
        public string name;
        public Vector3 position;
        public Vector3 size;
    }
}
