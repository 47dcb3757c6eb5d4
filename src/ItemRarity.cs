/*
 * Tiers count from zero, so the tier number is the value plus one: Tier3 is 2.
 */
namespace NORDEVEX
{
	public enum ItemRarity
	{
		Tier1 = 0,
		Tier2 = 1,
		Tier3 = 2,
		Tier4 = 3,
		Tier5 = 4
	}
}
