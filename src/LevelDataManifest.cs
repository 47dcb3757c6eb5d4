/*
 * Stores the ordered list of per-level data and the rules that scale enemies by level, and turns a
 * level number into the data to use. GetLevelData uses the override asset when one is switched on;
 * otherwise it looks up the entry whose level field matches and falls back to the last entry.
 * GetStatMod grows linearly with level, while GetScaleFactor grows exponentially. BuildScoreTable
 * passes both values into each level's CalculateScore and records running totals. Calibrate copies
 * target scores from a LevelScores asset into the levels whose numbers match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataUtils;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/LevelDataManifest")]
    public class LevelDataManifest : ScriptableObject
    {
        public List<LevelData> levelsData;

        /// <summary>
        /// Not saved with the asset; it stays unset until BuildScoreTable fills it at runtime.
        /// </summary>
        [NonSerialized]
        public List<LevelData.LevelDataInfo> scores;
        public bool  useGameMaster=false;
        public bool overrideLevel;
        public LevelData overrideLevelData;
        public bool overrideLevelModifier=false;
        public int overrideLevelModififerValue=0;
        public int maxNumberChestInScene;
        public float protoHealthModPerLevel = 0.2f, protoDamageModPerLevel = 0.2f;
        public float powerFactorPerLevel=1.075f;
        [Range(0f, 1f)] public float protoChanceAttackSkillModPerLevel=1;

        public LevelData GetLevelData(int level)
        {
            // The override wins even when a matching level exists, so every level number maps to
            // the same data.
            if (overrideLevel && overrideLevelData != null) return overrideLevelData;
            var levelData = levelsData.Find(x => x.level == level);
            if (levelData == null)
            {
                // Levels past the end reuse the last entry; an empty levelsData makes
                // Enumerable.Last throw.
                return levelsData.Last();
            }
            return levelData;
        }
        bool ValidateLevelsData(List<LevelData> levelDatas, ref string errorMessage)
        {
            // Requires each entry to sit at the index equal to its level; for levels 0,1,3 the
            // check fails at index 2 and names that entry.
            for (var i = 0; i < levelDatas.Count; i++)
            {
                if (levelDatas[i].level != i)
                {
                    errorMessage = "Level " + levelDatas[i].name + " invalid";
                    return false;
                }
            }
            return true;
        }

        public List<EnemyID> GetAllEnemyIDs()
        {
            List<EnemyID> enemyIDs = new List<EnemyID>();
            foreach (var levelData in levelsData)
            {
                foreach (var enemyID in levelData.GetAllEnemyIDsCurrentLevel())
                {
                    // Removes duplicates across levels and keeps the order in which IDs are first
                    // seen.
                    if (!enemyIDs.Contains(enemyID))
                    {
                        enemyIDs.Add(enemyID);
                    }
                }
            }

            return enemyIDs;
        }

        /// <summary>
        /// Linear in level: at level 5 with 0.2 per level, both healthMod and damageMod are 1.0.
        /// </summary>
        public EnemyStatMod GetStatMod(int level)
        {
            return new EnemyStatMod()
            {
                healthMod = protoHealthModPerLevel * level,
                damageMod = protoDamageModPerLevel * level
            };
        }

        public float GetScaleFactor(int level)
        {
            // Compounds per level: with 1.075, level 2 gives about 1.1556 and level 0 gives 1.
            return Mathf.Pow(powerFactorPerLevel, level);
        }

        void BuildScoreTable()
        {
            scores = levelsData.ConvertAll(x => x.CalculateScore(GetStatMod(x.level), GetScaleFactor(x.level)));
            // Experience is summed as a double and only cast to long when stored, so fractional
            // parts carry over between levels.
            double accumulatedExp = 0;
            int accumulatedGold = 0;
            for (var i = 0; i < scores.Count; i++)
            {
                var score = scores[i];
                accumulatedExp += score.totalExperiences;
                accumulatedGold += score.totalGold;
                score.accumulatedExperiences = (long) accumulatedExp;
                score.accumulatedGold = accumulatedGold;
                // Writes the updated entry back into the list so the running totals are kept
                // whether the list holds copies or references.
                scores[i] = score;
            }
        }

        void Calibrate(LevelScores levelScores)
        {
            foreach (var lvlData in levelsData)
            {
                // Levels are matched by level number, not by position, so the two lists may be
                // ordered differently.
                var scoreIdx = levelScores.scores.FindIndex(x => x.level == lvlData.level);
                if (scoreIdx == -1)
                {
                    Debug.LogWarning("No level idx " + lvlData.level);
                    continue;
                }
                lvlData.BalanceToScore(levelScores.scores[scoreIdx].score);
            }
        }
    }
}
