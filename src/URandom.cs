using System;

namespace NORDEVEX
{
    /// <summary>
    /// A seeded random source: the same seed gives the same sequence. Upper bounds are inclusive.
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
            return min + (float)_random.NextDouble() * (max - min);
        }
    }
}
