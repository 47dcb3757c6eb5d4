/*
 * Describes a level's enemy waves and estimates the difficulty, experience and gold they produce.
 * Each wave lists enemy configs, and each config's spawn mode (Immediate, BySeconds or Burst)
 * decides when its enemies appear. BuildPartitionTable slices the level into one-second buckets
 * and records, for each bucket, the configs spawning in it and an estimated enemy count.
 * CalculateScore scores those buckets against the enemy manifest and averages them. BalanceToScore
 * then rescales every config's maxNumbers from its designatedPower so that the average hits a
 * target, and UpdateDesignatedPower sets those powers from the current counts.
 */
using NORDEVEX;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;


namespace NORDEVEX
{
    [System.Serializable]
    public class RateLimitControl
    {
        public RateLimitType rateLimitType;
        public float stopSpawnThreshold;
    }

    /// <summary>
    /// Health and damage multipliers passed into each enemy's score calculation. BalanceToScore
    /// obtains them per level from LevelDataManifest.
    /// </summary>
    public class EnemyStatMod
    {
        public float healthMod;
        public float damageMod;
    }

    [System.Serializable]
    public class WaveConfig
    {
        public string note;

        public float timeStart;
        public float timeJitter;
        public List<EnemyConfig> enemyConfigs;

        /// <summary>
        /// Returns distinct IDs in the order they first appear.
        /// </summary>
        public List<EnemyID> GetAllEnemyIDs()
        {
            List<EnemyID> enemyIDs = new List<EnemyID>();
            foreach (var e in enemyConfigs)
            {
                if (!enemyIDs.Contains(e.enemyID))
                {
                    enemyIDs.Add(e.enemyID);
                }
            }

            return enemyIDs;
        }
    }

    [System.Serializable]
    public class EnemyConfig
    {
        public EnemyID enemyID;
        public bool isElite;
        public bool isMarked;
        public int maxNumbers;
        /// <summary>
        /// This is a relative share that BalanceToScore multiplies into the new counts.
        /// UpdateDesignatedPower writes it as maxNumbers divided by the largest maxNumbers in the
        /// level, so the biggest config gets 1.
        /// </summary>
        public float designatedPower = 1f;

        public SpawnMode enemySpawnMode;
        public SpawnLocationMode locationSpawnMode;
        public float spawnDuration; // meanings change to Mode
        public float burstInterval = 1.0f; // The Nth order of spawn, in seconds.
        public float burstIntervalJitter;

        // Continuous Rate Mod
        public float damageModifier = 1.0f;
        public float speedModifier = 1.0f;
        public float healthModifier = 1.0f;
        [Range(0.0f, 1.0f)]public float attackChanceModifier = 1.0f;//0-1

        // Rate Limit
        public bool enableRateLimit;
        public RateLimitControl rateLimitControl;

        // Graph Color
        public bool enableGraphColor;
        public Color graphColor;


        public bool HasSpawnDuration
        {
            // Immediate mode spawns everything at the wave start, so it has no duration.
            get { return enemySpawnMode == SpawnMode.BySeconds || enemySpawnMode == SpawnMode.Burst; }
        }

        public bool IsBurstMode
        {
            get { return enemySpawnMode == SpawnMode.Burst; }
        }

        public float MonsterPerSec
        {
            get
            {
                // A duration of zero or less gives 0 instead of dividing by zero, so such
                // BySeconds or Burst configs add no enemies to any bucket.
                if (spawnDuration <= 0)
                {
                    return 0;
                }

                // For example, 30 enemies over 10 seconds gives 3 per second.
                float mps = (float)maxNumbers / spawnDuration;
                return mps;
            }
        }
    }

    [CreateAssetMenu(menuName = "Database/LevelData")]
    public class LevelData : ScriptableObject
    {
        public float levelDuration;

        [Header("Map Setup")] public int level;

        public ChestConfig chestData;
        public MapConfig mapData;

