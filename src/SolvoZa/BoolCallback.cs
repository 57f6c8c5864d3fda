/*
 * Three void callback delegates taking a bool, an int or a string.
 */
namespace SolvoZa
{
	internal delegate void BoolCallback(bool value);

	internal delegate void Int32Callback(int value);

	internal delegate void StringCallback(string value);
}
