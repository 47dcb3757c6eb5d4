/*
 * Wraps a list of ExpGemData entries in a serializable struct.
 */
using System.Collections.Generic;

namespace NORDEVEX
{
    [System.Serializable]
    public struct ExpTable
    {
        public List<ExpGemData> expGemDatas;
    }
}
