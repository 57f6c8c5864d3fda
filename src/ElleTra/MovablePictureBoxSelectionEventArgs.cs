/*
 * Carries the Shift and Control modifier states for a selection event; Empty builds a new instance
 * with both false on every access.
 */
using System;
using System.Windows.Forms;

using SolvoZa;

namespace ElleTra
{
	public class MovablePictureBoxSelectionEventArgs : EventArgs
	{
		private bool _shift;
		private bool _control;

		public bool Shift { get { return _shift; } }
		public bool Control { get { return _control; } }

		public static MovablePictureBoxSelectionEventArgs Empty { get { return new MovablePictureBoxSelectionEventArgs(); } }

		private MovablePictureBoxSelectionEventArgs() { }

		public MovablePictureBoxSelectionEventArgs(bool shift, bool control)
		{
			_shift = shift;
			_control = control;
		}
	}
}
