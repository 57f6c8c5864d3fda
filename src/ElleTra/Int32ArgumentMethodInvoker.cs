/*
 * Declares a delegate type for methods taking one int and returning nothing.
 */
namespace ElleTra
{
	internal delegate void Int32ArgumentMethodInvoker(int value);
}
