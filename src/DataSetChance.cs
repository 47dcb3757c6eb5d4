/*
 * Serializable pairing of an integer set ID with an integer chance.
 */
using System;

namespace NORDEVEX
{
    [Serializable]
    public struct DataSetChance
    {
        public int setID;
        public int chance;
    }
}
