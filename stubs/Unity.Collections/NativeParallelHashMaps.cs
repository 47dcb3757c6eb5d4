// Stand-in for Unity.Collections NativeParallelHashMap, NativeParallelMultiHashMap and NativeParallelHashSet (Unity Collections package),
// written for this build; not Unity's code. Backed by managed dictionaries; enumeration order is unspecified, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Unity.Collections.LowLevel.Unsafe;

namespace Unity.Collections.LowLevel.Unsafe
{
    public struct KeyValue<TKey, TValue>
    {
        internal TKey key;
        internal TValue value;
    }
}

namespace Unity.Collections
{
    internal sealed class MapStorage<TKey, TValue>
    {
        internal readonly Dictionary<TKey, TValue> Map = new Dictionary<TKey, TValue>();
        internal readonly NativeStorage State = new NativeStorage();
    }

    public struct NativeParallelHashMap<TKey, TValue> : IDisposable, IEnumerable<KeyValue<TKey, TValue>>
        where TKey : unmanaged, IEquatable<TKey>
        where TValue : unmanaged
    {
        private MapStorage<TKey, TValue> m_HashMapData;

        private Dictionary<TKey, TValue> Map
        {
            get
            {
                NativeStorage.Check(m_HashMapData?.State, "NativeParallelHashMap");
                return m_HashMapData.Map;
            }
        }

        public void Dispose()
        {
            if (m_HashMapData == null)
            {
                return;
            }
            NativeStorage.Check(m_HashMapData.State, "NativeParallelHashMap");
            m_HashMapData.State.Disposed = true;
            m_HashMapData = null;
        }

        public IEnumerator<KeyValue<TKey, TValue>> GetEnumerator()
        {
            foreach (var pair in Map.ToArray())
            {
                yield return new KeyValue<TKey, TValue> { key = pair.Key, value = pair.Value };
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    internal sealed class MultiMapStorage<TKey, TValue>
    {
        // Values per key, in insertion order; lookups walk them newest first.
        internal readonly Dictionary<TKey, List<TValue>> Map = new Dictionary<TKey, List<TValue>>();
        internal readonly NativeStorage State = new NativeStorage();
    }

    public struct NativeParallelMultiHashMap<TKey, TValue> : IDisposable, IEnumerable<KeyValue<TKey, TValue>>
        where TKey : unmanaged, IEquatable<TKey>
        where TValue : unmanaged
    {
        private MultiMapStorage<TKey, TValue> m_MultiHashMapData;

        private MultiMapStorage<TKey, TValue> Data
        {
            get
            {
                NativeStorage.Check(m_MultiHashMapData?.State, "NativeParallelMultiHashMap");
                return m_MultiHashMapData;
            }
        }

        public void Dispose()
        {
            if (m_MultiHashMapData == null)
            {
                return;
            }
            NativeStorage.Check(m_MultiHashMapData.State, "NativeParallelMultiHashMap");
            m_MultiHashMapData.State.Disposed = true;
            m_MultiHashMapData = null;
        }

        public IEnumerator<KeyValue<TKey, TValue>> GetEnumerator()
        {
            var pairs = Data.Map.SelectMany(p => p.Value.Select(v => new KeyValue<TKey, TValue> { key = p.Key, value = v })).ToArray();
            foreach (var pair in pairs)
            {
                yield return pair;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public struct NativeParallelHashSet<T> : IDisposable, IEnumerable<T> where T : unmanaged, IEquatable<T>
    {
        private sealed class SetStorage
        {
            internal readonly HashSet<T> Set = new HashSet<T>();
            internal readonly NativeStorage State = new NativeStorage();
        }

        private SetStorage m_Data;

        private HashSet<T> Set
        {
            get
            {
                NativeStorage.Check(m_Data?.State, "NativeParallelHashSet");
                return m_Data.Set;
            }
        }

        public void Dispose()
        {
            if (m_Data == null)
            {
                return;
            }
            NativeStorage.Check(m_Data.State, "NativeParallelHashSet");
            m_Data.State.Disposed = true;
            m_Data = null;
        }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (var item in Set.ToArray())
            {
                yield return item;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
