// Stand-in for Unity.Mathematics.math (Unity.Mathematics package), written for this build; not Unity's code.
#pragma warning disable CS8981 // the package's own lower-case type names
using System;

namespace Unity.Mathematics
{
    public static class math
    {
        public const float PI = 3.14159265358979323846f;
        public const float E = 2.71828182845904523536f;
        public const float EPSILON = 1.1920929e-7f;
        public const float TODEGREES = 57.29577951308232f;
        public const float TORADIANS = 0.017453292519943296f;

        public static int min(int a, int b) => a < b ? a : b;
        public static float min(float a, float b) => float.IsNaN(b) || a < b ? a : b;
        public static float2 min(float2 a, float2 b) => new float2(min(a.x, b.x), min(a.y, b.y));
        public static float3 min(float3 a, float3 b) => new float3(min(a.x, b.x), min(a.y, b.y), min(a.z, b.z));
        public static int max(int a, int b) => a > b ? a : b;
        public static float max(float a, float b) => float.IsNaN(b) || a > b ? a : b;
        public static float2 max(float2 a, float2 b) => new float2(max(a.x, b.x), max(a.y, b.y));
        public static float3 max(float3 a, float3 b) => new float3(max(a.x, b.x), max(a.y, b.y), max(a.z, b.z));

        public static int clamp(int x, int a, int b) => max(a, min(b, x));
        public static float clamp(float x, float a, float b) => max(a, min(b, x));
        public static float2 clamp(float2 x, float2 a, float2 b) => max(a, min(b, x));
        public static float3 clamp(float3 x, float3 a, float3 b) => max(a, min(b, x));
        public static float saturate(float x) => clamp(x, 0f, 1f);

        public static float lerp(float x, float y, float s) => x + s * (y - x);
        public static float2 lerp(float2 x, float2 y, float s) => x + s * (y - x);
        public static float3 lerp(float3 x, float3 y, float s) => x + s * (y - x);
        public static float4 lerp(float4 x, float4 y, float s) => x + s * (y - x);
        public static float unlerp(float a, float b, float x) => (x - a) / (b - a);
        public static float remap(float a, float b, float c, float d, float x) => lerp(c, d, unlerp(a, b, x));

        public static int abs(int x) => Math.Abs(x);
        public static float abs(float x) => Math.Abs(x);
        public static float3 abs(float3 x) => new float3(Math.Abs(x.x), Math.Abs(x.y), Math.Abs(x.z));
        public static float floor(float x) => (float)Math.Floor(x);
        public static float3 floor(float3 x) => new float3(floor(x.x), floor(x.y), floor(x.z));
        public static float ceil(float x) => (float)Math.Ceiling(x);
        public static float round(float x) => (float)Math.Round(x);
        public static float frac(float x) => x - floor(x);
        public static float sign(float x) => x > 0f ? 1f : x < 0f ? -1f : 0f;
        public static float sqrt(float x) => (float)Math.Sqrt(x);
        public static float rsqrt(float x) => 1f / sqrt(x);
        public static float pow(float x, float y) => (float)Math.Pow(x, y);
        public static float exp(float x) => (float)Math.Exp(x);
        public static float log(float x) => (float)Math.Log(x);
        public static float sin(float x) => (float)Math.Sin(x);
        public static float cos(float x) => (float)Math.Cos(x);
        public static float tan(float x) => (float)Math.Tan(x);
        public static float asin(float x) => (float)Math.Asin(x);
        public static float acos(float x) => (float)Math.Acos(x);
        public static float atan(float x) => (float)Math.Atan(x);
        public static float atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float radians(float x) => x * TORADIANS;
        public static float degrees(float x) => x * TODEGREES;

        public static float dot(float2 x, float2 y) => x.x * y.x + x.y * y.y;
        public static float dot(float3 x, float3 y) => x.x * y.x + x.y * y.y + x.z * y.z;
        public static float dot(float4 x, float4 y) => x.x * y.x + x.y * y.y + x.z * y.z + x.w * y.w;
        public static float3 cross(float3 x, float3 y) => new float3(x.y * y.z - x.z * y.y, x.z * y.x - x.x * y.z, x.x * y.y - x.y * y.x);

        public static float lengthsq(float2 x) => dot(x, x);
        public static float lengthsq(float3 x) => dot(x, x);
        public static float length(float2 x) => sqrt(dot(x, x));
        public static float length(float3 x) => sqrt(dot(x, x));
        public static float distance(float2 x, float2 y) => length(y - x);
        public static float distance(float3 x, float3 y) => length(y - x);
        public static float distancesq(float2 x, float2 y) => lengthsq(y - x);
        public static float distancesq(float3 x, float3 y) => lengthsq(y - x);
        public static float2 normalize(float2 x) => x * rsqrt(dot(x, x));
        public static float3 normalize(float3 x) => x * rsqrt(dot(x, x));

        // Zero (or defaultvalue) instead of NaN for a vector too short to normalize.
        public static float2 normalizesafe(float2 x, float2 defaultvalue = new float2())
        {
            float len = dot(x, x);
            return len > 1.175494351e-38f ? x * rsqrt(len) : defaultvalue;
        }

        public static float3 normalizesafe(float3 x, float3 defaultvalue = new float3())
        {
            float len = dot(x, x);
            return len > 1.175494351e-38f ? x * rsqrt(len) : defaultvalue;
        }

        public static quaternion mul(quaternion a, quaternion b)
        {
            float4 p = a.value;
            float4 q = b.value;
            return new quaternion(
                p.w * q.x + p.x * q.w + p.y * q.z - p.z * q.y,
                p.w * q.y - p.x * q.z + p.y * q.w + p.z * q.x,
                p.w * q.z + p.x * q.y - p.y * q.x + p.z * q.w,
                p.w * q.w - p.x * q.x - p.y * q.y - p.z * q.z);
        }

        public static float3 mul(quaternion q, float3 v) => rotate(q, v);

        public static float3 rotate(quaternion q, float3 v)
        {
            float3 u = new float3(q.value.x, q.value.y, q.value.z);
            float3 t = 2f * cross(u, v);
            return v + q.value.w * t + cross(u, t);
        }

        public static quaternion conjugate(quaternion q) => new quaternion(-q.value.x, -q.value.y, -q.value.z, q.value.w);

        public static quaternion inverse(quaternion q)
        {
            float4 x = q.value;
            return new quaternion(new float4(-x.x, -x.y, -x.z, x.w) * (1f / dot(x, x)));
        }

        public static float dot(quaternion a, quaternion b) => dot(a.value, b.value);
        public static quaternion normalize(quaternion q) => new quaternion(q.value * rsqrt(dot(q.value, q.value)));

        public static quaternion nlerp(quaternion q1, quaternion q2, float t)
        {
            float d = dot(q1, q2);
            float4 b = d < 0f ? -q2.value : q2.value;
            return normalize(new quaternion(q1.value + t * (b - q1.value)));
        }

        public static quaternion slerp(quaternion q1, quaternion q2, float t)
        {
            return UnityEngine.Quaternion.SlerpUnclamped(q1, q2, t);
        }

        public static float3 forward(quaternion q) => rotate(q, new float3(0f, 0f, 1f));
    }
}
