/*
 * Holds the three weights that EnemyData.CalcScore applies to enemy health, damage and speed; all
 * default to 0, so unset weights add nothing to a score.
 */
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/BalanceConfig")]
    public class BalanceConfig : ScriptableObject
    {
        public float enemyHealthWeight = 0;
        public float enemyDamageWeight = 0;
        public float enemySpeedWeight = 0;
    }
}
