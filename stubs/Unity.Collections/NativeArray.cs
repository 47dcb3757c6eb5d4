// Stand-in for Unity.Collections Allocator, NativeArrayOptions and NativeArray<T> (Unity engine / Collections), written for this build; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Unity.Collections
{
    public enum Allocator
    {
        Invalid = 0,
        None = 1,
        Temp = 2,
        TempJob = 3,
        Persistent = 4,
        AudioKernel = 5
    }

    public enum NativeArrayOptions
    {
        UninitializedMemory = 0,
        ClearMemory = 1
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

        public NativeArray(int length, Allocator allocator, NativeArrayOptions options = NativeArrayOptions.ClearMemory)
        {
            NativeStorage.CheckAllocator(allocator);
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(length), "Length must be >= 0");
            }
            m_Buffer = new ArrayStorage<T> { Items = new T[length], Length = length };
        }

        public NativeArray(T[] array, Allocator allocator) : this(array.Length, allocator)
        {
            Array.Copy(array, m_Buffer.Items, array.Length);
        }

        public NativeArray(NativeArray<T> array, Allocator allocator) : this(array.ToArray(), allocator)
        {
        }

        // A view over another container's items (NativeList.AsArray). Not Unity API.
        internal NativeArray(ArrayStorage<T> view)
        {
            m_Buffer = view;
        }

        public bool IsCreated => m_Buffer != null;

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

        public T[] ToArray()
        {
            var result = new T[Length];
            Array.Copy(m_Buffer.Items, result, result.Length);
            return result;
        }

        public void CopyFrom(T[] array)
        {
            if (array.Length != Length)
            {
                throw new ArgumentException("source and destination length must be the same");
            }
            Array.Copy(array, m_Buffer.Items, array.Length);
        }

        public void CopyTo(T[] array)
        {
            if (array.Length != Length)
            {
                throw new ArgumentException("source and destination length must be the same");
            }
            Array.Copy(m_Buffer.Items, array, array.Length);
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

        public override bool Equals(object obj)
        {
            return obj is NativeArray<T> other && Equals(other);
        }

        public override int GetHashCode()
        {
            return m_Buffer == null ? 0 : m_Buffer.GetHashCode();
        }

        public static bool operator ==(NativeArray<T> left, NativeArray<T> right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(NativeArray<T> left, NativeArray<T> right)
        {
            return !left.Equals(right);
        }
    }
}
