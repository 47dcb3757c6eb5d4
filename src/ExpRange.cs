/*
 * Defines three small serializable value types for reward ranges: an integer experience range, an
 * integer min-max Range, and RangeChange, which pairs a Range with a chance. Each implements
 * IEquatable with field-by-field equality, matching == and != operators, and hash codes built with
 * HashCode.Combine. Equal values therefore hash alike and work as dictionary keys.
 */
using System;
using UnityEngine;

namespace NORDEVEX
{
    [Serializable]
    public struct ExpRange : IEquatable<ExpRange>
    {
        /// <summary>
        /// Bounds are stored as given; nothing here checks that minExp is at most maxExp.
        /// </summary>
        public int minExp;
        public int maxExp;

        public bool Equals(ExpRange other)
        {
            return minExp == other.minExp && maxExp == other.maxExp;
        }

        public override bool Equals(object obj)
        {
            if (obj is ExpRange other)
                return Equals(other);
            return false;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(minExp, maxExp);
        }

        public static bool operator ==(ExpRange a, ExpRange b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(ExpRange a, ExpRange b)
        {
            return !a.Equals(b);
        }

        public override string ToString()
        {
            // Formats, for example, min 1 and max 5 as ExpRange(1,5).
            return $"ExpRange({minExp},{maxExp})";
        }
    }

    [Serializable]
    public struct RangeChange : IEquatable<RangeChange>
    {
        public Range range;
        public float chance;

        public bool Equals(RangeChange other)
        {
            // float.Equals treats two NaN chances as equal, unlike ==, which keeps Equals
            // consistent with GetHashCode.
            return range.Equals(other.range) && chance.Equals(other.chance);
        }

        public override bool Equals(object obj)
        {
            if (obj is RangeChange other)
                return Equals(other);
            return false;
        }

        public override int GetHashCode()
        {
            // Range's own GetHashCode feeds into this hash, so RangeChange hashing matches its
            // Equals.
            return HashCode.Combine(range, chance);
        }

        public static bool operator ==(RangeChange a, RangeChange b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(RangeChange a, RangeChange b)
        {
            return !a.Equals(b);
        }
    }

    /// <summary>
    /// Inside NORDEVEX this type takes precedence over System.Range, even with using System.
    /// </summary>
    [Serializable]
    public struct Range : IEquatable<Range>
    {
        public int min;
        public int max;

        public bool Equals(Range other)
        {
            return min == other.min && max == other.max;
        }

        public override bool Equals(object obj)
        {
            if (obj is Range other)
                return Equals(other);
            return false;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(min, max);
        }

        public static bool operator ==(Range a, Range b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(Range a, Range b)
        {
            return !a.Equals(b);
        }

        public override string ToString()
        {
            return $"Range({min},{max})";
        }
    }
}
