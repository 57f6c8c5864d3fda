using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

namespace SolvoZa
{
	/// <summary>
	/// Lists the serial ports.
	/// </summary>
	public static class GalbeRa
	{
		/// <summary>
		/// Returns the system's serial port names, each once; shorter names first, so COM2 comes
		/// before COM10.
		/// </summary>
		public static IEnumerable<string> GetPortNames()
		{
			return SerialPort.GetPortNames().Distinct().OrderBy(name => name.Length).ThenBy(name => name, StringComparer.Ordinal).ToArray();
		}
	}
}
