/*
 * Per-difficulty tuning asset that holds multipliers for enemy, elite and boss stats, rewards,
 * colors and per-level experience modifiers. Name and NameUI look up display text in the
 * DifficultyManifest from Resources and fall back to built-in text when it is missing. GetExpMod
 * reads a per-level experience modifier from a list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/DifficultyModifierData")]
    public class DifficultyModifierData : ScriptableObject
    {
        public DifficultyID difficultyID;
        public LevelScores scoreProfile;
        public StapleWaveTemplate stapleWaveTemplate;

        public Sprite icon;

        public float enemyHealthModifier;
        public float enemyDamageModifier;
        public float enemySpeedModifier;
        public float enemyAmountModifier;
        public float enemyLimitMinModifier;
        public float enemyLimitMaxModifier;
        public float eliteHealthModifier;
        public float eliteDamageModifier;
        public float eliteSpeedModifier;
        public float bossHealthModifier;
        public float bossDamageModifier;
        public float bossSpeedModifier;
        public float goldGainModifier;
        public float experienceGainModifier;

        /// <summary>
        /// A drop chance for high tier enemies, set in the inspector.
        /// </summary>
        [Tooltip("Chance high tier enemies will drop titanite")]
        public float materialDropRate;

        public bool NewEnemiesAppearModifier;
        public bool NewElitesAppearModifier;
        public bool isFinalBoss;
        /// <summary>
        /// Reward granted on completion, a pair of material counts.
        /// </summary>
        public GlobalGameData completionReward;

        public string Name
        {
            get
            {
                // Loads "Manifests/DifficultyManifest" from a Resources folder every time the
                // property is read. If the asset is missing, the fallback below is used.
                var manifest = Resources.Load<DifficultyManifest>("Manifests/" + nameof(DifficultyManifest));
                if (manifest != null)
                {
                    // List.Find returns the first definition with this ID, so later duplicates are
                    // ignored.
                    var definition = manifest.definitions.Find(x => x.difficultyID == difficultyID);
                    if (definition != null)
                        return definition.difficultyTerm;
                }

                // Fallback when the manifest or a matching definition is missing: Tier0 to Tier4
                // get fixed English names and any other ID gets its enum name.
                return difficultyID switch
                {
                    DifficultyID.Tier0 => "Easy",
                    DifficultyID.Tier1 => "Normal",
                    DifficultyID.Tier2 => "Hard",
                    DifficultyID.Tier3 => "Very Hard",
                    DifficultyID.Tier4 => "Extreme Hard",
                    _ => difficultyID.ToString()
                };
            }
        }

        public string NameUI
        {
            get
            {
                var manifest = Resources.Load<DifficultyManifest>("Manifests/" + nameof(DifficultyManifest));
                if (manifest != null)
                {
                    var definition = manifest.definitions.Find(x => x.difficultyID == difficultyID);
                    if (definition != null)
                        return definition.difficultyNameUI;
                }

                // Without a manifest entry, the UI name is just the enum name, for example
                // "Tier2".
                return difficultyID.ToString();
            }
        }

        [Header("Color")]
        public Color color;

        public bool clampEnemieSpeed;
        /// <summary>
        /// Clamp values for enemy speed, used together with clampEnemieSpeed.
        /// </summary>
        public VectorStream enemySpeedClampValue;

        #region EXPGainMod

        [Serializable]
        public struct LevelExpGainMod
        {
            public int level;
            public float expMod;
        }

        [Header("EXP Gain Mod")]
        // EXP modifier per level: if no entry is found, the value is 0
        public List<LevelExpGainMod> expGainMods;

        public float GetExpMod(int level)
        {
            // FindIndex returns the first entry for this level, so if the same level appears twice
            // only its first expMod is used.
            var targetInd = expGainMods.FindIndex(x => x.level == level);
            if (targetInd != -1) return expGainMods[targetInd].expMod;
            return 0;
        }

        #endregion
    }
}
