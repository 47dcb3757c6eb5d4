using System;

namespace NORDEVEX
{
    /// <summary>
    /// A seeded random source: the same seed gives the same sequence. Integer upper bounds are
    /// inclusive, float ones exclusive.
    /// </summary>
    public class URandom
    {
        private readonly Random _random;

        public URandom(int seed)
        {
            _random = new Random(seed);
        }

        public static URandom CreateSeeded()
        {
            return new URandom(Environment.TickCount);
        }

        public int Next(int min, int max)
        {
            return _random.Next(min, max + 1);
        }

        public int Next(int max)
        {
            return Next(0, max);
        }

        public float NextFloat(float min, float max)
        {
            // The float rounding can reach max itself; a roll stays below it.
            float value = min + (float)_random.NextDouble() * (max - min);
            return value < max ? value : min;
        }
    }
}
