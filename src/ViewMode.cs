/*
 * Default 0, Inventory 1, ArmoryRoom 2. An unset field reads as Default.
 */
namespace NORDEVEX
{
	public enum ViewMode
	{
		Default,
		Inventory,
		ArmoryRoom,
	}
}
