/*
 * Byte-backed trap kinds. Spikes is 0 and the only member.
 */
using Unity.Entities;

namespace NORDEVEX
{
    public enum TrapID : byte
    {
        Spikes = 0,
    }
}
