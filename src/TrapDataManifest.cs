/*
 * Holds the trap assets and per-level trap-count ranges. It returns trap data or attack prefabs by
 * TrapID, and a random trap count for a level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX {
    [CreateAssetMenu(menuName = "Database/TrapDataManifest")]
    public class TrapDataManifest : ScriptableObject {
        public List<TrapData> trapList;
        public List<TrapCountRange> trapCountRange;


        /// <summary>
        /// Returns the first trap whose trapID matches, or null.
        /// </summary>
        public TrapData GetData(TrapID trapID) {
            return this.trapList.Find(x => x.trapID == trapID);
        }

        /// <summary>
        /// Expects trapID to exist in trapList, because the prefab is read directly from the Find
        /// result.
        /// </summary>
        public GameObject GetEnemyAttackPrefab(TrapID trapID) {
            return this.trapList.Find(x => x.trapID == trapID).castingAttackEnemyPrefab;
        }

        public GameObject GetPlayerAttackPrefab(TrapID trapID) {
            return this.trapList.Find(x => x.trapID == trapID).castingAttackPlayerPrefab;
        }

        /// <summary>
        /// A level with no exact entry uses the last entry in the list; for example, level 9 with
        /// entries for levels 1 to 5 uses the level 5 range. This expects trapCountRange to be
        /// non-empty.
        /// </summary>
        public int GetTrapCount(int level) {
            var range = trapCountRange.Find(x => x.level == level);

            if (range == null) {
                range = trapCountRange[trapCountRange.Count - 1];
            }

            // The integer Random.Range excludes its maximum, so the +1 makes trapMax reachable.
            // For example, 2 and 4 yield 2, 3 or 4.
            return UnityEngine.Random.Range(range.trapMin, range.trapMax + 1);
        }

        [System.Serializable]
        public class TrapCountRange {
            public int level;
            public int trapMin;
            public int trapMax;
        }
    }
}
