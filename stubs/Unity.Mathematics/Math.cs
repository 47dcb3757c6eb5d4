// Stand-in for Unity.Mathematics.math (Unity.Mathematics package), written for this build; not Unity's code.
#pragma warning disable CS8981 // the package's own lower-case type names
using System;

namespace Unity.Mathematics
{
    public static class math
    {
        public static int min(int a, int b) => a < b ? a : b;
        public static float min(float a, float b) => float.IsNaN(b) || a < b ? a : b;
        public static int max(int a, int b) => a > b ? a : b;
        public static float max(float a, float b) => float.IsNaN(b) || a > b ? a : b;

        public static int clamp(int x, int a, int b) => max(a, min(b, x));
        public static float clamp(float x, float a, float b) => max(a, min(b, x));

        public static float lerp(float x, float y, float s) => x + s * (y - x);
        public static float3 lerp(float3 x, float3 y, float s) => x + s * (y - x);
        public static float unlerp(float a, float b, float x) => (x - a) / (b - a);

        public static float floor(float x) => (float)Math.Floor(x);
    }
}
