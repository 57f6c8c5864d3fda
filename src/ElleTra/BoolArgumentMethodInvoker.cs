/*
 * Declares a delegate type for methods taking one bool and returning nothing.
 */
namespace ElleTra
{
	internal delegate void BoolArgumentMethodInvoker(bool value);
}