        [Header("Enemy Setup")] public List<WaveConfig> waves;

        public List<EnemyID> GetAllEnemyIDsCurrentLevel()
        {
            List<EnemyID> enemyIDs = new List<EnemyID>();
            foreach (var w in waves)
            {
                foreach (var e in w.GetAllEnemyIDs())
                {
                    if (!enemyIDs.Contains(e))
                    {
                        enemyIDs.Add(e);
                    }
                }
            }

            return enemyIDs;
        }

        /// <summary>
        /// Sums the raw maxNumbers of every config, counting an enemy type again in each wave. This
        /// differs from the per-bucket estimate used by CalculateScore.
        /// </summary>
        public int TotalEnemy()
        {
            int maxEnemies = 0;
            foreach (var w in waves)
            {
                foreach (var e in w.enemyConfigs)
                {
                    maxEnemies += e.maxNumbers;
                }
            }

            return maxEnemies;
        }

        /// <summary>
        /// Yields startTime, startTime+interval and so on, strictly below maxTime. For start 5,
        /// interval 2 and max 11 it yields 5, 7, 9. If startTime is already at or past maxTime it
        /// yields nothing.
        /// </summary>
        public static IEnumerable<float> GenerateBurstTime(float startTime, float burstInterval, float maxTime)
        {
            float time = startTime;

            // An interval near zero would keep the loop below from advancing, so only the start
            // time is yielded.
            if (burstInterval < 0.01f)
            {
                yield return time;
                yield break;
            }

            while (time < maxTime)
            {
                yield return time;
                time += burstInterval;
            }
        }

        /// <summary>
        /// Tests whether a config spawns inside the window that starts at startTime and ends at
        /// endTime. timeJitter and burstIntervalJitter are not used in this estimate.
        /// </summary>
        public static bool IsWithinTimeRange(float startTime, float endTime, WaveConfig waveConfig, EnemyConfig enemyConfig)
        {
            float usedWaveConfigStart = waveConfig.timeStart;
            var usedWaveConfigEnd = usedWaveConfigStart + enemyConfig.spawnDuration;

            switch (enemyConfig.enemySpawnMode)
            {
                case SpawnMode.Immediate:
                    // The window is half-open, so a wave starting exactly at endTime belongs to
                    // the next bucket.
                    return (waveConfig.timeStart >= startTime && waveConfig.timeStart < endTime);
                case SpawnMode.BySeconds:
                    return RGUtility.IsRangeIntersect(startTime, endTime, usedWaveConfigStart, usedWaveConfigEnd);
                case SpawnMode.Burst:
                    // Uses the same end as BySeconds, so burst times run from the wave start until
                    // spawnDuration has passed.
                    foreach(var t in GenerateBurstTime(waveConfig.timeStart, enemyConfig.burstInterval, usedWaveConfigEnd))
                    {
                        if (RGUtility.IsWithinRange(startTime, endTime, t)) return true;
                    }
                    return false;
                default:
                    return false;
            }
        }

        void UpdateDesignatedPower()
        {
            // If no wave has configs, nothing is read or written.
            float maxPower = float.MinValue;
            foreach (var w in waves)
            {
                foreach (var e in w.enemyConfigs)
                {
                    maxPower = Mathf.Max(maxPower, e.maxNumbers);
                }
            }
            
            foreach (var w in waves)
            {
                foreach (var e in w.enemyConfigs)
                {
                    // With counts 10 and 40, the powers become 0.25 and 1.
                    e.designatedPower = e.maxNumbers / maxPower;
                }
            }
        }

