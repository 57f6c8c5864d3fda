/*
 * One "no direction" value plus left, right, up and down.
 */
namespace ElleTra
{
	public enum Direction
	{
		None,
		Left,
		Right,
		Up,
		Down,
	}
}
