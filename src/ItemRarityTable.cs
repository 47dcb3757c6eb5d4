/*
 * Rolls item rarity tiers for shops and prices shop rerolls. Tier chances are percentages looked
 * up by shop level. A LuckChance derived from the luck value, scaled by per-tier luck factors,
 * shifts them before they go into a weighted chance table. Every lookup by level or count falls
 * back to the last list entry when there is no exact match. Reroll cost is the starting cost plus
 * the reroll counter times a per-floor growth rate raised to a power.
 */
using NORDEVEX;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using static NORDEVEX.InventoryItemData;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/ItemRarityTable")]
    public class ItemRarityTable : ScriptableObject
    {
        [System.Serializable]
        public class TierChance
        {
            public int level;
            /// <summary>
            /// RollTier never reads tier1. The tier 1 chance is whatever remains after tiers 2–4,
            /// so if tier2..tier4 add up to more than 100 the tier 1 chance clamps to 0.
            /// </summary>
            public float tier1;
            public float tier2;
            public float tier3;
            public float tier4;

            // adjustment value for setting luck
            public float tier1_luckFactor;
            public float tier2_luckFactor;
            public float tier3_luckFactor;
            public float tier4_luckFactor;
        }

        public List<TierChance> tierChances;

        [System.Serializable]
        public class LuckChance
        {
            public int level;
            public float tier1; // unused
            public float tier2;
            public float tier3;
            public float tier4;
            public override string ToString()
            {
                return $"LuckChance({level}, {tier1}, {tier2}, {tier3}, {tier4})";
            }
        }

        public List<LuckChance> luckChances;

        [System.Serializable]
        public class ItemCountRange
        {
            public int weaponCount;
            public int itemMin;
            public int itemMax;
        }

        public List<ItemCountRange> itemCountRanges;

        // Item Count Range
        public ItemCountRange GetItemCountRange(int weaponCount)
        {
            // Matches weaponCount exactly. A count that is not listed gets the last entry.
            int index = itemCountRanges.FindIndex(x => x.weaponCount == weaponCount);
            if (index == -1)
            {
                // An empty list makes the index -1 here, and the access throws.
                return itemCountRanges[itemCountRanges.Count - 1];
            }
            else
            {
                return itemCountRanges[index];
            }

        }

        public LuckChance GetLuckChance(int luck)
        {
            if (luck == 0)
            {
                // Zero luck gives an all-zero LuckChance, so RollTier uses the base chances
                // unchanged.
                return new LuckChance();
            }
            else if (luck<0)
            {
                // Negative luck reuses the entry for |luck| but zeroes tier2 and negates tier3 and
                // tier4, so bad luck can only lower the top two tiers. For luck -2 with an entry
                // of tier3 5 and tier4 2, the result is level -2, tier3 -5, tier4 -2.
                int absLuck = Mathf.Abs(luck);
                int index2 = luckChances.FindIndex(x => x.level == absLuck);
                if (index2 == -1)
                {
                    index2 = luckChances.Count() - 1;
                }

                return new LuckChance() { level = luck, tier1 = 0, tier2 = 0, tier3 = luckChances[index2].tier3 * -1, tier4 = luckChances[index2].tier4 * -1 };
            }
            else
            {
                int index = luckChances.FindIndex(x => x.level == luck);
                if (index == -1)
                {
                    index = luckChances.Count() - 1;
                }

                // Positive luck returns the stored list element itself. A caller that modifies it
                // changes the asset's data, unlike the fresh objects built for zero and negative
                // luck.
                return luckChances[index];
            }
        }

        public ItemRarity RollTier(int shopLevel, LuckChance luckChance, URandom rand, bool debug=false)
        {
            // Get ratio for this shoplevel
            int index = tierChances.FindIndex(x => x.level == shopLevel);
            if (index == -1)
            {
                index = tierChances.Count() - 1;
            }
            var tierChance = tierChances[index];

            ChancefTable<ItemRarity> chanceTable = new ChancefTable<ItemRarity>();

            // Each chance is the base plus the luck factor times the luck shift, clamped to
            // 0..100. For example 20+1*10 gives 30, while 5+2*(-5)=-5 clamps to 0.
            float tier2Chance = Mathf.Clamp(tierChance.tier2 + tierChance.tier2_luckFactor * luckChance.tier2, 0, 100);
            float tier3Chance = Mathf.Clamp(tierChance.tier3 + tierChance.tier3_luckFactor * luckChance.tier3, 0, 100);
			float tier4Chance = Mathf.Clamp(tierChance.tier4 + tierChance.tier4_luckFactor * luckChance.tier4, 0, 100);
			// Tier 1 takes the remainder. With tier2 30, tier3 10 and tier4 2 it gets 58.
			float tier1Chance_raw = Mathf.Clamp(100 - tier2Chance - tier3Chance - tier4Chance, 0, 100);
			
            chanceTable.AddRange(tier1Chance_raw, ItemRarity.Tier1);
            chanceTable.AddRange(tier2Chance, ItemRarity.Tier2);
            chanceTable.AddRange(tier3Chance, ItemRarity.Tier3);
            chanceTable.AddRange(tier4Chance, ItemRarity.Tier4);

            ItemRarity tier = chanceTable.RollWithinMaxRange(rand);

            if (debug) Debug.Log($"RollTier shopLevel {shopLevel} luck {luckChance} tiers {tier1Chance_raw} {tier2Chance} {tier3Chance} {tier4Chance} -> {tier}");

            return tier;
        }

        /// <summary>
        /// Logs one roll for each shop level from 0 to 19, using a freshly seeded generator and the
        /// given luck. Levels past the end of the table all use its last row.
        /// </summary>
        void InspectRollCost(int luck)
        {
            LuckChance luckChance = GetLuckChance(luck);
            URandom rng = URandom.CreateSeeded();
            for (int i = 0; i < 20; i++)
            {
                RollTier(i, luckChance, rng, true);
            }
        }


        public List<int> rollCostTable;
        public int GetStartingRollCost(int shopLevel)
        {
            // Shop levels past the end of the table reuse the last cost.
            if (shopLevel >= rollCostTable.Count)
            {
                return rollCostTable[rollCostTable.Count - 1];
            }
            else
            {
                return rollCostTable[shopLevel];
            }
        }

        [Header("Roll Counter Cost Factor")]
        public float factorIncreasePerFloor = 0.075f;
        public int rollCostPower = 4;
        public int GetRollCostForLevel(int shopLevel, int rollCounter)
        {
            int startCost = GetStartingRollCost(shopLevel);

            // The first roll, at a counter of 0 or below, costs just the starting cost.
            if (rollCounter < 1) return startCost;
            
            // At shop level 10 with the defaults, (1+10*0.075)^4 = 1.75^4 ≈ 9.379. Three rerolls
            // add 28.14, so a starting cost of 5 becomes 33.14, which rounds to 33.
            float cft = Mathf.Pow(1 + shopLevel * factorIncreasePerFloor, rollCostPower);
            var overLevelSurcharge = rollCounter * cft;
            int rollcost = Mathf.RoundToInt(startCost + overLevelSurcharge);

            return rollcost;
        }
    }
}
