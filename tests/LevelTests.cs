/*
 * Tests the level-data arithmetic: burst timing, per-mode time windows, enemy counting, per-second
 * partition tables, score, experience and gold totals, balancing counts to a target score, level
 * and score lookups with fallbacks, enemy scoring, difficulty names and room-size searches. The
 * helpers build scriptable objects in memory through So<T>() and register the balance config and
 * manifests under resource paths, because the code under test loads them by path. Any test that
 * scores enemies must call Register first, or no enemy data is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static NORDEVEX.EnemyID;
using static NORDEVEX.SpawnMode;

namespace NORDEVEX.Tests
{
    public class LevelTests : SceneTest
    {
        /// <summary>
        /// Duration defaults to 0 and burst interval to 1, so an Immediate config needs only its id
        /// and count.
        /// </summary>
        static EnemyConfig Cfg(EnemyID id, SpawnMode mode, int n, float dur = 0, float burst = 1) =>
            new EnemyConfig { enemyID = id, enemySpawnMode = mode, maxNumbers = n, spawnDuration = dur, burstInterval = burst };

        static WaveConfig Wave(float start, params EnemyConfig[] cfgs) => new WaveConfig { timeStart = start, enemyConfigs = cfgs.ToList() };

        static LevelData Level(int level, float duration, params WaveConfig[] waves)
        {
            var l = So<LevelData>();
            l.level = level; l.levelDuration = duration; l.waves = waves.ToList();
            return l;
        }

        // Scores 100*0.01 + 3*1 + max(10, 20)*0.1 = 6 per scoreModifier; exp 2..4; gold 2..6 at 0.5.
        static EnemyData Enemy(EnemyID id, float scoreModifier = 1)
        {
            var e = So<EnemyData>();
            e.enemyID = id; e.maxHealth = 100; e.speed = 3; e.damage = 10; e.damageProjectile = 20; e.scoreModifier = scoreModifier;
            e.exp = new ExpRange { minExp = 2, maxExp = 4 };
            e.gold = new RangeChange { range = new Range { min = 2, max = 6 }, chance = 0.5f };
            return e;
        }

        /// <summary>
        /// Weights of 0.01 for health, 1 for speed and 0.1 for damage give the score of 6 stated on
        /// Enemy. The manifest is returned so tests can hand it straight to UpdateScore and
        /// CalculateLevelExperience.
        /// </summary>
        static EnemyManifest Register(params EnemyData[] enemies)
        {
            var config = So<BalanceConfig>();
            config.enemyHealthWeight = 0.01f; config.enemySpeedWeight = 1; config.enemyDamageWeight = 0.1f;
            Resources.Register("BalanceConfig", config);
            var manifest = So<EnemyManifest>();
            manifest.list = enemies.ToList();
            Resources.Register("Manifests/EnemyDataManifest", manifest);
            return manifest;
        }

        [Fact]
        public void BurstTimes_AndTimeRangePerMode()
        {
            // The bursts run from the start time in interval steps and exclude the end: 0, 2, 4
            // for a duration of 5, with no burst at 6. A tiny interval of 0.001 still yields only
            // the start time.
            Assert.Equal(new[] { 0f, 2f, 4f }, LevelData.GenerateBurstTime(0, 2, 5));
            Assert.Equal(new[] { 7f }, LevelData.GenerateBurstTime(7, 0.001f, 5));

            var wave = Wave(2);
            // Each check is a one-second window from t to t + 1, tested against a wave that starts
            // at 2.
            bool In(float t, EnemyConfig c) => LevelData.IsWithinTimeRange(t, t + 1, wave, c);
            var immediate = Cfg(Creep1, Immediate, 1);
            var bySeconds = Cfg(Creep1, BySeconds, 1, dur: 3);       // 2..5, touching ends excluded
            var burst = Cfg(Creep1, Burst, 1, dur: 6, burst: 2);     // bursts at 2, 4, 6
            // The window 2..3 holds the Immediate spawn at 2, but 1..2 only touches it and so
            // misses.
            Assert.Equal((true, false), (In(2, immediate), In(1, immediate)));
            // The window 4..5 lies inside 2..5, while 5..6 and 1..2 only touch the span's ends.
            Assert.Equal((true, false, false), (In(4, bySeconds), In(5, bySeconds), In(1, bySeconds)));
            // The window 6..7 holds the burst at 6; 3..4 holds no burst because 4 is its excluded
            // end; 8..9 is past the last burst.
            Assert.Equal((true, false, false), (In(6, burst), In(3, burst), In(8, burst)));
        }

        [Fact]
        public void EnemyIds_Total_AndPartitionPerSecond()
        {
            // Wave 0 spreads 4 Creep2 over 0..2, 2 per second. Wave 1 bursts 6 Creep1 at 1 and 3,
            // 3 each, plus 5 Creep2 at once at 1.
            var level = Level(0, 4, Wave(0, Cfg(Creep2, BySeconds, 4, dur: 2)),
                Wave(1, Cfg(Creep1, Burst, 6, dur: 4, burst: 2), Cfg(Creep2, Immediate, 5)));
            var manifest = So<LevelDataManifest>();
            manifest.levelsData = new() { level, Level(1, 30, Wave(0, Cfg(Creep3, Immediate, 1), Cfg(Creep1, Immediate, 1))) };
            // The ids come back in first-seen order with no repeats, even though Creep2 appears in
            // both waves.
            Assert.Equal(new[] { Creep2, Creep1 }, level.GetAllEnemyIDsCurrentLevel());
            // Merging across levels appends only Creep3, which is new; Creep1 is already listed.
            Assert.Equal(new[] { Creep2, Creep1, Creep3 }, manifest.GetAllEnemyIDs());
            // 4 + 6 + 5 = 15.
            Assert.Equal(15, level.TotalEnemy());

            var table = level.BuildPartitionTable();
            // A level of 4 seconds gives five groups, because the end second 4 is included.
            Assert.Equal(new float[] { 0, 1, 2, 3, 4 }, table.Select(g => g.startTime));
            // Second 1 holds 2 from the spread, 3 from the first burst and 5 at once, for 10.
            // Second 2 is 0 because the spread ends at 2. Second 3 holds the second burst.
            Assert.Equal(new float[] { 2, 2 + 3 + 5, 0, 3, 0 }, table.Select(g => g.EnemyCount));
            // In second 1 the spread carried over from second 0 is not a starter; the burst and
            // the immediate spawn begin there.
            Assert.Equal(new[] { false, true, true }, table[1].spans.Select(s => s.isStarter));
        }

        [Fact]
        public void CalculateScore_SumsPerSecond()
        {
            var manifest = Register(Enemy(Creep1));
            // Creep1 scores 6 * scale 2 = 12 per enemy; Creep2 is missing from the manifest.
            var level = Level(0, 4, Wave(0, Cfg(Creep1, BySeconds, 4, dur: 2)),
                Wave(2, Cfg(Creep1, Immediate, 3), Cfg(Creep2, Immediate, 5)));
            // Per-second scores are 24 and 24 (2 × 12), then 36 (3 × 12) at second 2. Creep2 adds
            // nothing and seconds 3 and 4 add 0, so the total is averaged over all 5 groups.
            var info = level.CalculateScore(new EnemyStatMod(), 2f);
            Assert.Equal((24 + 24 + 36) / 5f, info.averageScore, 4);
            // Seven Creep1 at a mean exp of 3 give 21, and at a mean gold of 4 with a 0.5 chance
            // give 14. The enemy count of 12 still includes Creep2's 5.
            Assert.Equal((21f, 14, 12), (info.totalExperiences, info.totalGold, info.totalEnemies));

            var group = level.BuildPartitionTable()[2];
            LevelData.UpdateScore(group, manifest, new EnemyStatMod(), 2f);
            LevelData.UpdateScore(group, manifest, new EnemyStatMod(), 2f);
            // Two calls give 72, twice 36, so UpdateScore adds to the group's total instead of
            // resetting it.
            Assert.Equal(72f, group.totalScore, 4);
            // Three Creep1 at a mean of 3 exp give 9; the unlisted Creep2 adds nothing.
            Assert.Equal(9f, LevelData.CalculateLevelExperience(group, manifest), 4);

            level.levelDuration = 1;
            // When the level is cut to one second, the calculation returns a zero average and zero
            // experience.
            info = level.CalculateScore(new EnemyStatMod(), 2f);
            Assert.Equal((0f, 0f), (info.averageScore, info.totalExperiences));
        }

        [Fact]
        public void BalanceToScore_KeepsProportions()
        {
            Register(Enemy(Creep1));
            // Two identical spreads of 1 enemy over 10 seconds; the second is given
            // designatedPower 0.5 below.
            var level = Level(2, 9, Wave(0, Cfg(Creep1, BySeconds, 1, dur: 10), Cfg(Creep1, BySeconds, 1, dur: 10)));
            level.waves[0].enemyConfigs[1].designatedPower = 0.5f;
            var manifest = So<LevelDataManifest>();
            manifest.protoHealthModPerLevel = 0.5f; manifest.protoDamageModPerLevel = 0; manifest.powerFactorPerLevel = 2;
            Resources.Register("Manifests/LevelsDataManifest", manifest);

            // Level 2: (100*2*0.01 + 3 + 2) * 2^2 = 28 per enemy; ten seconds of (a+b)/10 average 2.8(a+b).
            level.BalanceToScore(84);
            // 84 = 2.8(a + b) gives a + b = 30. The 0.5 power on the second config gives it half
            // the first's share, so the counts are 20 and 10.
            Assert.Equal(new[] { 20, 10 }, level.waves[0].enemyConfigs.Select(c => c.maxNumbers));

            // A level that scores nothing (here: 120 s or more) keeps its counts.
            var unscored = Level(2, 120, Wave(0, Cfg(Creep1, BySeconds, 7, dur: 10)));
            unscored.BalanceToScore(84);
            Assert.Equal(7, unscored.waves[0].enemyConfigs[0].maxNumbers);
        }

        [Fact]
        public void LevelLookups_FallbacksAndGrowth()
        {
            LevelData l0 = Level(0, 30), l1 = Level(1, 30), other = Level(9, 30);
            var manifest = So<LevelDataManifest>();
            manifest.levelsData = new() { l0, l1 };
            manifest.overrideLevel = true;
            // overrideLevel without override data still indexes the list, and index 7, past the
            // end, falls back to the last level.
            Assert.Equal((l0, l1), (manifest.GetLevelData(0), manifest.GetLevelData(7)));
            manifest.overrideLevelData = other;
            // Once overrideLevelData is set, it is returned whatever index is asked for.
            Assert.Same(other, manifest.GetLevelData(0));

            var mod = manifest.GetStatMod(5);
            Assert.Equal((1f, 1f), (MathF.Round(mod.healthMod, 4), MathF.Round(mod.damageMod, 4)));
            Assert.Equal(2.061f, manifest.GetScaleFactor(10), 3);

            var scores = So<LevelScores>();
            scores.scores = new() { new() { level = 0, score = 50 }, new() { level = 1, score = 60 } };
            scores.durations = new();
            // An unknown level 9 falls back to the last score, 60. With durations empty,
            // GetLevelDuration reads the score list instead.
            Assert.Equal((50f, 60f, 60f), (scores.GetLevelScore(0).score, scores.GetLevelScore(9).score, scores.GetLevelDuration(3)));
            scores.durations.AddRange(scores.scores);
            // After durations are filled, level 0 reads 50 and level 5, past the end, reads the
            // last entry, 60.
            Assert.Equal((50f, 60f), (scores.GetLevelDuration(0), scores.GetLevelDuration(5)));
            scores.scores.Clear();
            // With no scores left there is no fallback, and the lookup throws.
            Assert.Throws<Exception>(() => scores.GetLevelScore(0));
        }

        [Fact]
        public void EnemyScore_AndManifest()
        {
            var enemy = Enemy(Creep1, scoreModifier: 2);
            var manifest = Register(enemy, Enemy(Creep2), Enemy(Creep1));
            // A health mod of 0.5 raises the health term to 150 × 0.01 = 1.5, so (1.5 + 3 + 2) × 2
            // = 13. Score uses no mod: 6 × 2 = 12.
            Assert.Equal(13f, enemy.CalcScore(new EnemyStatMod { healthMod = 0.5f }), 4);
            Assert.Equal(12f, enemy.Score, 4);
            // With Creep1 listed twice, GetData returns the first entry; an id not in the list
            // gives null.
            Assert.Equal((enemy, null), (manifest.GetData(Creep1), manifest.GetData(Creep3)));
            // Duplicate ids collapse, and manifest order is kept.
            Assert.Equal(new[] { Creep1, Creep2 }, manifest.GetAllEnemyIDs());
        }

        [Fact]
        public void DifficultyNames_AndExpMod()
        {
            var data = So<DifficultyModifierData>();
            data.difficultyID = DifficultyID.Tier2;
            // With no difficulty manifest registered, Name uses a built-in term and NameUI the
            // enum name.
            Assert.Equal(("Hard", "Tier2"), (data.Name, data.NameUI));
            var manifest = So<DifficultyManifest>();
            manifest.definitions = new() { new() { difficultyID = DifficultyID.Tier2, difficultyTerm = "Term", difficultyNameUI = "UI" } };
            Resources.Register("Manifests/DifficultyManifest", manifest);
            // A registered definition for the id overrides both names.
            Assert.Equal(("Term", "UI"), (data.Name, data.NameUI));
            data.difficultyID = DifficultyID.Tier3;
            // Tier3 has no definition, so it falls back again.
            Assert.Equal(("Very Hard", "Tier3"), (data.Name, data.NameUI));

            data.expGainMods = new() { new() { level = 1, expMod = 0.5f } };
            // A level with no entry in expGainMods gets 0.
            Assert.Equal((0.5f, 0f), (data.GetExpMod(1), data.GetExpMod(2)));
        }

        [Fact]
        public void RoomSizes_AndValidDimensions()
        {
            var config = So<GameMasterConfiguration>();
            config.roomSizeStartValue = 20; config.roomSizeScaleValue = 10;
            Assert.Equal((20, 43, 4, 7), (config.GetRoomBaseSize(0), config.GetRoomBaseSize(9), config.GetRoomMinDimension(0), config.GetRoomMinDimension(9)));

            var dims = config.GetAllValidRoomDimensions(40, 0); // area 30..50, sides 4..19, short/long >= 0.5
            Assert.Equal(18, dims.Count);
            // 10×5 has area 50 and a ratio of exactly 0.5, so it is kept. 4×9 has a ratio of 0.44,
            // and 5×11 has area 55, so both are rejected.
            Assert.Equal((true, false, false), (dims.Contains(new(10, 5)), dims.Contains(new(4, 9)), dims.Contains(new(5, 11))));
            // A target of 10 leaves no dimensions that pass the limits.
            Assert.Empty(config.GetAllValidRoomDimensions(10, 0));
        }
    }
}
