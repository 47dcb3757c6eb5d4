/*
 * None 0 is the default, and EdgeOfRoom 1 is the only other pattern.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public enum PositionSpawnPattern
    {
        None = 0,
        EdgeOfRoom = 1
    }
}
