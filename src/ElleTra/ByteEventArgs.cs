/*
 * Event data carrying one byte; the shared Empty instance holds zero.
 */
using System;

namespace ElleTra
{
	public class ByteEventArgs : EventArgs
	{
		public byte Value { get; private set; }
		public ByteEventArgs(byte value)
		{
			Value = value;
		}

		public static readonly ByteEventArgs Empty = new ByteEventArgs(0);
	}
}
