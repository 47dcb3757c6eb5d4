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

        public TKey Key => key;
        public TValue Value => value;
    }
}

namespace Unity.Collections
{
    internal sealed class MapStorage<TKey, TValue>
    {
        internal readonly Dictionary<TKey, TValue> Map = new Dictionary<TKey, TValue>();
        internal readonly NativeStorage State = new NativeStorage();
        internal int Capacity;
    }

    public struct NativeParallelHashMap<TKey, TValue> : IDisposable, IEnumerable<KeyValue<TKey, TValue>>
        where TKey : unmanaged, IEquatable<TKey>
        where TValue : unmanaged
    {
        private MapStorage<TKey, TValue> m_HashMapData;

        public NativeParallelHashMap(int capacity, Allocator allocator)
        {
            NativeStorage.CheckAllocator(allocator);
            m_HashMapData = new MapStorage<TKey, TValue> { Capacity = capacity };
        }

        private Dictionary<TKey, TValue> Map
        {
            get
            {
                NativeStorage.Check(m_HashMapData?.State, "NativeParallelHashMap");
                return m_HashMapData.Map;
            }
        }

        public bool IsCreated => m_HashMapData != null;
        public bool IsEmpty => Map.Count == 0;

        public int Capacity
        {
            get => Math.Max(Map.Count, m_HashMapData.Capacity);
            set => m_HashMapData.Capacity = Math.Max(value, Map.Count);
        }

        public int Count()
        {
            return Map.Count;
        }

        public void Clear()
        {
            Map.Clear();
        }

        public bool TryAdd(TKey key, TValue item)
        {
            return Map.TryAdd(key, item);
        }

        public void Add(TKey key, TValue item)
        {
            if (!Map.TryAdd(key, item))
            {
                throw new ArgumentException($"An item with the same key has already been added: {key}");
            }
        }

        public bool Remove(TKey key)
        {
            return Map.Remove(key);
        }

        public bool TryGetValue(TKey key, out TValue item)
        {
            return Map.TryGetValue(key, out item);
        }

        public bool ContainsKey(TKey key)
        {
            return Map.ContainsKey(key);
        }

        public TValue this[TKey key]
        {
            get
            {
                if (Map.TryGetValue(key, out var value))
                {
                    return value;
                }
                throw new ArgumentException($"Key: {key} is not present in the NativeParallelHashMap.");
            }
            set => Map[key] = value;
        }

        public NativeArray<TKey> GetKeyArray(Allocator allocator)
        {
            return new NativeArray<TKey>(Map.Keys.ToArray(), allocator);
        }

        public NativeArray<TValue> GetValueArray(Allocator allocator)
        {
            return new NativeArray<TValue>(Map.Values.ToArray(), allocator);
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

    public struct NativeParallelMultiHashMapIterator<TKey> where TKey : unmanaged
    {
        internal TKey key;
        internal int NextEntryIndex;
        internal int EntryIndex;

        public int GetEntryIndex()
        {
            return EntryIndex;
        }
    }

    internal sealed class MultiMapStorage<TKey, TValue>
    {
        // Values per key, in insertion order; lookups walk them newest first.
        internal readonly Dictionary<TKey, List<TValue>> Map = new Dictionary<TKey, List<TValue>>();
        internal readonly NativeStorage State = new NativeStorage();
        internal int Count;
        internal int Capacity;
    }

    public struct NativeParallelMultiHashMap<TKey, TValue> : IDisposable, IEnumerable<KeyValue<TKey, TValue>>
        where TKey : unmanaged, IEquatable<TKey>
        where TValue : unmanaged
    {
        private MultiMapStorage<TKey, TValue> m_MultiHashMapData;

        public NativeParallelMultiHashMap(int capacity, Allocator allocator)
        {
            NativeStorage.CheckAllocator(allocator);
            m_MultiHashMapData = new MultiMapStorage<TKey, TValue> { Capacity = capacity };
        }

        private MultiMapStorage<TKey, TValue> Data
        {
            get
            {
                NativeStorage.Check(m_MultiHashMapData?.State, "NativeParallelMultiHashMap");
                return m_MultiHashMapData;
            }
        }

        public bool IsCreated => m_MultiHashMapData != null;
        public bool IsEmpty => Data.Count == 0;

        public int Capacity
        {
            get => Math.Max(Data.Count, Data.Capacity);
            set => Data.Capacity = Math.Max(value, Data.Count);
        }

        public int Count()
        {
            return Data.Count;
        }

        public void Clear()
        {
            Data.Map.Clear();
            Data.Count = 0;
        }

        public void Add(TKey key, TValue item)
        {
            if (!Data.Map.TryGetValue(key, out var list))
            {
                Data.Map[key] = list = new List<TValue>();
            }
            list.Add(item);
            Data.Count++;
        }

        public int Remove(TKey key)
        {
            if (!Data.Map.TryGetValue(key, out var list))
            {
                return 0;
            }
            Data.Map.Remove(key);
            Data.Count -= list.Count;
            return list.Count;
        }

        public bool ContainsKey(TKey key)
        {
            return Data.Map.ContainsKey(key);
        }

        public int CountValuesForKey(TKey key)
        {
            return Data.Map.TryGetValue(key, out var list) ? list.Count : 0;
        }

        public bool TryGetFirstValue(TKey key, out TValue item, out NativeParallelMultiHashMapIterator<TKey> it)
        {
            it = new NativeParallelMultiHashMapIterator<TKey> { key = key, EntryIndex = -1 };
            if (Data.Map.TryGetValue(key, out var list) && list.Count > 0)
            {
                it.NextEntryIndex = list.Count - 1;
                return TryGetNextValue(out item, ref it);
            }
            item = default;
            return false;
        }

        public bool TryGetNextValue(out TValue item, ref NativeParallelMultiHashMapIterator<TKey> it)
        {
            if (Data.Map.TryGetValue(it.key, out var list) && it.NextEntryIndex >= 0 && it.NextEntryIndex < list.Count)
            {
                it.EntryIndex = it.NextEntryIndex;
                item = list[it.NextEntryIndex--];
                return true;
            }
            it.EntryIndex = -1;
            item = default;
            return false;
        }

        public Enumerator GetValuesForKey(TKey key)
        {
            var values = Data.Map.TryGetValue(key, out var list) ? list.ToArray() : new TValue[0];
            Array.Reverse(values);
            return new Enumerator(values);
        }

        public NativeArray<TKey> GetKeyArray(Allocator allocator)
        {
            var keys = new List<TKey>();
            foreach (var pair in Data.Map)
            {
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    keys.Add(pair.Key);
                }
            }
            return new NativeArray<TKey>(keys.ToArray(), allocator);
        }

        public NativeArray<TValue> GetValueArray(Allocator allocator)
        {
            return new NativeArray<TValue>(Data.Map.Values.SelectMany(v => v).ToArray(), allocator);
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

        public struct Enumerator : IEnumerator<TValue>
        {
            private readonly TValue[] _values;
            private int _index;

            internal Enumerator(TValue[] values)
            {
                _values = values;
                _index = -1;
            }

            public TValue Current => _values[_index];
            object IEnumerator.Current => Current;

            public bool MoveNext()
            {
                return ++_index < _values.Length;
            }

            public void Reset()
            {
                _index = -1;
            }

            public void Dispose()
            {
            }

            public Enumerator GetEnumerator()
            {
                return this;
            }
        }
    }

    public struct NativeParallelHashSet<T> : IDisposable, IEnumerable<T> where T : unmanaged, IEquatable<T>
    {
        private sealed class SetStorage
        {
            internal readonly HashSet<T> Set = new HashSet<T>();
            internal readonly NativeStorage State = new NativeStorage();
            internal int Capacity;
        }

        private SetStorage m_Data;

        public NativeParallelHashSet(int capacity, Allocator allocator)
        {
            NativeStorage.CheckAllocator(allocator);
            m_Data = new SetStorage { Capacity = capacity };
        }

        private HashSet<T> Set
        {
            get
            {
                NativeStorage.Check(m_Data?.State, "NativeParallelHashSet");
                return m_Data.Set;
            }
        }

        public bool IsCreated => m_Data != null;
        public bool IsEmpty => Set.Count == 0;

        public int Capacity
        {
            get => Math.Max(Set.Count, m_Data.Capacity);
            set => m_Data.Capacity = Math.Max(value, Set.Count);
        }

        public int Count()
        {
            return Set.Count;
        }

        public void Clear()
        {
            Set.Clear();
        }

        public bool Add(T item)
        {
            return Set.Add(item);
        }

        public bool Remove(T item)
        {
            return Set.Remove(item);
        }

        public bool Contains(T item)
        {
            return Set.Contains(item);
        }

        public NativeArray<T> ToNativeArray(Allocator allocator)
        {
            return new NativeArray<T>(Set.ToArray(), allocator);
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
