/*
 * UI regions with implicit values, Inventory 0 through StatPanel 7. An unset field reads as
 * Inventory.
 */
namespace NORDEVEX
{
	public enum Region 
	{
		Inventory,
		Shop,
		Roll,
		NextFloor,
		ContextMenu,
		DragDrop,
		InventoryTemporary,
		StatPanel,
	}
}
