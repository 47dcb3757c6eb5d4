/*
 * Serializable descriptions of enemy waves, plus an asset that groups them into main waves, filler
 * waves, per-floor enemy selectors, elite waves and scripted waves. The only logic here is
 * StapleWave.ToString; the meaning of each field is up to the code that reads these lists.
 */
using DataUtils;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public class ScriptedWaveDescription
    {
        public string scriptName;
        public EnemyID scriptedEnemy;
        public float occurenceChance;
        public Vector2Int levelSelector;
        public float powerDraw;
        /// <summary>
        /// When false, the fixed spawnMode below is used; what true does is up to the code that
        /// reads it.
        /// </summary>
        public bool randomSpawnMode = false;
        public SpawnMode spawnMode;
        public bool randomSpawnLocationMode = false;
        public SpawnLocationMode spawnLocationMode;

    }

    [Serializable]
    public class StapleWave
    {
        public int level;
        public bool useMetaType;
        public EnemyID enemyID;
        public EnemyMetaType enemyMetaType;
        public int enemyTier;
        public float bucketValue;
        public BucketMode bucketMode;
        public SpawnMode spawnMode;
        public SpawnLocationMode spawnLocationMode;

        /// <summary>
        /// Prints only level, enemyID and bucketValue, so a wave that uses a meta type still shows
        /// its enemyID field.
        /// </summary>
        public override string ToString()
        {
            return $"StapleWave({level},{enemyID},{bucketValue})";
        }
    }

    [Serializable]
    public class EnemyFloorSelector
    {
        public EnemyID enemyID;
        public int floorMin;
        public int floorMax;
    }

    [CreateAssetMenu(menuName = "Database/StapleWaveTemplate")]
    public class StapleWaveTemplate : ScriptableObject
    {
        /// <summary>
        /// Main waves and filler waves share the StapleWave type.
        /// </summary>
        public List<StapleWave> waves;
        public List<StapleWave> fillerWaves;
        public List<EnemyFloorSelector> enemyFloorSelectors;
        public List<StapleEliteWave> eliteWaves;
        public List<ScriptedWaveDescription> scriptedWaveDescriptions;
    }

}
