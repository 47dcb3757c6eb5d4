/*
 * Holds three float scales, one each for strength, magic and dexterity.
 */
namespace NORDEVEX
{
    public struct CompactTieredDamage
    {
        public float strengthScale;
        public float magicScale;
        public float dexterityScale;
    }
}
