using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    // A utility for creating and rolling a weighted chance table. Cannot be used outside of Unity.
    // Example table:
    // 20% fail
    // 60% win
    // 20% lose
    // ChanceTable<eResult> table = new ChanceTable<eResult>();
    // table.AddRange(20, eResult.Fail);
    // table.AddRange(60, eResult.Win);
    // table.AddRange(20, eResult.Lose);
    // eResult result = table.Roll(rand);

    public class ChanceTable<T>
    {
        private class RollRange
        {
            public T      value;
            public RangeInt range;
        }

        private List<RollRange> ranges;
        public int maxRoll;

        public ChanceTable()
        {
            ranges = new List<RollRange>();
        }
        
        public void AddRange(int rangeLength, T value)
        {
            RollRange range = new RollRange();
            range.value = value;
            // Each entry starts at the running total, so entries tile from 0 with no gaps.
            // Example: weights 20, 60, 20 give [0,20), [20,80), [80,100).
            range.range = new RangeInt(maxRoll, rangeLength);
            ranges.Add(range);
            maxRoll += rangeLength;
        }

        /// <summary>
        /// Check before Roll; with no weight there is no range to land in.
        /// </summary>
        public bool CanRoll => ranges.Count > 0 && maxRoll > 0;
        public T Roll(URandom rand)
        {
            int roll = rand.Next(0, maxRoll - 1);
            for (int i = 0; i < ranges.Count; ++i)
            {
                var range = ranges[i].range;
                // Start is inclusive and end exclusive, so a shared boundary belongs to the later
                // entry.
                if (range.start <= roll && range.end > roll)
                    return ranges[i].value;
            }
            throw new System.Exception("ChanceTable: internal error: value "+roll+" maxRoll:"+maxRoll);
        }
    }

}
