/*
 * Five location modes, valued 0–4. AroundHero is 0 and so the default.
 */
using System;

namespace NORDEVEX
{
    public enum SpawnLocationMode
    {
        AroundHero = 0,
        MapEdge = 1,
        Random = 2,
        Burst = 3,
        MapScatter = 4
    }
}
