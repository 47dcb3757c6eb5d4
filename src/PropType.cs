/*
 * None 0, SingleProp 1, PilesOfProp 2. An unset field reads as None.
 */
using System;

namespace NORDEVEX
{
    [System.Serializable]
    public enum PropType
    {
        None = 0,
        SingleProp = 1,
        PilesOfProp = 2,
    }
}
