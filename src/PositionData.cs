/*
 * Groups one MajorPiece, one FloorPiece and a list of MinorPiece values for a single position.
 */
using System.Collections.Generic;

namespace NORDEVEX
{
	[System.Serializable]
	public struct PositionData
	{
		public MajorPiece majorPiece;
		public FloorPiece floorPiece;
		public List<MinorPiece> minorPieces;
	}
}
