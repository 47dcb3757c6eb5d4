// Stand-in for Unity.Collections NativeParallelHashMap, NativeParallelMultiHashMap and NativeParallelHashSet (Unity Collections package),
// written for this build; not Unity's code.
using System;

namespace Unity.Collections
{
    public struct NativeParallelHashMap<TKey, TValue>
        where TKey : unmanaged, IEquatable<TKey>
        where TValue : unmanaged
    {
    }

    public struct NativeParallelMultiHashMap<TKey, TValue>
        where TKey : unmanaged, IEquatable<TKey>
        where TValue : unmanaged
    {
    }

    public struct NativeParallelHashSet<T> where T : unmanaged, IEquatable<T>
    {
    }
}
