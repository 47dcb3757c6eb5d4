/*
 * Holds serializable settings for an extra environment map piece. It covers the side the piece
 * goes on, minimum and maximum room sizes with a random-size flag, and per-axis flags for scaling
 * with the main map. It also holds tile size, height and depth counts, extra piece data and an
 * offset.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{

    [Serializable]
    public struct EnvironmentMapData
    {
        public PlacePosition side;
        public bool randomSize;
        public Vector2Int minRoomSize;
        public Vector2Int maxRoomSize;
        public bool scaleSize;
        public bool scaleFollowMainMapSizeX;
        public bool scaleFollowMainMapSizeZ;
        public int tileSize;
        public int numbersHeight;
        public int numbersDeep;
        public MapPiecesData extraMapData;
        public Vector3 offsetPosition; //Will apply offset position = real size * scale.
    }
}
