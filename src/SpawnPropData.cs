/*
 * Asset holding a list of prop spawn entries; it has no behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu( menuName = "Database/MapData/SpawnPropData" )]
    public class SpawnPropData : ScriptableObject
    {
        public List<PropData> spawnData;
    }
}
