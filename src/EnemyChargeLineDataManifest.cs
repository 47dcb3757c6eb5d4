/*
 * Holds a serialized list of charge line data for enemies in a single asset.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/EnemyChargeLineStreamManifest")]
    public class EnemyChargeLineDataManifest : ScriptableObject
    {
        public List<ChargeLineData> linesData;
    }
}