        public void BalanceToScore(float score)
        {
            // Let set power numbers to something absurd
            
            const float totalPower = 1000*1000;
            var configs = waves.SelectMany(w => w.enemyConfigs).ToList();
            // Saves the old counts in the same order as configs so they can be restored if scoring
            // fails.
            var oldNumbers = configs.ConvertAll(e => e.maxNumbers);
            
            // Set monster number
            foreach (var w in waves)
            {
                foreach (var e in w.enemyConfigs)
                {
                    // For example, a power of 0.25 gives 250000 enemies for this trial scoring.
                    e.maxNumbers = Mathf.RoundToInt(totalPower * e.designatedPower);
                }
            }

            // Evaluate Power
            LevelDataManifest levelDataManifest = Resources.Load<LevelDataManifest>("Manifests/LevelsDataManifest");
            var statMod = levelDataManifest.GetStatMod(level);
            var scaleFactor = levelDataManifest.GetScaleFactor(level);
            LevelDataInfo totalScore = CalculateScore(statMod, scaleFactor);
            if (totalScore.averageScore <= 0)
            {
                // Nothing scored (no enemy in the manifest, or a duration CalculateScore skips):
                // the level is logged and its counts are put back.
                Debug.LogWarning($"Level {level} has no score to balance");
                for (int i = 0; i < configs.Count; i++) configs[i].maxNumbers = oldNumbers[i];
                return;
            }

            // Fix the Power Levels
            float ratio = score / totalScore.averageScore;
            Debug.Log($"Calculated Score with factor {totalScore} ratio {ratio}");
            
            foreach (var w in waves)
            {
                foreach (var e in w.enemyConfigs)
                {
                    e.maxNumbers = Mathf.RoundToInt(totalPower * e.designatedPower * ratio);
                }
            }
        }

        [System.Serializable]
        public struct LevelDataInfo
        {
            public LevelData levelData;
            public float averageScore;
            public float totalExperiences;
            public double accumulatedExperiences;
            public int totalEnemies;
            public int totalGold;
            public int accumulatedGold;
        }

        public float goldDropChanceMultiplier = 1.0f;
        public float expMultiplier = 1.0f;
        
        /// <summary>
        /// Returns zeroed info without scoring when the duration is 1 second or less, or 120
        /// seconds or more. averageScore is the mean score per one-second bucket. totalEnemies and
        /// totalGold are rounded sums of the fractional estimates, and the accumulated fields stay
        /// at their defaults.
        /// </summary>
        public LevelDataInfo CalculateScore(EnemyStatMod statMod, float scaleFactor)
        {
            EnemyManifest enemyManifest = Resources.Load<EnemyManifest>("Manifests/EnemyDataManifest");

            if (levelDuration <= 1 || levelDuration >= (60*2))
            {
                return new LevelDataInfo()
                {
                    levelData = this,
                    averageScore = 0,
                    totalExperiences = 0,
                };
            }

            var rawPartition = BuildPartitionTable();
            
            rawPartition.ForEach(x => UpdateScore(x, enemyManifest, statMod, scaleFactor));

            var partitionExp = rawPartition.ConvertAll(x => CalculateLevelExperience(x, enemyManifest));
            float totalExp = partitionExp.Sum();

            var partitionGolds = rawPartition.ConvertAll(x => CalculateLevelGold(x, enemyManifest));
            float totalGold = partitionGolds.Sum();
            
            var partitionScores = rawPartition.ConvertAll(x => x.totalScore);
            var totalEnemies = rawPartition.ConvertAll(x => x.EnemyCount).Sum();

            return new LevelDataInfo()
            {
                levelData = this,
                averageScore = partitionScores.Average(),
                totalExperiences = Mathf.Round(totalExp),
                totalEnemies = Mathf.RoundToInt(totalEnemies),
                totalGold = Mathf.RoundToInt(totalGold),
            };
        }
        
        /// <summary>
        /// Records one config's contribution to one bucket. enemyCount can be fractional because
        /// rate-based modes spread enemies over time.
        /// </summary>
        public class EnemySpan
        {
            public WaveConfig waveConfig;
            public EnemyConfig enemyConfig;
            public bool isStarter;
            public float enemyCount;
            public float totalScore;
        }

