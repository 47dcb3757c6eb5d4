/*
 * Serializable map settings: the MapData, a room size, a tile size, a position offset, height and
 * depth counts, and a Vector2 clamp for hero position jitter.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct MapConfig
    {
        public MapData mapData;
        public Vector2Int roomSize;
        public int tileSize;
        public Vector3 offsetPosition;
        public int numbersHeight;
        public int numbersDeep;
        public Vector2 jitterClampHeroPos;
    }
}
