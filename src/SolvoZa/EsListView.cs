using System.Drawing;
using System.Windows.Forms;

namespace SolvoZa
{
	/// <summary>
	/// ListView that moves its InsertionMark under an item dragged over it, so a drop handler can
	/// read the target from InsertionMark.Index and AppearsAfterItem.
	/// </summary>
	public class EsListView : ListView
	{
		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);

			// A drag the list does not accept shows no mark.
			if (e.Effect == DragDropEffects.None)
			{
				InsertionMark.Index = -1;
				return;
			}

			Point point = PointToClient(new Point(e.X, e.Y));
			int index = InsertionMark.NearestIndex(point);
			if (index > -1)
			{
				// The mark goes after the item when the pointer is below its middle.
				Rectangle bounds = GetItemRect(index);
				InsertionMark.AppearsAfterItem = point.Y > bounds.Top + bounds.Height / 2;
			}
			InsertionMark.Index = index;
		}

		protected override void OnDragLeave(System.EventArgs e)
		{
			InsertionMark.Index = -1;
			base.OnDragLeave(e);
		}

		/// <summary>
		/// The drop handlers read the mark first; it is cleared after them.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			base.OnDragDrop(drgevent);
			InsertionMark.Index = -1;
		}
	}
}
