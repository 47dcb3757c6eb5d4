/*
 * Turns a level number into room sizing for generation. GetRoomBaseSize gives a target room area
 * that grows with the natural log of level+1, and GetRoomMinDimension gives a minimum side length
 * that grows with log10 of level+1. GetAllValidRoomDimensions combines the two: it returns every
 * width/height pair whose area falls inside a jitter band around the base size and whose shape is
 * not too elongated.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/GameMasterConfiguration")]
    public class GameMasterConfiguration : ScriptableObject
    {
        [Header("RoomSizeConfiguration")]
        public float roomSizeJitterThreshold = 0.25f;
        public float roomSizeRatioMin = 0.5f;
        public float roomSizeStartValue;
        public float roomSizeScaleValue;
        public int GetRoomBaseSize(int level)
        {
            // Level 0 gives ln(1)=0, so the result is just roomSizeStartValue. With start 20 and
            // scale 10, level 1 gives 20+0.693*10=26.93, which rounds to 27.
            return Mathf.RoundToInt(roomSizeStartValue + Mathf.Log(level + 1) * roomSizeScaleValue);
        }

        public int roomMininumDimension = 4;
        public float roomDimensionScaleFactor = 3;

        public int GetRoomMinDimension(int level)
        {
            // With the defaults 4 and 3, level 0 gives 4 and level 9 gives 4+3*1=7.
            return Mathf.RoundToInt(roomMininumDimension + roomDimensionScaleFactor * Mathf.Log10(level + 1));
        }

        public List<Vector2Int> GetAllValidRoomDimensions(int baseSize, int level)
        {
            // Divides the smaller side by the larger, so the result lies in (0,1] and equal sides
            // give 1.
            float Ratio(float p, float r)
            {
                if (p < r) return p / r;

                return r / p;
            }

            int minDimension = GetRoomMinDimension(level);

            List<Vector2Int> dimensionList = new List<Vector2Int>();
                    
            // baseSize is compared with i*j, so it acts as an area, not a side length.
            float minArea = baseSize * (1 - roomSizeJitterThreshold);
            float maxArea = baseSize * (1 + roomSizeJitterThreshold);
 
            // The upper bound is baseSize/2 in integer division and is exclusive. If the minimum
            // dimension is at least that, the result is empty.
            for (int i = minDimension; i < (baseSize / 2); i++)
            {
                for (int j = minDimension; j < (baseSize / 2); j++)
                {
                    float area = i * j;
                    if (area >= minArea && area <= maxArea)
                    {
                        // Both orientations are kept, so (4,6) and (6,4) are separate entries.
                        // With baseSize 24 and jitter 0.25 the area band is 18..30: (4,7)=28 has
                        // ratio 0.571 and passes the 0.5 minimum, while (4,5)=20 has ratio 0.8.
                        if(Ratio(i,j) >= roomSizeRatioMin) dimensionList.Add(new Vector2Int(i, j));
                    }
                }
            }
        
            return dimensionList;
        }
    }
}
