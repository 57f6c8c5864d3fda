/*
 * Two selection style values: Dash and System.
 */
namespace ElleTra
{
	public enum SelectionStyle
	{
		Dash,

		System
	}
}
