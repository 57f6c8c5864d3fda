using System.Windows.Forms;

namespace SolvoZa
{
	/// <summary>
	/// DataGridView that shows the cells that can't be edited in InactiveCellStyle and adds no
	/// rows of its own.
	/// </summary>
	public class EsDataGridView : DataGridView
	{
		/// <summary>
		/// Gets or sets the style of the read-only cells.
		/// </summary>
		public DataGridViewCellStyle InactiveCellStyle { get; set; }

		/// <summary>
		/// Row i is item i of the edited collection, so the user gets no new-row line.
		/// </summary>
		public EsDataGridView()
		{
			AllowUserToAddRows = false;
		}

		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			if (InactiveCellStyle != null && e.RowIndex >= 0 && e.ColumnIndex >= 0 && this[e.ColumnIndex, e.RowIndex].ReadOnly)
			{
				e.CellStyle.ApplyStyle(InactiveCellStyle);
			}
			base.OnCellFormatting(e);
		}
	}
}
