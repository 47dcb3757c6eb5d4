using System.Collections.Generic;

namespace NORDEVEX
{
    /// <summary>
    /// The float-weighted twin of ChanceTable: a roll over the sum of the weights picks the entry
    /// whose range holds it.
    /// </summary>
    public class ChancefTable<T>
    {
        private readonly List<(float start, float end, T value)> ranges = new List<(float, float, T)>();
        private float maxRoll;

        public void AddRange(float weight, T value)
        {
            ranges.Add((maxRoll, maxRoll + weight, value));
            maxRoll += weight;
        }

        public T RollWithinMaxRange(URandom rand)
        {
            float roll = rand.NextFloat(0, maxRoll);
            foreach (var range in ranges)
            {
                if (range.start <= roll && range.end > roll)
                    return range.value;
            }
            throw new System.Exception("ChancefTable: internal error: value " + roll + " maxRoll:" + maxRoll);
        }
    }
}
