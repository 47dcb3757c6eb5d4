/*
 * Serializable proc settings: a useProcHandler flag, a StatusEffectID, a chance, a duration, a
 * value and a byte indicator parameter.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public struct ProcData
    {
        public bool useProcHandler;
        public StatusEffectID statusEffectID;
        public float chance;
        public float duration;
        public float value;
        public byte indicatorParameter;
    }
}
