using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolvoZa
{
	/// <summary>
	/// A base for owner-drawn list boxes.
	/// </summary>
	[Docking(DockingBehavior.Ask)]
	public class EsListBox : ListBox
	{
		/// <summary>
		/// Brush with BackColor property of the control.
		/// </summary>
		Brush backColorBrush;

		/// <summary>
		/// Brush with ForeColor property of the control.
		/// </summary>
		Brush foreColorBrush;

		/// <summary>
		/// Indicates if a resize message is being processed.
		/// </summary>
		bool resizing;

		/// <summary>
		/// StringFormat used to draw Item without word wrapping and ellipsis instead of clipping.
		/// </summary>
		StringFormat format;

		/// <summary>
		/// The last item drawn with focus, or -1 before any item has been drawn focused.
		/// </summary>
		protected int FocusedIndex { get; private set; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		private BorderStyle BorderStyle
		{
			get
			{
				return BorderStyle.Fixed3D;
			}
			set
			{
			}
		}

		[DefaultValue(DrawMode.OwnerDrawFixed)]
		public override DrawMode DrawMode
		{
			get
			{
				return base.DrawMode;
			}
			set
			{
				base.DrawMode = value;
			}
		}

		[DefaultValue(false)]
		private bool IntegralHeight
		{
			get
			{
				return base.IntegralHeight;
			}
			set
			{
				base.IntegralHeight = value;
			}
		}

		[DefaultValue(20)]
		public override int ItemHeight
		{
			get
			{
				return base.ItemHeight;
			}
			set
			{
				base.ItemHeight = value;
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				var createParams = base.CreateParams;

				// make the ListBox from scratch to remove the default border
				// there are better way to do this, but it works
				
				// remove the border style
				createParams.Style &= ~0x800000;

				// remove extended client edge style
				createParams.ExStyle &= ~0x00000200;

				// use static border - unsure if necessary
				createParams.ExStyle |= 0x00020000;

				return createParams;
			}
		}

		public EsListBox() : base()
		{
			FocusedIndex = -1;

			// forcefully sets the BorderStyle.Fixed3D to get a border
			// as we're changing the ExtendedStyle and hiding the BorderStyle Designer-property
			base.BorderStyle = BorderStyle.Fixed3D;

			// reduce flickering as we're drawing using OnPaint()
			DoubleBuffered = true;

			// base settings
			DrawMode = DrawMode.OwnerDrawFixed;
			IntegralHeight = false;
			ItemHeight = 20;

			// rendering inside Items
			format = new StringFormat();
			format.Alignment = StringAlignment.Near;
			format.Trimming = StringTrimming.EllipsisCharacter;

			// allow text to be clipped, so ellipses are used where applicable
			format.FormatFlags = StringFormatFlags.NoWrap;

			// create brushes for ForeColor and BackColor
			foreColorBrush = new SolidBrush(this.ForeColor);
			backColorBrush = new SolidBrush(this.BackColor);

			SetStyle(
				ControlStyles.UserPaint
				| ControlStyles.ResizeRedraw
				| ControlStyles.OptimizedDoubleBuffer, true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreColorBrush.Dispose();
				backColorBrush.Dispose();
				format.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			// The old brush is disposed before it is replaced, so only one brush per colour is
			// held.
			backColorBrush.Dispose();
			backColorBrush = new SolidBrush(BackColor);

			base.OnBackColorChanged(e);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// Tests a state bit that is not a named DrawItemState member, and draws while resizing
			// only when that bit is set.
			bool isDesigning = (e.State & (DrawItemState)0x01000000) == (DrawItemState)0x01000000 ? true : false;
			bool doDrawing = isDesigning || !resizing;

			if (e.Index == -1 || !doDrawing)
			{
				return;
			}

			if (e.Index > Items.Count - 1)
			{
				// don't know why this happens
				return;
			}

			// Each item is drawn into its own buffer and copied out in one step to reduce flicker.
			using (var buffer = BufferedGraphicsManager.Current.Allocate(e.Graphics, e.Bounds))
			{
				bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
				bool focused = (e.State & DrawItemState.Focus) == DrawItemState.Focus;
				if (focused)
				{
					FocusedIndex = e.Index;
				}

				OnDrawItem(buffer.Graphics, e.Index, e.Bounds, selected, focused);

				buffer.Render(e.Graphics);
			}

			base.OnDrawItem(e);
		}

		private void OnDrawItem(Graphics graphics, int index, Rectangle bounds, bool selected, bool focused)
		{
			string text = GetItemText(Items[index]);
			// 5 px left inset and 1 px right margin, e.g. bounds width 150 gives a 144 wide text
			// area.
			RectangleF rect = new RectangleF(bounds.Left + 5, bounds.Top, bounds.Width - 6, bounds.Height);

			// need to know how much space the text occupy to center it vertically
			SizeF textSize = graphics.MeasureString(text, Font, rect.Location, format);
			// Half the spare height, e.g. item 20 high and text 14 high gives offset 3.
			float offset = 0.5f * (rect.Height - textSize.Height);

			// move Y coordinate down by half the space removed by the text
			rect.Offset(0, offset);

			// render background
			if (selected)
			{
				graphics.FillRectangle(SystemBrushes.Highlight, bounds);
			}
			else
			{
				graphics.FillRectangle(backColorBrush, bounds);
			}

			// render focus rectangle around item
			if (focused)
			{
				ControlPaint.DrawFocusRectangle(graphics, bounds, ForeColor, BackColor);
			}

			// render the string
			graphics.DrawString(text, Font, selected ? SystemBrushes.HighlightText : foreColorBrush, rect, format);
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			foreColorBrush.Dispose();
			foreColorBrush = new SolidBrush(this.ForeColor);

			base.OnForeColorChanged(e);
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			// Every item uses the same height as ItemHeight.
			e.ItemHeight = ItemHeight;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// render background
			e.Graphics.FillRectangle(backColorBrush, e.ClipRectangle);

			if (Items.Count > 0)
			{
				for (int i = 0; i < Items.Count; i++)
				{
					Rectangle itemRect = GetItemRectangle(i);
					if (e.ClipRectangle.IntersectsWith(itemRect))
					{
						// This paints items directly, so FocusedIndex is not updated here; focus
						// is drawn only while the control has focus.
						OnDrawItem(e.Graphics, i, itemRect, SelectedIndices.Contains(i), Focused && FocusedIndex == i);
					}
				}
			}

			base.OnPaint(e);
		}

		const int WmSize = 0x0005;

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WmSize)
			{
				// we should actually override Items and ItemRectangle collection
				// to enable this code to work for runtime resizing
				resizing = true;
				// resizing is reset only if base.WndProc returns normally.
				base.WndProc(ref m);
				resizing = false;
			}
			else
			{
				base.WndProc(ref m);
			}
		}
	}
}
