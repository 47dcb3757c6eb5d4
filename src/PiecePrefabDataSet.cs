/*
 * Groups a list of PiecePrefabData under an int setID, together with an int numbersHeight. The
 * list is null until it is assigned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct PiecePrefabDataSet
    {
        public int setID;
        public List<PiecePrefabData> piecesPrefabData;
        /// <summary>
        /// Just Use For Wall
        /// </summary>
        [Tooltip("Just Use For Wall")]
        public int numbersHeight;
    }
}
