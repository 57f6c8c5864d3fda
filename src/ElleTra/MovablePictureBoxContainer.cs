/*
 * A Panel that hosts MovablePictureBox children, keeps them in an items collection as controls are
 * added or removed, and keeps a separate set of selected items. A left or right drag on the empty
 * panel draws a selection band over a screen capture of the panel, and releasing it toggles the
 * selection of every item the band touches. When one picture raises Moving, every selected picture
 * moves by the same snapped and checked offset, and a MouseUp on a picture puts the group back at
 * its last valid location. Arrow keys nudge the selection, Delete removes it and Ctrl+A selects
 * everything. SelectionChanged, ItemsMoved and ItemsRemoved report these changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElleTra
{
	#region MovablePictureBoxContainer

	public class MovablePictureBoxContainer : Panel
	{
		#region Properties

		/// <summary>
		/// In the shown code this flag only decides whether GetChildAt may be called.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(false)]
		[Browsable(true)]
		public bool OnlyOneItemPerRow { get; set; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public MovablePictureBoxCollection Items
		{
			get { return items; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public MovablePictureBoxCollection SelectedItems
		{
			get { return selectedItems; }
		}

		#endregion

		#region Private Members

		/// <summary>
		/// Filled by OnControlAdded and emptied by OnControlRemoved. Snapping, GetChildAt and
		/// selection all walk it in the order the items were added.
		/// </summary>
		private MovablePictureBoxCollection items = new MovablePictureBoxCollection();
		/// <summary>
		/// Rebuilt from IsSelected on band release and otherwise kept up to date by
		/// Control_Selected and Ctrl+A.
		/// </summary>
		private MovablePictureBoxCollection selectedItems = new MovablePictureBoxCollection();
		/// <summary>
		/// True from the first mouse move with a button held until that button is released. While
		/// it is true, Delete and Ctrl+A are ignored and OnPaint draws the band.
		/// </summary>
		private bool Selecting;
		/// <summary>
		/// The band's corners, in client coordinates.
		/// </summary>
		private Point SelectionBasePoint;
		private Point SelectionCurrentPoint;

		#endregion

		#region Constructor

		public MovablePictureBoxContainer()
		{
			base.DoubleBuffered = true;
			// Selectable lets the panel take focus, which OnMouseDown requests so that key presses
			// reach OnKeyDown and OnPreviewKeyDown.
			this.SetStyle(ControlStyles.Selectable, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns location unchanged unless a connector pair lies within 10 pixels on both axes.
		/// Example: the picture's bottom connector is at (20,40) and an item at (100,100) has its
		/// top connector at (20,0); location (95,62) gives x=5 and y=2, so the result is
		/// (100+20-20, 100+0-40-2) = (100,58).
		/// </summary>
		public Point GetSnapPoint(Point location, MovablePictureBox picture)
		{
			Point snapPoint = location;
			int snapRange = 10;
			int xWin = snapRange + 1;
			int yWin = snapRange + 1;
			bool found;
			
			foreach (MovablePictureBox item in items)
			{
				// When the picture is already a child, it skips itself and the other selected
				// items, because Control_Moving moves those by the same offset.
				if (picture.Parent == this && (item == picture || item.IsSelected))
					continue;

				found = false;
				int x = snapRange + 1;
				int y = snapRange + 1;

				if (picture.CanConnectDown && item.CanConnectUp)
				{
					x = Math.Abs(location.X + picture.BottomConnector.X - item.Location.X - item.TopConnector.X);
					y = Math.Abs(location.Y + picture.BottomConnector.Y - item.Location.Y - item.TopConnector.Y);
					// A candidate must also beat the best match so far on both axes. xWin and yWin
					// start at 11, so the first match in range always wins.
					found = (x < snapRange && y < snapRange && x < xWin && y < yWin);
					if (found)
					{
						xWin = x;
						yWin = y;
						snapPoint.X = item.Location.X + item.TopConnector.X - picture.BottomConnector.X;
						snapPoint.Y = item.Location.Y + item.TopConnector.Y - picture.BottomConnector.Y - 2;
					}
				}

				// The upward pairing is only tried for an item whose downward pairing did not
				// match.
				if (!(found) && picture.CanConnectUp && item.CanConnectDown)
				{
					x = Math.Abs(location.X + picture.TopConnector.X - item.Location.X - item.BottomConnector.X);
					y = Math.Abs(location.Y + picture.TopConnector.Y - item.Location.Y - item.BottomConnector.Y);
					found = (x < snapRange && y < snapRange && x < xWin && y < yWin);
					if (found)
					{
						xWin = x;
						yWin = y;
						snapPoint.X = item.Location.X + item.BottomConnector.X - picture.TopConnector.X;
						snapPoint.Y = item.Location.Y + item.BottomConnector.Y - picture.TopConnector.Y + 2;
					}
				}
			}

			return snapPoint;
		}

		/// <summary>
		/// Scans a one-pixel-high strip across the full width at y. Returns the first item, in
		/// items order, whose bounds it meets, or null if none does.
		/// </summary>
		public MovablePictureBox GetChildAt(int y)
		{
			if (!OnlyOneItemPerRow)
				throw new InvalidOperationException("GetChildAt(int y) is available if the OnlyOneItemPerRow is set to true");

			Rectangle rect = new Rectangle(0, y, this.Width, 1);
			foreach (MovablePictureBox item in items)
				if (rect.IntersectsWith(item.Bounds))
					return item;
			return null;
		}
		#endregion

		#region Events
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		public event KeyEventHandler KeyDown;
		public event EventHandler SelectionChanged;
		public event EventHandler ItemsMoved;
		public event EventHandler ItemsRemoved;

		#endregion

		#region Protected Event Handlers

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is MovablePictureBox)
			{
				MovablePictureBox mp = (MovablePictureBox)e.Control;
				items.Add(mp);
				mp.MouseUp += new MouseEventHandler(Control_MouseUp);
				mp.Moving += new MovablePictureBoxMovingEventHandler(Control_Moving);
				mp.Selected += new MovablePictureBoxSelectedEventHandler(Control_Selected);
			}
		}

		/// <summary>
		/// Besides forgetting the picture and its handlers, this takes its label panels off their
		/// parents and raises ItemsRemoved once for each picture removed.
		/// </summary>
		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			if (e.Control is MovablePictureBox)
			{
				MovablePictureBox mp = (MovablePictureBox)e.Control;
				items.Remove(mp);
				selectedItems.Remove(mp);
				
				foreach(LabelPanel lp in mp.LabelControls)
				{
					lp.Parent.Controls.Remove(lp);
				}

				mp.MouseUp -= new MouseEventHandler(Control_MouseUp);
				mp.Moving -= new MovablePictureBoxMovingEventHandler(Control_Moving);
				mp.Selected -= new MovablePictureBoxSelectedEventHandler(Control_Selected);

				OnItemsRemoved();
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (!Selecting)
			{
				switch (e.KeyCode)
				{
					case Keys.Delete:
						RemoveSelectedItems();
						break;
					case Keys.A:
						if (e.Control)
						{
							foreach (MovablePictureBox item in items)
							{
								// Control_Selected is detached while IsSelected changes, so any
								// Selected event raised by this change does not reach it. The same
								// pattern appears wherever the container sets IsSelected.
								item.Selected -= new MovablePictureBoxSelectedEventHandler(Control_Selected);
								item.IsSelected = true;
								selectedItems.Add(item);
								item.Selected += new MovablePictureBoxSelectedEventHandler(Control_Selected);
							}
							OnSelectionChanged();
						}
						break;
				}
			}
			// Raised after the container's own handling, even while a band is being drawn.
			if (KeyDown != null) KeyDown(this, e);
		}

		/// <summary>
		/// Arrow keys are handled at preview time, and setting IsInputKey makes them count as input
		/// keys. ItemsMoved is raised even when MoveSelectedItemsByPixel refuses the move.
		/// </summary>
		protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			base.OnPreviewKeyDown(e);
			Direction direction = Direction.None;
			switch (e.KeyCode)
			{
				case Keys.Left:
					direction = Direction.Left;
					break;
				case Keys.Right:
					direction = Direction.Right;
					break;
				case Keys.Up:
					direction = Direction.Up;
					break;
				case Keys.Down:
					direction = Direction.Down;
					break;
			}
			if (direction != Direction.None)
			{
				MoveSelectedItemsByPixel(direction);
				e.IsInputKey = true;
				OnItemsMoved();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			this.Focus();
			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
			{
				SelectionBasePoint = e.Location;
				// Without Shift or Ctrl every item is deselected. selectedItems is left as it is
				// here and rebuilt in OnMouseUp.
				if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift && (Control.ModifierKeys & Keys.Control) != Keys.Control)
				{
					foreach (MovablePictureBox item in items)
					{
						item.Selected -= new MovablePictureBoxSelectedEventHandler(Control_Selected);
						item.IsSelected = false;
						item.Selected += new MovablePictureBoxSelectedEventHandler(Control_Selected);
					}
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
			{
				if (!Selecting)
				{
					// Only on the first move of a drag, the panel's screen area is captured as the
					// background and the items are hidden, so the band is drawn over a still
					// image. Later moves only update the current point and repaint.
					Image image = new Bitmap(this.Width, this.Height);
					using (Graphics g = Graphics.FromImage(image))
						g.CopyFromScreen(this.Parent.PointToScreen(this.Location), new Point(0, 0), this.Size);
					this.SuspendLayout();
					this.BackgroundImageLayout = ImageLayout.Center;
					this.BackgroundImage = image;
					foreach (MovablePictureBox item in items)
					{
						item.Visible = false;
					}
					this.ResumeLayout(true);
				}
				Selecting = true;
				SelectionCurrentPoint = e.Location;
				this.Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
			{
				Selecting = false;
				this.Cursor = Cursors.Arrow;

				this.SuspendLayout();
				// The screen capture taken when the band started is released here.
				if (this.BackgroundImage != null)
					this.BackgroundImage.Dispose();
				this.BackgroundImage = null;
				this.BackgroundImageLayout = ImageLayout.None;
				foreach (MovablePictureBox item in items)
				{
					item.Visible = true;
				}
				this.ResumeLayout(true);

				// The band runs from the press point to the release point, even if the pointer has
				// left the panel.
				Rectangle rect = MakeRectangle(SelectionBasePoint, e.Location);
				selectedItems.Clear();
				foreach (MovablePictureBox item in items)
				{
					item.Selected -= new MovablePictureBoxSelectedEventHandler(Control_Selected);
					// XOR flips every item the band meets. Without modifiers all items were
					// cleared at mouse down, so the touched items become selected. With Shift or
					// Ctrl, touched items that were already selected become unselected.
					item.IsSelected ^= rect.IntersectsWith(item.Bounds);
					if (item.IsSelected)
					{
						selectedItems.Add(item);
						item.BringToFront();
					}
					item.Selected += new MovablePictureBoxSelectedEventHandler(Control_Selected);
				}
				OnSelectionChanged();
			}
		}

		protected override void WndProc(ref Message m)
		{
			// Dropping the erase message means the background is never cleared before OnPaint.
			if (m.Msg != 0x14) // Ignore WM_ERASEBKGND
				base.WndProc(ref m);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Selecting)
			{
				Rectangle rect = MakeRectangle(SelectionBasePoint, SelectionCurrentPoint);
				// The band is clipped to the client area less one pixel, so its right and bottom
				// edges stay drawn.
				rect.Intersect(new Rectangle(0, 0, this.Width - 1, this.Height - 1));
				using (Pen pen = MovablePictureBox.SelectionPen)
				{
					e.Graphics.DrawRectangle(pen, rect);
				}
			}
		}
		#endregion

		#region Private Methods

		private void RemoveSelectedItems()
		{
			if (selectedItems.Count > 0)
			{
				// Walks backwards because entries are removed on the way. Controls.Remove also
				// runs OnControlRemoved, which raises ItemsRemoved for each item before the final
				// call here.
				for (int i = selectedItems.Count - 1; i >= 0; i--)
				{
					MovablePictureBox mpb = selectedItems[i];
					selectedItems.Remove(mpb);
					items.Remove(mpb);
					this.Controls.Remove(mpb);
				}
				OnItemsRemoved();
			}
		}

		/// <summary>
		/// All or nothing: if any selected item refuses the direction, no item moves.
		/// </summary>
		private void MoveSelectedItemsByPixel(Direction direction)
		{
			if (direction != Direction.None)
			{
				bool can = true;
				foreach (MovablePictureBox item in items)
				{
					if (item.IsSelected)
						can &= item.CanMove(direction);
					if (!can)
						break;
				}

				if (can)
				{
					foreach (MovablePictureBox item in items)
					{
						if (item.IsSelected)
							item.MoveByPixel(direction);
					}
				}
			}
		}

		/// <summary>
		/// Normalizes two corners in any order. For example, start (50,40) and end (10,70) give
		/// x=10, y=40, width 40, height 30.
		/// </summary>
		private Rectangle MakeRectangle(Point start, Point end)
		{
			return new Rectangle(
				Math.Min(start.X, end.X),
				Math.Min(start.Y, end.Y),
				Math.Abs(end.X - start.X),
				Math.Abs(end.Y - start.Y));
		}

		#endregion

		#region Event Handlers

		private void Control_Moving(object sender, MovablePictureBoxMoveEventArgs e)
		{
			MovablePictureBox mvb = sender as MovablePictureBox;
			if (mvb == null)
				return;
			// First the dragged picture's proposed position is snapped. Then each other selected
			// item is snapped and corrected with the current offset, and its result becomes the
			// new offset, so a later item in items order can override an earlier one.
			int deltaX = e.X - mvb.Location.X;
			int deltaY = e.Y - mvb.Location.Y;
			mvb.BringToFront();
			Point mvbSnap = GetSnapPoint(new Point(e.X, e.Y), mvb);
			e.X = mvbSnap.X;
			e.Y = mvbSnap.Y;
			deltaX = mvbSnap.X - mvb.Location.X;
			deltaY = mvbSnap.Y - mvb.Location.Y;

			foreach (MovablePictureBox item in items)
			{
				if (item != mvb && item.IsSelected)
				{
					Point itemPt = new Point(item.Left + deltaX, item.Top + deltaY);
					Point itemSnap = GetSnapPoint(itemPt, item);
					itemSnap = item.CorrectDestination(itemSnap);
					deltaX = itemSnap.X - item.Left;
					deltaY = itemSnap.Y - item.Top;
				}
			}

			// The dragged picture's final position is its own location plus the last offset.
			e.X = deltaX + mvb.Location.X;
			e.Y = deltaY + mvb.Location.Y;

			// The offset is allowed only if every selected item can take it. Only then does it
			// become the dragged picture's LastValidLocation, which Control_MouseUp returns to.
			bool can = true;
			foreach (MovablePictureBox item in items)
			{
				if (item.IsSelected)
					can &= item.CanMove(new Point(item.Left + deltaX, item.Top + deltaY), this);
				if (!can)
					break;
			}
			if (can)
			{
				mvb.LastValidLocation = new Point(mvb.Left + deltaX, mvb.Top + deltaY);
				mvb.Cursor = Cursors.SizeAll;
			}
			else
			{
				mvb.Cursor = Cursors.No;
			}

			// The other selected items move by the offset whether or not it was allowed. The
			// cursor shows which case applies, and MouseUp corrects the group.
			foreach (MovablePictureBox item in items)
			{
				if (item != mvb && item.IsSelected)
					item.Location = new Point(item.Left + deltaX, item.Top + deltaY);
			}
			// ItemsMoved is raised once, on the next Move of the dragged picture, and Control_Move
			// then detaches itself. It is detached first so that Moving events without a Move in
			// between do not attach it more than once.
			mvb.Move -= Control_Move;
			mvb.Move += Control_Move;
		}

		/// <summary>
		/// A one-shot handler that raises ItemsMoved and then detaches itself.
		/// </summary>
		void Control_Move(object sender, EventArgs e)
		{
			MovablePictureBox mvb = sender as MovablePictureBox;
			if (mvb == null)
				return;
			mvb.Move -= Control_Move;
			OnItemsMoved();
		}

		/// <summary>
		/// If the picture ended up away from its last valid location, every selected item, the
		/// picture included, is shifted by the difference. For example, Location (120,80) and
		/// LastValidLocation (100,80) give a shift of (-20,0).
		/// </summary>
		private void Control_MouseUp(object sender, MouseEventArgs e)
		{
			MovablePictureBox mvb = sender as MovablePictureBox;
			if (mvb == null)
				return;

			if (mvb.Location == mvb.LastValidLocation)
				return;

			int deltaX = mvb.LastValidLocation.X - mvb.Location.X;
			int deltaY = mvb.LastValidLocation.Y - mvb.Location.Y;

			foreach (MovablePictureBox item in items)
			{
				if (item.IsSelected)
					item.Location = new Point(item.Left + deltaX, item.Top + deltaY);
			}
			OnItemsMoved();
		}

		/// <summary>
		/// A plain selection makes the sender the only selected item, while Shift or Ctrl adds it
		/// to the set.
		/// </summary>
		private void Control_Selected(object sender, MovablePictureBoxSelectionEventArgs e)
		{
			MovablePictureBox mvb = sender as MovablePictureBox;
			if (mvb == null)
				return;

			if (mvb.IsSelected)
			{
				mvb.BringToFront();
				if (!e.Shift && !e.Control)
				{
					foreach (MovablePictureBox item in items)
					{
						if (item != mvb)
						{
							item.Selected -= new MovablePictureBoxSelectedEventHandler(Control_Selected);
							item.IsSelected = false;
							selectedItems.Remove(item);
							item.Selected += new MovablePictureBoxSelectedEventHandler(Control_Selected);
						}
					}
					selectedItems.Add(mvb);
				}
				else
				{
					selectedItems.Add(mvb);
				}
			}
			else
			{
				// A deselect with a modifier, or of the only selected item, just drops it. A plain
				// click that deselects one item of a larger selection instead keeps that item
				// selected and clears all the others.
				if (e.Control || e.Shift || selectedItems.Count == 1)
				{
					selectedItems.Remove(mvb);
				}
				else if (selectedItems.Count > 1)
				{
					foreach (MovablePictureBox item in items)
					{
						item.Selected -= new MovablePictureBoxSelectedEventHandler(Control_Selected);
						if (item != mvb)
						{
							item.IsSelected = false;
							selectedItems.Remove(item);
						}
						else
						{
							item.IsSelected = true;
						}
						item.Selected += new MovablePictureBoxSelectedEventHandler(Control_Selected);
					}
				}
			}
			OnSelectionChanged();
		}

		#endregion

		#region Event Invokers

		/// <summary>
		/// Each invoker checks for subscribers first, because raising an event that has none would
		/// throw.
		/// </summary>
		void OnItemsMoved()
		{
			if (ItemsMoved != null)
				ItemsMoved(this, EventArgs.Empty);
		}

		void OnItemsRemoved()
		{
			if (ItemsRemoved != null)
				ItemsRemoved(this, EventArgs.Empty);
		}

		void OnSelectionChanged()
		{
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		#endregion
	}

	#endregion
}
