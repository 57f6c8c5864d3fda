/*
 * A grid cell whose value is a ColorRgb565. Editing loads a ColorBox with the cell's colour, and
 * committing wraps the box's chosen colour in a new ColorRgb565. Painting draws the swatch that
 * ColorBox draws for itself. The formatted string value never carries the colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolvoZa;

namespace ElleTra
{
	/// <summary>
	/// Ячейка DataGridView, значение которой — цвет ColorRgb565, редактируемый элементом ColorBox.
	/// A screen colour has no flashing, as its register holds the 565 value alone;
	/// DataGridViewRgb565fCell adds it.
	/// </summary>
	public class DataGridViewColorCell : DataGridViewCell
	{
		public override Type EditType
		{
			get { return typeof(ColorBox); }
		}

		public override Type ValueType
		{
			get { return typeof(ColorRgb565); }
		}

		public override Type FormattedValueType
		{
			get { return typeof(string); }
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle cellStyle)
		{
			// The base call runs first. Then the grid's editing control is loaded with this cell's
			// colour. Value is cast, so the cell must already hold a ColorRgb565.
			base.InitializeEditingControl(rowIndex, initialFormattedValue, cellStyle);
			((ColorBox)this.DataGridView.EditingControl).SetColor(((ColorRgb565)this.Value).Color);
		}

		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			// formattedValue is ignored and the colour is read from the ColorBox. The result is
			// therefore only meaningful while that box is the grid's editing control.
			return new ColorRgb565(((ColorBox)this.DataGridView.EditingControl).Value);
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			// A selected cell gets the system highlight behind the swatch. In both cases the
			// border is chosen to contrast with the grid background, not with the highlight.
			bool selected = (cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected;
			using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : DataGridView.BackgroundColor))
				graphics.FillRectangle(back, cellBounds);
			// The swatch is inset 3 pixels and 35 wide, the same geometry ColorBox.OnPaint uses. A
			// 22-pixel row gives a 35×16 swatch. Flashing is always off here.
			ColorBox.Draw(graphics, new Rectangle(cellBounds.X + 3, cellBounds.Y + 3, 35, cellBounds.Height - 6), ((ColorRgb565)value).Color, DataGridView.BackgroundColor, false);
		}
	}
}
