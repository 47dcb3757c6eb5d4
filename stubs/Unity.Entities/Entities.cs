// Stand-in for Unity.Entities Entity and BlobArray<T> (Unity Entities package), written for this build; not Unity's code.
namespace Unity.Entities
{
    public struct Entity
    {
        public static Entity Null => new Entity();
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

        public int Length => _items.Length;

        public ref T this[int index]
        {
            get
            {
                return ref _items[index];
            }
        }
    }
}
