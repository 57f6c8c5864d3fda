/*
 * Routes status messages to one current StatusLabel and remembers just one previous label: Set
 * pushes a label, and Reset restores the previous one and forgets it. Show does nothing without a
 * label or its owning strip. From another thread, Show posts itself to the strip's thread.
 */
using SolvoZa;
using System.Windows.Forms;

namespace SolvoZa
{
	public static class Notifier
	{
		private static StatusLabel _previousStatusLabel;
		private static StatusLabel _statusLabel;

		public static void Set(StatusLabel statusLabel)
		{
			_previousStatusLabel = _statusLabel;
			_statusLabel = statusLabel;
		}

		public static void Reset()
		{
			_statusLabel = _previousStatusLabel;
			_previousStatusLabel = null;
		}

		public static void Show(string message)
		{
			if (_statusLabel != null)
			{
				ToolStrip toolStrip = _statusLabel.GetCurrentParent();
				if (toolStrip != null)
				{
					if (!toolStrip.InvokeRequired)
					{
						_statusLabel.Notify(message);
					}
					else
					{
						toolStrip.BeginInvoke(new StringCallback(Show), message);
					}
				}
			}
		}
	}
}
