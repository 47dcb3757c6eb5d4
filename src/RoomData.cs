/*
 * Room lookup state: pieces keyed by Vector3, lists of placed and random positions, and active
 * objects keyed by PieceKey. Unity does not serialize Dictionary fields, so these three are not
 * set in the Inspector.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [System.Serializable]
    public struct RoomData
    {
        public Dictionary<Vector3, PositionData> positionData;
        public Dictionary<Vector3, PositionData> decorRandomInsideRoomPositionData;
        public List<Vector3> listPositionHavePlacedMajorPiece;
        public List<Vector3> listPositionRandomInRoom;
        public Dictionary<PieceKey, GameObject> activeObjects;
    }
}
