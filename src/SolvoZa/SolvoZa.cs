/*
 * Two enums: moving or copying list view items, and moving them up or down.
 */
namespace SolvoZa
{
	public enum ListViewItemAction
	{
		Move,
		Copy,
	}

	public enum ListViewItemMoveDirection
	{
		Up,
		Down,
	}
}
