/*
 * Defines two serializable enums: a placement option that allows or forbids duplicates, and a
 * major or minor option type.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public enum DecorPlaceOption
    {
        None = 0, // world space
        CanNotDuplicate = 1,
        CanDuplicate = 2
    }

    [Serializable]
    public enum DecorPlaceOptionType
    {
        Major = 00,
        Minor = 01
    }
}
