using System;
using IED;

namespace ElleTra
{
	/// <summary>
	/// Carries the model the user chose in the view strip.
	/// </summary>
	public class ViewChangedEventArgs : EventArgs
	{
		public IndicatorModel Model { get; private set; }

		public ViewChangedEventArgs(IndicatorModel model)
		{
			Model = model;
		}
	}
}
