/*
 * Holds two serialized lists for enemy deaths: multi-track animation entries and death info
 * entries.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/EnemyDeathManifest")]
    public class EnemyDeathManifest : ScriptableObject
    { 
        public List<EnemyDeathAnimationTrackInfo> multiTrackList;
        public List<EnemyDeathInfo> list;
    }
}
