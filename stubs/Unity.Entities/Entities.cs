// Stand-in for Unity.Entities Entity and BlobArray<T> (Unity Entities package), written for this build; not Unity's code.
using System;

namespace Unity.Entities
{
    public struct Entity : IEquatable<Entity>, IComparable<Entity>
    {
        public int Index;
        public int Version;

        public static Entity Null => new Entity();

        public static bool operator ==(Entity lhs, Entity rhs)
        {
            return lhs.Index == rhs.Index && lhs.Version == rhs.Version;
        }

        public static bool operator !=(Entity lhs, Entity rhs)
        {
            return !(lhs == rhs);
        }

        public bool Equals(Entity other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is Entity other && this == other;
        }

        public override int GetHashCode()
        {
            return Index;
        }

        public int CompareTo(Entity other)
        {
            return Index - other.Index;
        }
    }

    // In Unity a BlobArray lives inside a blob asset made by a BlobBuilder; here it wraps a managed array.
    public struct BlobArray<T> where T : struct
    {
        private T[] _items;

        // Stand-in API (not in Unity Entities): makes a blob array over the given items.
        public BlobArray(T[] items)
        {
            _items = items;
        }

        public int Length => _items == null ? 0 : _items.Length;

        public ref T this[int index]
        {
            get
            {
                if (_items == null || (uint)index >= (uint)_items.Length)
                {
                    throw new IndexOutOfRangeException($"Index {index} is out of range of '{Length}' Length.");
                }
                return ref _items[index];
            }
        }
    }
}
