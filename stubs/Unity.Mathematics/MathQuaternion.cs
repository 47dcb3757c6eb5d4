// Stand-in for Unity.Mathematics.quaternion (Unity.Mathematics package), written for this build; not Unity's code.
#pragma warning disable CS8981 // the package's own lower-case type names
using System;

namespace Unity.Mathematics
{
    public struct quaternion : IEquatable<quaternion>
    {
        public float4 value;

        public bool Equals(quaternion x) => value.Equals(x.value);
    }
}
