/*
 * Serializable data for map pieces: prefab placement options, decor settings, and prefab sets
 * grouped by set ID for each piece. PieceData picks a prefab or decor set by setID and falls back
 * to the first set when the ID is missing. MapPiecesData holds the pieces and set chances for one
 * map and finds pieces by PieceID. PiecePrefabData.HasPlacePosition tests whether a prefab allows
 * any of the requested sides.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DataUtils;
using System;
using UnityEngine.Serialization;

namespace NORDEVEX
{
	[Serializable]
	public struct PiecePrefabData
	{
		public bool haveMorePrefabs;
		public GameObject prefab;
		public List<GameObject> prefabs;
		public PlaceOption placeOption;
		public List<DecorPlaceOptionType> decorPlaceOptionType;
		public List<PlacePosition> placePositions;
		public Vector3 offsetPosition;
		public Vector3 offsetRotate;
		public Vector3Int size;
		public int chance;
		public int target;
		public bool instanEntityAndObj;
		public bool avoidInstanCorrupt;
		public bool enemyAvoid;
		public bool avoidSpawnEnemy;
		public BlockShape blockShape;
		public GameObject entityPrefab;

        public bool HasPlacePosition(List<PlacePosition> positions)
		{
			// A null or empty placePositions list matches no position, so the method returns
			// false.
			if (placePositions != null && placePositions.Count > 0)
			{
				foreach (var placePosition in placePositions)
				{
					if (positions.Contains(placePosition))
					{
						return true;
					}
				}
			}
			return false;
		}
	}

    [Serializable]
    public class PieceDecorData
    {
        public Vector3 offsetPosition = Vector3.zero;
        public Vector3 offsetRotate = Vector3.zero;
        public Vector3 randomRotate = Vector3.zero;
        public Vector3 scale = Vector3.one;
        public Vector3Int size = Vector3Int.one;
        public bool enemyAvoid;
        public bool avoidSpawnEnemy;
		public BlockShape blockShape;
    }

	[Serializable] public struct PieceData
    {
        public PieceID pieceID;
        public int numbersDoor;
		public int numberWindow;
		public Vector2Int heightRangeCondition;

        public List<PiecePrefabDataSet> prefabsDataSet;
        public List<PieceDecorPrefabDataSet> decorPrefabsDataSet;
        /// <summary>
        /// Both set-ID checks read their lists directly, so those lists must be assigned before
        /// calling.
        /// </summary>
        public bool ContainSetID(int setID)
        {
            return prefabsDataSet.Any(data => data.setID == setID);
        }

        public bool DecorContainSetID(int setID)
        {
            return decorPrefabsDataSet.Any(data => data.setID == setID);
        }

        public PiecePrefabDataSet GetPiecePrefabDataSet(int setID)
        {
            if (ContainSetID(setID))
            {
                return prefabsDataSet.Find(x => x.setID == setID);
            }

            // Unknown set IDs fall back to the first set; an empty list makes the indexer throw.
            return prefabsDataSet[0];
        }
        
        public PieceDecorPrefabDataSet GetPieceDecorPrefabDataSet(int setID)
        {
            if (DecorContainSetID(setID))
            {
                return decorPrefabsDataSet.Find(x => x.setID == setID);
            }

            // Same fallback as the prefab sets: the first decor set is used when setID is missing.
            return decorPrefabsDataSet[0];
        }
    }

    [System.Serializable]
    public class LightImportanceInfo
    {
        public LightImportance lightImportance;
        public float chance;
    }
	
	[CreateAssetMenu(menuName = "Database/MapPiecesData")]
	public class MapPiecesData : ScriptableObject
    {
        public string mapName;
        
        public List<DataSetChance> setChanceData;
        public List<LightImportanceInfo> lightImportanceInfos;
        public List<PieceData> mapPiecesData;

        public PieceData GetPieceDataByID(PieceID pieceID)
        {
            // PieceData is a struct, so when nothing matches, Find returns a default PieceData
            // with null lists instead of null.
            return mapPiecesData.Find(x => x.pieceID == pieceID);
        }
        
        public bool ContainSetData(int setID)
        {
            return setChanceData.Any(setData => setData.setID == setID);
        }

        public bool ContainID(PieceID pieceID)
        {
            return mapPiecesData.Any(pieceData => pieceData.pieceID == pieceID);
        }

        /// <summary>
        /// Several entries can share one PieceID; all of them are returned in list order.
        /// </summary>
        public List<PieceData> GetAllPiecesDataByID(PieceID pieceID)
        {
           return mapPiecesData.FindAll(x => x.pieceID == pieceID);
        }
    }
}
