// Stand-in for Unity.Mathematics.quaternion (Unity.Mathematics package), written for this build; not Unity's code.
#pragma warning disable CS8981 // the package's own lower-case type names
using System;

namespace Unity.Mathematics
{
    public struct quaternion : IEquatable<quaternion>
    {
        public float4 value;

        public quaternion(float x, float y, float z, float w)
        {
            value = new float4(x, y, z, w);
        }

        public quaternion(float4 value)
        {
            this.value = value;
        }

        public static readonly quaternion identity = new quaternion(0f, 0f, 0f, 1f);

        public static implicit operator quaternion(UnityEngine.Quaternion q) => new quaternion(q.x, q.y, q.z, q.w);
        public static implicit operator UnityEngine.Quaternion(quaternion q) => new UnityEngine.Quaternion(q.value.x, q.value.y, q.value.z, q.value.w);

        // Angles in radians; the default order applies z, then x, then y, as UnityEngine.Quaternion.Euler does.
        public static quaternion Euler(float3 xyz) => EulerZXY(xyz);
        public static quaternion Euler(float x, float y, float z) => EulerZXY(new float3(x, y, z));

        public static quaternion EulerZXY(float3 xyz)
        {
            return math.mul(RotateY(xyz.y), math.mul(RotateX(xyz.x), RotateZ(xyz.z)));
        }

        public static quaternion EulerXYZ(float3 xyz)
        {
            return math.mul(RotateZ(xyz.z), math.mul(RotateY(xyz.y), RotateX(xyz.x)));
        }

        public static quaternion RotateX(float angle) => new quaternion(math.sin(angle * 0.5f), 0f, 0f, math.cos(angle * 0.5f));
        public static quaternion RotateY(float angle) => new quaternion(0f, math.sin(angle * 0.5f), 0f, math.cos(angle * 0.5f));
        public static quaternion RotateZ(float angle) => new quaternion(0f, 0f, math.sin(angle * 0.5f), math.cos(angle * 0.5f));

        // axis must be normalized; angle in radians.
        public static quaternion AxisAngle(float3 axis, float angle)
        {
            float s = math.sin(angle * 0.5f);
            return new quaternion(axis.x * s, axis.y * s, axis.z * s, math.cos(angle * 0.5f));
        }

        // forward and up need not be normalized but must not be parallel.
        public static quaternion LookRotation(float3 forward, float3 up)
        {
            return UnityEngine.Quaternion.LookRotation(forward, up);
        }

        // Falls back to identity when forward is zero or parallel to up.
        public static quaternion LookRotationSafe(float3 forward, float3 up)
        {
            float3 f = math.normalizesafe(forward);
            float3 r = math.normalizesafe(math.cross(up, f));
            if (math.lengthsq(f) == 0f || math.lengthsq(r) == 0f)
            {
                return identity;
            }
            return UnityEngine.Quaternion.LookRotation(forward, up);
        }

        public bool Equals(quaternion x) => value.Equals(x.value);
        public override bool Equals(object o) => o is quaternion q && Equals(q);
        public override int GetHashCode() => value.GetHashCode();

        public override string ToString()
        {
            return "quaternion(" + value.x.ToString(System.Globalization.CultureInfo.InvariantCulture) + "f, "
                + value.y.ToString(System.Globalization.CultureInfo.InvariantCulture) + "f, "
                + value.z.ToString(System.Globalization.CultureInfo.InvariantCulture) + "f, "
                + value.w.ToString(System.Globalization.CultureInfo.InvariantCulture) + "f)";
        }
    }
}
