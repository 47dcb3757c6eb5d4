/*
 * Int camera profiles, Normal 0 through OverheadHigh 4.
 */
using UnityEngine;

namespace NORDEVEX
{
    public enum VirtualCameraProfileType : int
    {
        Normal = 0,
        High = 1,
        VeryHigh = 2,
        Overhead = 3,
        OverheadHigh = 4,
    }
}
