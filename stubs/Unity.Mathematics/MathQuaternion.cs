// Stand-in for Unity.Mathematics.quaternion (Unity.Mathematics package), written for this build; not Unity's code.
#pragma warning disable CS8981 // the package's own lower-case type names

namespace Unity.Mathematics
{
    public struct quaternion
    {
    }
}
