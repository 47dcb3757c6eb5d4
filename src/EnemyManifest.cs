/*
 * Keeps the list of enemy data assets and answers lookups by enemy ID.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/EnemyManifest")]
    public class EnemyManifest : ScriptableObject
    {
        public List<EnemyData> list;
        /// <summary>
        /// Returns the first entry with the ID, or null when no entry has it.
        /// </summary>
        public EnemyData GetData(EnemyID enemyID) => list.Find(x => x.enemyID == enemyID);

        /// <summary>
        /// Returns each distinct ID once, in the order first seen; the Contains check makes this
        /// quadratic in list size.
        /// </summary>
        public List<EnemyID> GetAllEnemyIDs()
        {
            List<EnemyID> result = new List<EnemyID>();

            foreach (var enemy in list)
            {
                if (!result.Contains(enemy.enemyID))
                {
                    result.Add(enemy.enemyID);
                }
            }

            return result;
        }
        
        void SortByID()
        {
            list.Sort(delegate(EnemyData info1, EnemyData info2) { return info1.enemyID.CompareTo(info2.enemyID); } );
        }
    }
}
