/*
 * Groups the main map pieces, extra side maps and environment effects; GetExtraMapDataBySide
 * returns the first extra map for the given side, or null if none matches.
 */
using UnityEngine;
using System.Collections.Generic;

namespace NORDEVEX
{
	[CreateAssetMenu(menuName = "Database/MapData")]
	public class MapData : ScriptableObject
	{
		public MapPiecesData mainMapData;
		public List<EnvironmentMapData> extraMapDatas;
		public List<EnvironmentEffectConfig> environmentEffects;

		public EnvironmentMapData GetExtraMapDataBySide(PlacePosition placePosition)
		{
			return extraMapDatas.Find(x => x.side == placePosition);
		}
	}
}
