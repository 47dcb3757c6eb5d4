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
            m_ListData = new ArrayStorage<T> { Items = new T[initialCapacity], Length = 0 };
        }

        public int Length
        {
            get => m_ListData.Length;
        }

        public T this[int index]
        {
            get => ElementAt(index);
            set => ElementAt(index) = value;
        }

        public ref T ElementAt(int index)
        {
            return ref m_ListData.Items[index];
        }

        /// <summary>
        /// Add never grows the storage here, so adding past initialCapacity throws; Unity's
        /// NativeList resizes itself.
        /// </summary>
        public void Add(in T value)
        {
            m_ListData.Items[m_ListData.Length++] = value;
        }

        public void Dispose()
        {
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
