// Stand-in for Unity.Collections.NativeList<T> (Unity Collections package), written for this build; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Unity.Collections
{
    public struct NativeList<T> : IDisposable, IEnumerable<T> where T : unmanaged
    {
        private ArrayStorage<T> m_ListData;

        public NativeList(int initialCapacity, Allocator allocator)
        {
            NativeStorage.CheckAllocator(allocator);
            if (initialCapacity < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(initialCapacity), "Capacity must be >= 0");
            }
            m_ListData = new ArrayStorage<T> { Items = new T[Math.Max(1, initialCapacity)], Length = 0 };
        }

        private ArrayStorage<T> Data
        {
            get
            {
                NativeStorage.Check(m_ListData?.State, "NativeList");
                return m_ListData;
            }
        }

        public int Length
        {
            get => Data.Length;
            set
            {
                Capacity = Math.Max(Capacity, value);
                if (value < Data.Length)
                {
                    Array.Clear(Data.Items, value, Data.Length - value);
                }
                Data.Length = value;
            }
        }

        public int Capacity
        {
            get => Data.Items.Length;
            set
            {
                if (value < Data.Length)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), "Capacity must be >= Length");
                }
                if (value != Data.Items.Length)
                {
                    var items = new T[Math.Max(1, value)];
                    Array.Copy(Data.Items, items, Data.Length);
                    Data.Items = items;
                }
            }
        }

        public T this[int index]
        {
            get => ElementAt(index);
            set => ElementAt(index) = value;
        }

        public ref T ElementAt(int index)
        {
            var data = Data;
            if ((uint)index >= (uint)data.Length)
            {
                throw new IndexOutOfRangeException($"Index {index} is out of range in NativeList of '{data.Length}' Length.");
            }
            return ref data.Items[index];
        }

        public void Add(in T value)
        {
            var data = Data;
            if (data.Length == data.Items.Length)
            {
                Capacity = data.Items.Length * 2;
            }
            data.Items[data.Length++] = value;
        }

        public void Dispose()
        {
            if (m_ListData == null)
            {
                return;
            }
            NativeStorage.Check(m_ListData.State, "NativeList");
            m_ListData.State.Disposed = true;
            m_ListData = null;
        }

        public IEnumerator<T> GetEnumerator()
        {
            int length = Length;
            for (int i = 0; i < length; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