        public class EnemyGroup
        {
            public float startTime;
            public List<EnemySpan> spans;
            public float totalScore;

            public float EnemyCount => spans.ConvertAll(x => x.enemyCount).Sum();
        }

        public List<EnemyGroup> BuildPartitionTable()
        {
            List<EnemyGroup> partitionTable = new List<EnemyGroup>();
            
            // The loop includes finalIndex, so a duration of 60 produces 61 buckets, the last one
            // covering 60 to 61.
            int finalIndex = Mathf.RoundToInt(levelDuration);
            for (int t = 0; t <= finalIndex; t++)
            {
                int endTime = t + 1;

                EnemyGroup enemyGroup = new EnemyGroup()
                {
                    startTime = t,
                    spans = new List<EnemySpan>()
                };
                
                partitionTable.Add(enemyGroup);
                
                foreach (var w in waves)
                {
                    foreach (var e in w.enemyConfigs)
                    {
                        if (IsWithinTimeRange(t, endTime, w, e))
                        {
                            // Immediate puts all maxNumbers into the bucket holding the wave
                            // start. BySeconds adds its per-second rate to every bucket it
                            // overlaps. Burst adds one burst's share to each bucket containing a
                            // burst time; for 30 enemies over 10 s at a 2 s interval, that share
                            // is 6. A bucket holding several bursts still counts one share.
                            float enemyCount = e.enemySpawnMode switch
                            {
                                SpawnMode.Immediate => e.maxNumbers,
                                SpawnMode.BySeconds => e.MonsterPerSec,
                                SpawnMode.Burst => e.MonsterPerSec * e.burstInterval,
                                _ => throw new System.ArgumentOutOfRangeException()
                            };

                            enemyGroup.spans.Add( new EnemySpan()
                            {
                                enemyConfig = e,
                                waveConfig = w,
                                isStarter = (t == Mathf.RoundToInt(w.timeStart)),
                                enemyCount = enemyCount, 
                            });
                        }
                    }
                }
            }

            return partitionTable;
        }

        public static void UpdateScore(EnemyGroup group, EnemyManifest manifest, EnemyStatMod statMod, float scaleFactor)
        {
            float totalScore = 0;
            foreach (var span in group.spans)
            {
                var data = manifest.GetData(span.enemyConfig.enemyID);

                // Enemies missing from the manifest contribute nothing to the score, experience or
                // gold.
                if (data == null) continue;

                float scorePerEnemy = data.CalcScore(statMod) * scaleFactor;
                
                span.totalScore = scorePerEnemy * span.enemyCount;
                totalScore += span.totalScore;
            }
            // The sum is added to any score the group already had, so scoring the same group twice
            // counts it twice.
            group.totalScore += totalScore;
        }

        public static float CalculateLevelExperience(EnemyGroup group, EnemyManifest manifest)
        {
            float totalExp = 0;
            foreach (var span in group.spans)
            {
                var data = manifest.GetData(span.enemyConfig.enemyID);

                if (data == null) continue;

                float minExp = data.exp.minExp * span.enemyCount;
                float maxExp = data.exp.maxExp * span.enemyCount;

                // Uses the midpoint of the experience range. With exp 2–4 and a count of 3, this
                // adds 9.
                totalExp += (minExp + maxExp) / 2;
            }
            return totalExp;
        }

        static float CalculateLevelGold(EnemyGroup group, EnemyManifest manifest)
        {
            float totalGold = 0;
            foreach (var span in group.spans)
            {
                var data = manifest.GetData(span.enemyConfig.enemyID);

                if (data == null) continue;

                float minGold = data.gold.range.min * span.enemyCount;
                float maxGold = data.gold.range.max * span.enemyCount;

                // Uses the midpoint of the gold range weighted by the drop chance. With gold 1–3,
                // a count of 5 and chance 0.5, this adds 5.
                totalGold += (minGold + maxGold) / 2 * data.gold.chance;
            }
            return totalGold;
        }
    }
}
