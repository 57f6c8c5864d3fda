/*
 * Declares a delegate type for methods taking one string and returning nothing.
 */
namespace ElleTra
{
	internal delegate void StringArgumentMethodInvoker(string value);
}
