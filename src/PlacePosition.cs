/*
 * Up, Down, Left and Right take 0–3. None is 6, so an unset field reads as Up.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public enum PlacePosition
    {
        Up = 0,
        Down = 1,
        Left = 2,
        Right = 3,
        MiddleRoom = 4,
        CornerRoom = 5,
        None = 6,
        AnyWhere = 7
    }
}
