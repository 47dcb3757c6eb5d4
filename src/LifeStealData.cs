/*
 * Identifies a life-steal source by an integer instance id alone. Equality, both operators and the
 * hash code use only that id, so two values with the same id are interchangeable as dictionary or
 * set keys.
 */
using System;

namespace NORDEVEX
{
    public readonly struct LifeStealData : IEquatable<LifeStealData>
    {
        public readonly int instanceID;

        public LifeStealData(int instanceID)
        {
            this.instanceID = instanceID;
        }

        public bool Equals(LifeStealData other)
        {
            return instanceID == other.instanceID;
        }

        public override bool Equals(object obj)
        {
            return obj is LifeStealData other && Equals(other);
        }

        public override int GetHashCode()
        {
            return instanceID;
        }

        public static bool operator ==(LifeStealData left, LifeStealData right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(LifeStealData left, LifeStealData right)
        {
            return !left.Equals(right);
        }
    }
}
