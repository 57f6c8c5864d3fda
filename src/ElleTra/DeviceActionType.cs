/*
 * Three device actions: connecting, reading configuration and writing configuration.
 */
namespace ElleTra
{
	public enum DeviceActionType
	{
		Connect,
		ReadConfiguration,
		WriteConfiguration,
	}
}
