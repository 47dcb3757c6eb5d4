/*
 * Maps a prop ID and a break number to the list of break piece data for that prop.
 */
using UnityEngine;
using System.Collections.Generic;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/BreakPropManifest")]
    public class BreakPropManifest : ScriptableObject
    {
        public List<BreakPropData> breakPropsData;

        /// <summary>
        /// Narrows to entries for propID and then looks for the one with numberBreakID, falling
        /// back to the first listed entry when none matches. For example, entries numbered 1 and 2,
        /// listed in that order and asked for 3, return the pieces of entry 1. Returns null only
        /// when the prop has no entry at all.
        /// </summary>
        public List<BreakPieceData> GetListPiecesData(EntityPropID propID, int numberBreakID)
        {
            List<BreakPropData> dataList = breakPropsData.FindAll(x => x.propID == propID);

            if (dataList.Count > 0)
            {
                BreakPropData finalData = dataList.Find(x => x.numberBreakID == numberBreakID);

                if (!dataList.Exists(x => x.numberBreakID == numberBreakID))
                {
                    return dataList[0].breakPiecesData;
                }
                
                return finalData.breakPiecesData;
            }

            return null;
        }
    }
}
