/*
 * A serializable prop group: a name, a Vector2Int limit, spawn and position patterns, edge jitter,
 * prefab entries, noise settings and a colour flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct PropData
    {
        public string name;
        public Vector2Int limitNumber;
        public SpawnPattern spawnPattern;
        public PositionSpawnPattern positionSpawnPattern;
        public Vector2 jitterSpawnNearEdge;
        public List<PropPrefabData> propPrefabsData;
        public NoiseSettings noiseSetting;
        public bool modColor;
    }
}
