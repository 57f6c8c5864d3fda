/*
 * Declares user32 functions for window messages, mouse capture, window placement and client-area
 * coordinates.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace SolvoZa
{
	internal static class NativeMethods
	{
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		[DllImport("User32.dll")]
		internal static extern bool ReleaseCapture();

		[DllImport("user32.dll")]
		internal static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);

		/// <summary>
		/// The native RECT fills right and bottom into Width and Height; for a client area these
		/// match.
		/// </summary>
		[DllImport("user32.dll")]
		internal static extern bool GetClientRect(IntPtr hWnd, out Rectangle lpRect);

		[DllImport("user32.dll")]
		internal static extern bool ClientToScreen(IntPtr hWnd, ref Point lpPoint);
	}
}
