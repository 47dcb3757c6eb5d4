/*
 * Describes how a prop breaks: its ID, a number, and a list of piece prefabs with offsets.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [System.Serializable]
    public struct BreakPropData
    {
        public EntityPropID propID;
        public int numberBreakID;

        /// <summary>
        /// A List field holds a reference, so copies of this struct share one list.
        /// </summary>
        public List<BreakPieceData> breakPiecesData;
    }

    [System.Serializable]
    public struct BreakPieceData
    {
        public GameObject piecePrefab;
        public Vector3 offsetPosition;
    }
}
