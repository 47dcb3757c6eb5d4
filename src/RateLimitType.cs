/*
 * TotalEnemies is 0 and so the default. AllEnemyIDInWave is 1.
 */
using UnityEngine;

namespace NORDEVEX
{
    public enum RateLimitType : int
    {
        TotalEnemies = 0,
        AllEnemyIDInWave = 1,
    }
}
