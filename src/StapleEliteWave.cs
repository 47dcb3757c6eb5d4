/*
 * Pairs an int level with an int eliteCount, serializable so it can be stored in lists.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct StapleEliteWave
    {
        public int level;
        public int eliteCount;
    }
}
