using System;

namespace NORDEVEX
{
    [Serializable]
    public enum DecorPlacePosition
    {
        None = 0, //Spawn in random position 
        AlwayAtEdge = 1, //Spawn at edge no matther what
        InRoom = 2 //Spawn in random position but they can still stay at edge according to the placement logic
    }
}
