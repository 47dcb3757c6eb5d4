using UnityEngine;

namespace NORDEVEX
{
    [System.Serializable]
    public struct FloorPiece
    {
        /// <summary>
        /// The inline notes next to these fields say what each one holds, not what type or unit it
        /// uses.
        /// </summary>
        public PieceID pieceID; // Change this to your map piece ID
        public GameObject piecePrefab; // Real size of map piece
        public GameObject entityPrefab;//prefab for event for this piece
        /// <summary>
        /// This is measured in tiles, not world units.
        /// </summary>
        public Vector3Int size; //size of map piece prefab (base on number of tiles)
        public TransformData transformData;
        public bool placed;
    }
}
