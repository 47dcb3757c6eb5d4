/*
 * Pairs a float chance with a minimum and maximum experience amount.
 */
namespace NORDEVEX
{
    [System.Serializable]
    public struct ExpGemData
    {
        public float chance;
        public int minExp;
        public int maxExp;
    }
}
