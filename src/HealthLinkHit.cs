/*
 * Pairs an integer link ID with a float damage amount.
 */
namespace NORDEVEX
{
    public struct HealthLinkHit
    {
        public int linkID;
        public float damage;
    }
}
