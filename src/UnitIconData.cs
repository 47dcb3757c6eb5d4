using Unity.Entities;
using Unity.Mathematics;

namespace NORDEVEX
{
    /// <summary>
    /// Packed for upload as fixed-size records.
    /// </summary>
    public struct UnitIconData
    {
        public float3 position;
        public float4 controlData; // controlFlags (x), bgColorIndex (y), borderColorIndex (z), unused (w)
    }
}
