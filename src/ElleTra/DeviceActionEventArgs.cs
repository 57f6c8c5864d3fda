/*
 * Event data for DeviceAction, carrying which device operation the panel has just started.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElleTra
{
	public class DeviceActionEventArgs : EventArgs
	{
		/// <summary>
		/// Тип действия
		/// </summary>
		public DeviceActionType Value { get; private set; }

		public DeviceActionEventArgs(DeviceActionType value)
		{
			this.Value = value;
		}
	}
}
