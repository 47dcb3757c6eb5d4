// Stand-in for Unity.Collections Allocator, NativeArrayOptions and NativeArray<T> (Unity engine / Collections), written for this build; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Unity.Collections
{
    public enum Allocator
    {
        None = 1,
        Temp = 2
    }

    // Shared state behind the native containers, so that struct copies see the same data, as in Unity. Not Unity API.
    internal sealed class NativeStorage
    {
        internal bool Disposed;

        internal static void CheckAllocator(Allocator allocator)
        {
            if (allocator <= Allocator.None)
            {
                throw new ArgumentException("Allocator must be Temp, TempJob, Persistent or registered custom allocator", nameof(allocator));
            }
        }

        internal static void Check(NativeStorage storage, string typeName)
        {
            if (storage == null || storage.Disposed)
            {
                throw new ObjectDisposedException($"The {typeName} has been deallocated, it is not allowed to access it");
            }
        }
    }

    internal sealed class ArrayStorage<T>
    {
        internal T[] Items;
        internal int Length;
        internal readonly NativeStorage State = new NativeStorage();
    }

    public struct NativeArray<T> : IDisposable, IEnumerable<T>, IEquatable<NativeArray<T>> where T : struct
    {
        internal ArrayStorage<T> m_Buffer;

        public int Length
        {
            get
            {
                NativeStorage.Check(m_Buffer?.State, "NativeArray");
                return m_Buffer.Length;
            }
        }

        public T this[int index]
        {
            get
            {
                CheckIndex(index);
                return m_Buffer.Items[index];
            }
            set
            {
                CheckIndex(index);
                m_Buffer.Items[index] = value;
            }
        }

        private void CheckIndex(int index)
        {
            NativeStorage.Check(m_Buffer?.State, "NativeArray");
            if ((uint)index >= (uint)m_Buffer.Length)
            {
                throw new IndexOutOfRangeException($"Index {index} is out of range of '{m_Buffer.Length}' Length.");
            }
        }

        public void Dispose()
        {
            if (m_Buffer == null)
            {
                return;
            }
            NativeStorage.Check(m_Buffer.State, "NativeArray");
            m_Buffer.State.Disposed = true;
            m_Buffer = null;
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

        public bool Equals(NativeArray<T> other)
        {
            return m_Buffer == other.m_Buffer;
        }
    }
}
