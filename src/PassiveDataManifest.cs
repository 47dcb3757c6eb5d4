/*
 * Stores every PassiveData entry and looks them up by PassiveID. CreatePassiveListForPowerUps
 * builds a new list that follows the order of limitPassivesForPowerUp.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX {
    [CreateAssetMenu(menuName = "Database/PassiveDataManifest")]
    public class PassiveDataManifest : ScriptableObject {
        public List<PassiveData> list;
        public List<PassiveID> limitPassivesForPowerUp;

        /// <summary>
        /// Returns the first entry whose passiveID matches, or null when none does.
        /// </summary>
        public PassiveData GetData(PassiveID passiveID) {
            return list.Find(x => x.passiveID == passiveID);
        }

        public List<PassiveData> CreatePassiveListForPowerUps() {
            var result = new List<PassiveData>();
            foreach (var e in limitPassivesForPowerUp) {
                var data = GetData(e);
                // IDs with no entry are skipped. An ID listed twice in limitPassivesForPowerUp is
                // added twice.
                if (data != null) {
                    result.Add(data);
                }
            }
            return result;
        }
    }
}
