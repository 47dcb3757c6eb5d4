/*
 * Exercises weighted random picks and the rarity lookups used when rolling items. Every test seeds
 * its own URandom, so the same rolls come up on each run. One helper draws a fixed number of
 * results from a single generator. Another helper builds an ItemRarityTable with two rows each of
 * luck, tier and item-count data, plus a two-entry roll-cost list that several tests read.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace NORDEVEX.Tests
{
    public class ChanceTests : SceneTest
    {
        /// <summary>
        /// All count draws share one generator, so each call takes the next value in the seeded
        /// sequence instead of repeating the first.
        /// </summary>
        private static List<T> Rolls<T>(System.Func<URandom, T> roll, int seed, int count)
        {
            var rand = new URandom(seed);
            return Enumerable.Range(0, count).Select(_ => roll(rand)).ToList();
        }

        [Fact]
        public void ChanceTable_WeightsDecideThePick()
        {
            var table = new ChanceTable<string>();
            table.AddRange(0, "never");
            table.AddRange(20, "rare");
            table.AddRange(80, "common");
            // The weights 0, 20 and 80 add up to 100. Over 2000 rolls, "rare" should come up about
            // 400 times, and the check below allows 300 to 500.
            var rolls = Rolls(table.Roll, 7, 2000);
            Assert.DoesNotContain("never", rolls);
            Assert.InRange(rolls.Count(r => r == "rare"), 300, 500);
        }

        /// <summary>
        /// Builds a fresh table for each test that calls it, so no test can change another test's
        /// rows.
        /// </summary>
        private static ItemRarityTable RarityTable()
        {
            var table = ScriptableObject.CreateInstance<ItemRarityTable>();
            table.luckChances = new List<ItemRarityTable.LuckChance>
            {
                new ItemRarityTable.LuckChance { level = 3, tier2 = 5, tier3 = 4, tier4 = 2 },
                new ItemRarityTable.LuckChance { level = 5, tier2 = 9, tier3 = 7, tier4 = 3 },
            };
            table.tierChances = new List<ItemRarityTable.TierChance>
            {
                new ItemRarityTable.TierChance { level = 0, tier2 = 0, tier3 = 0, tier4 = 0 },
                new ItemRarityTable.TierChance { level = 1, tier2 = 0, tier3 = 0, tier4 = 100 },
            };
            table.itemCountRanges = new List<ItemRarityTable.ItemCountRange>
            {
                new ItemRarityTable.ItemCountRange { weaponCount = 1, itemMin = 1, itemMax = 2 },
                new ItemRarityTable.ItemCountRange { weaponCount = 2, itemMin = 3, itemMax = 4 },
            };
            table.rollCostTable = new List<int> { 5, 20 };
            return table;
        }

        [Fact]
        public void ItemRarityTable_LuckChance_ZeroNegativeAndPastTheTable()
        {
            var table = RarityTable();
            // Level 0 is expected to add nothing to any tier.
            var zero = table.GetLuckChance(0);
            Assert.Equal((0f, 0f, 0f), (zero.tier2, zero.tier3, zero.tier4));

            // The expected values for level -3 are tier3 -4 and tier4 -2, the level-3 row with its
            // signs flipped. tier2 stays 0 and the level stays -3.
            var negative = table.GetLuckChance(-3);
            Assert.Equal((-3, 0f, -4f, -2f), (negative.level, negative.tier2, negative.tier3, negative.tier4));

            // Level 4 has no row of its own and resolves to the level-5 row. Level -9 is past the
            // table and still yields -7 from the last row's tier3.
            Assert.Equal(5, table.GetLuckChance(4).level);
            Assert.Equal(-7f, table.GetLuckChance(-9).tier3);
        }

        [Fact]
        public void ItemRarityTable_RollTier_FollowsTheShopLevelRow()
        {
            var table = RarityTable();
            var rand = new URandom(11);
            // The level-0 luck row adds nothing, so only the shop-level row decides the tier.
            var luck = table.GetLuckChance(0);
            // The level-0 tier row is all zeros, so every roll falls back to Tier1. The level-1
            // row puts all 100 on tier4, so every roll is Tier4.
            Assert.All(Enumerable.Range(0, 50), _ => Assert.Equal(ItemRarity.Tier1, table.RollTier(0, luck, rand)));
            Assert.All(Enumerable.Range(0, 50), _ => Assert.Equal(ItemRarity.Tier4, table.RollTier(1, luck, rand)));
            // Shop level 9 is past the table and is expected to use the last row, so it still
            // gives Tier4.
            Assert.Equal(ItemRarity.Tier4, table.RollTier(9, luck, rand));
        }

        [Fact]
        public void ItemRarityTable_CountRangeAndRollCost()
        {
            var table = RarityTable();
            // A weapon count of 2 matches the second row. A count of 7 has no row and takes the
            // last row's itemMax of 4.
            Assert.Equal(3, table.GetItemCountRange(2).itemMin);
            Assert.Equal(4, table.GetItemCountRange(7).itemMax);

            // These are the expected costs from the list {5, 20} for the given level and second
            // argument: 20, 20 and 39.
            Assert.Equal(20, table.GetRollCostForLevel(1, 0));
            Assert.Equal(20, table.GetRollCostForLevel(8, -1));
            Assert.Equal(39, table.GetRollCostForLevel(10, 2));
        }

        [Fact]
        public void MusicClipBundle_PicksByWeight()
        {
            var bundle = ScriptableObject.CreateInstance<MusicClipBundle>();
            // With no clips at all, Pick returns null.
            Assert.Null(bundle.Pick(new URandom(1)));
            var quiet = new MusicClip { chanceInPlaylist = 0 };
            var loud = new MusicClip { chanceInPlaylist = 1 };
            bundle.musicClips = new List<MusicClip> { quiet };
            // A single clip is returned even though its weight is zero.
            Assert.Same(quiet, bundle.Pick(new URandom(1)));
            bundle.musicClips.Add(loud);
            // Seed 20844's 205th float rounds up to the total weight; the roll must still land.
            Assert.All(Rolls(bundle.Pick, 20844, 205), clip => Assert.Same(loud, clip));
        }
    }
}
