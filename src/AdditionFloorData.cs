/*
 * Records a serializable floor number together with its grid start position and size, both as
 * integer 2D vectors.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct AdditionFloorData
    {
        public int floorNumber;
        public Vector2Int startPosition;
        public Vector2Int size;
    }
}
