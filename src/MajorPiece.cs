/*
 * A serializable record for one piece prefab: its PieceID and prefab, the PlacePosition side, its
 * TransformData, a placed flag, its PlaceOption and a list of decor option types.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [System.Serializable]
    public struct MajorPiece
    {
        public PieceID pieceID;
        public GameObject piecePrefab;
        public PlacePosition side;
        public TransformData transformData;
        public bool placed;
        public PlaceOption placeOption;
        public List<DecorPlaceOptionType> decorPlaceOptionType;
    }
}
