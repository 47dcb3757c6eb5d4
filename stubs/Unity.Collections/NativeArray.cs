// Stand-in for Unity.Collections Allocator and NativeArray<T> (Unity engine / Collections), written for this build; not Unity's code.
namespace Unity.Collections
{
    public enum Allocator
    {
        Temp = 2
    }

    // Shared state behind the native containers, so that struct copies see the same data, as in Unity. Not Unity API.
    internal sealed class ArrayStorage<T>
    {
        internal T[] Items;
        internal int Length;
    }

    public struct NativeArray<T> where T : struct
    {
    }
}
