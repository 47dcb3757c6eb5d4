/*
 * Holds per-level target scores and a table of per-level durations. BuildScore rebuilds the scores
 * as baseScore × factor^i × (1 + i × increasePerLevel); with the defaults, level 2 gives 50 ×
 * 1.1025 × 1.5 ≈ 82.69. Both getters look up a level by its number and fall back to the last
 * entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
	[CreateAssetMenu(menuName = "Database/LevelScores")]
	public class LevelScores : ScriptableObject
	{
		[Serializable]
		public struct Score
		{
			public int level;
			public float score;
			public float speedMod;
			public float healthMod;
			public float dropChanceMultiplier;
		}
		public float baseScore = 50;
		public float increasePerLevel = 0.25f;
		public List<Score> scores;
		/// <summary>
		/// Reuses the Score struct, but only its level and score fields are read here.
		/// </summary>
		public List<Score> durations;
		public float factor = 1.05f;

		void BuildScore(int levelCount=20)
		{
			scores.Clear();
			for (int i = 0; i < levelCount; i++)
			{
				var factorPower = Mathf.Pow(this.factor, i);
				var value = baseScore * factorPower * (1 + i * increasePerLevel);
				scores.Add(new Score()
				{
					level = i,
					score = value
				});
			}
		}

		public Score GetLevelScore(int level)
		{
			var idx = scores.FindIndex(x => x.level == level);
			if (idx != -1) return scores[idx];
			if (scores.Count > 0) return scores[scores.Count - 1];
			// Reached only when the scores list is empty.
			throw new Exception("No Data Provided");
		}

		/// <summary>
		/// Level 0 - Duration Per Wave or duration for 100% Score
		/// </summary>
		public float GetLevelDuration(int level)
		{
			var idx = durations.FindIndex(x => x.level == level);
			if (idx != -1) return durations[idx].score;
			if (durations.Count > 0)
			{
				return durations[durations.Count - 1].score;
			}
			else
			{
				// An empty durations list defaults to 60.
				return 60;
			}
		}
	}
}
