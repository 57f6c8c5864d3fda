using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolvoZa
{
	/// <summary>
	/// Represents a PageControl with a PageListBox.
	/// </summary>
	[Designer(typeof(Design.ListPageControlDesigner))]
	public class ListPageControl : PageControl
	{
		[DefaultValue(true)]
		public bool ListBoxVisible
		{
			get
			{
				return leftPanel.Visible;
			}
			set
			{
				leftPanel.Visible = value;
			}
		}

		[DefaultValue(150)]
		public int ListBoxWidth
		{
			get
			{
				// The width excludes padding, e.g. a panel 158 wide with padding 3+5 reports 150.
				return leftPanel.Width - leftPanel.Padding.Horizontal;
			}
			set
			{
				leftPanel.Width = value + leftPanel.Padding.Horizontal;
			}
		}
		
		[DefaultValue(20)]
		public int ListBoxItemHeight
		{
			get
			{
				return listBox.ItemHeight;
			}
			set
			{
				// The height never drops below the font height, so text is not cut vertically.
				listBox.ItemHeight = Math.Max(value, (int)listBox.Font.GetHeight());
			}
		}

		[DefaultValue(typeof(Padding), "3, 3, 5, 3")]
		public Padding ListBoxPanelPadding
		{
			get
			{
				return leftPanel.Padding;
			}
			set
			{
				leftPanel.Padding = value;
			}
		}

		private PageListBox listBox;
		private Panel leftPanel;

		/// <summary>
		/// Indicates if the selection is being synchronized from the PageControl to the PageListBox.
		/// </summary>
		private bool SynchronizingListBox;

		protected override Size DefaultSize
		{
			get
			{
				// When docked Fill with a parent, the default size follows the parent; otherwise
				// it is 500x350.
				if (Dock != DockStyle.None && Parent != null)
				{
					switch (Dock)
					{
						case DockStyle.Fill:
							return Parent.Size;
					}
				}
				return new Size(500, 350);
			}
		}

		/// <summary>
		/// Initializes a new instance of ListPageControl.
		/// </summary>
		public ListPageControl()
		{
			listBox = new PageListBox(this);
			listBox.Dock = DockStyle.Fill;
			listBox.Size = new Size(150, 200);

			leftPanel = new Panel();
			leftPanel.Dock = DockStyle.Left;
			leftPanel.Padding = new Padding(3, 3, 5, 3);
			leftPanel.Size = new Size(150 + leftPanel.Padding.Horizontal, 200);

			SuspendLayout();
			
			leftPanel.SuspendLayout();
			leftPanel.Controls.Add(listBox);
			
			// The panel must be added before any page, because ControlCollection rejects non-Page
			// controls after the first page.
			ForceAddControl(leftPanel);

			leftPanel.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		public bool GetListBoxHitTest(Point point)
		{
			return listBox.GetHitTest(point);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			listBox.Font = Font;
			base.OnFontChanged(e);
		}

		protected override void OnPageAdded(PageEventArgs e)
		{
			// Keeps the panel at the back of the z-order so Fill-docked pages lay out beside it
			// instead of under it.
			leftPanel.SendToBack();
			// Items mirror Pages by index; Page.Index must already be set here, which CheckIndices
			// does before this call.
			listBox.Items.Insert(e.Page.Index, e.Page.Text);
			e.Page.Size = new Size(Width - leftPanel.Width, Height);
			e.Page.Location = new Point(leftPanel.Width, 0);
			base.OnPageAdded(e);
		}

		protected override void OnPageRemoved(PageEventArgs e)
		{
			// Uses Page.Index before base.OnPageRemoved sets it to -1.
			listBox.Items.RemoveAt(e.Page.Index);
			base.OnPageRemoved(e);
		}

		protected override void OnPageTextChanged(PageEventArgs e)
		{
			listBox.Items[e.Page.Index] = e.Page.Text;
			base.OnPageTextChanged(e);
		}

		protected override void OnSelectedPageChanged()
		{
			// prevent the PageListBox.OnSelectedIndexChanged from causing an infinite recursive loop
			SynchronizingListBox = true;
			if (SelectedPage == null)
			{
				listBox.SelectedIndex = -1;
			}
			else
			{
				listBox.SelectedIndex = SelectedPage.Index;
			}
			SynchronizingListBox = false;

			base.OnSelectedPageChanged();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			// keep the active page maximized inside the ListPageControl
			if (DesignMode)
			{
				leftPanel.Size = new Size(ListBoxWidth + ListBoxPanelPadding.Horizontal, Height);
				leftPanel.SendToBack();
				if (SelectedPage != null)
				{
					SelectedPage.Size = new Size(Width - leftPanel.Width, Height);
					SelectedPage.Location = new Point(leftPanel.Width, 0);
				}
				else if (Pages.Count > 0)
				{
					Pages[0].Size = new Size(Width - leftPanel.Width, Height);
					Pages[0].Location = new Point(leftPanel.Width, 0);
				}
			}
		}
		
		/// <summary>
		/// Represents the ListBox of a ListPageControl.
		/// </summary>
		private class PageListBox : EsListBox
		{
			ListPageControl owner;

			/// <summary>
			/// Initializes a new instance of PageListBox.
			/// </summary>
			/// <param name="listPageControl">Prevents a non-null ListPageControl.</param>
			internal PageListBox(ListPageControl listPageControl)
			{
				if (listPageControl == null)
				{
					throw new ArgumentNullException("listPageControl");
				}
				owner = listPageControl;
			}

			internal bool GetHitTest(Point point)
			{
				if (owner.DesignMode)
				{
					// In the designer only an actual item counts as a hit, so clicks on empty list
					// space go to the designer.
					return IndexFromPoint(PointToClient(point)) == -1 ? false : true;
				}
				return Bounds.Contains(point);
			}

			protected override void OnSelectedIndexChanged(EventArgs e)
			{
				base.OnSelectedIndexChanged(e);
				// Also ignores indexes beyond the page count while Items and Pages are briefly out
				// of step.
				if (!owner.SynchronizingListBox && owner.Pages.Count > SelectedIndex)
				{
					// this will trigger the SelectedPage.Visible changing on the right page
					owner.SelectedIndex = SelectedIndex;
				}
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				if (owner.DesignMode && e.Button == MouseButtons.Left)
				{
					// hitting an item in the listbox will trigger the page to become active
					// as otherwise content inside the page (notably Label) would be selected instead of the page
					int index = IndexFromPoint(e.Location);
					if (index != -1)
					{
						SelectedIndex = index;
					}
				}
				base.OnMouseDown(e);
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				if (!owner.DesignMode)
				{
					// At runtime a click selects the item under the pointer; a click below the items
					// changes nothing.
					int index = IndexFromPoint(e.Location);
					if (index != -1)
					{
						SelectedIndex = index;
					}
				}
				base.OnMouseUp(e);
			}
		}
	}
}
