/*
 * Event data naming the affected Page; the cancel variant adds a settable Cancel flag for handlers
 * to set.
 */
using System;
using System.Windows.Forms;

namespace SolvoZa
{
	public class PageEventArgs : EventArgs
	{
		public Page Page { get; private set; }

		public PageEventArgs(Page page)
		{
			this.Page = page;
		}
	}

	public class PageCancelEventArgs : PageEventArgs
	{
		public bool Cancel { get; set; }

		public PageCancelEventArgs(Page page)
			: base(page)
		{
		}
	}
}
