/*
 * Like MajorPiece, but it has a single DecorPlaceOption and a useInstanceMaterial flag, and no
 * placed flag or PlaceOption.
 */
using UnityEngine;

namespace NORDEVEX
{
    [System.Serializable]
    public struct MinorPiece
    {
        public PieceID pieceID;
        public GameObject piecePrefab;
        public PlacePosition side;
        public TransformData transformData;
        public DecorPlaceOption decorPlaceOption;
        public bool useInstanceMaterial;
    }
}
