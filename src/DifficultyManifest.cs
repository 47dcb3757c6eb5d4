/*
 * Asset that lists the display terms for each difficulty and the difficulty modifier assets that
 * belong to each game level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    #region DifficultyDefinition
    [System.Serializable]
    public class LevelDifficulty
    {
        /// <summary>
        /// Level that the modifier assets in difficulties belong to.
        /// </summary>
        public GameLevel gameLevel;
        public List<DifficultyModifierData> difficulties;
    }
    [System.Serializable]
    public class DifficultyDefinition
    {
        public DifficultyID difficultyID;
        /// <summary>
        /// Term and UI name that DifficultyModifierData.Name and NameUI return for a matching
        /// difficultyID.
        /// </summary>
        public string difficultyTerm;
        public string difficultyNameUI;
    }
    #endregion
    #region DifficultyManifest

    [CreateAssetMenu(menuName = "Database/DifficultyManifest")]
    public class DifficultyManifest : ScriptableObject
    {
        public List<DifficultyDefinition> definitions;
        public List<LevelDifficulty> levels;
    }
    #endregion
}
