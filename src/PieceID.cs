/*
 * Floor is 0 and None is 10. Walls 1–4 and Deep 5–8 follow Up, Down, Left, Right, the same order
 * as PlacePosition 0–3.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public enum PieceID
    {
        Floor = 0,
        WallUp = 1,
        WallDown = 2,
        WallLeft = 3,
        WallRight = 4,
        DeepUp = 5,
        DeepDown = 6,
        DeepLeft = 7,
        DeepRight = 8,
        Decor = 9,
        None = 10,
        Door = 11,
        Window = 12,
        Elevator = 13
    }
}
