/*
 * A fixed-size Windows Forms panel shows a bitmap, can be selected and dragged with the mouse, and
 * finds "connector" points on the image's top and bottom rows. Setting Image takes the connectors
 * from the raw bitmap, multiplies them by ZoomFactor, and shows the bitmap returned by
 * CalsaLor.EnlargeBitmap as the background, with the size locked to it while AutoSize is on.
 * Mouse-down records a grab point, and each mouse-move computes a destination, clamps it inside
 * the parent, rounds it to even coordinates, and lets Moving subscribers change it before Location
 * is set. Selection flows through focus: a click focuses, OnGotFocus selects, and a later click
 * can deselect. When the parent is a MovablePictureBoxContainer, CanMove also rejects destinations
 * that overlap unselected items.
 */
using System;
using System.Windows.Forms;
using SolvoZa;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using ElleTra;

namespace ElleTra
{
    /// <summary>
    /// Anchor and Dock are pinned to top-left and None, and background-image edits from outside are
    /// ignored, so position comes only from Location and the picture only from Image.
    /// </summary>
    [Docking(DockingBehavior.Never)]
    [DefaultEvent("Drag")]
    [DefaultProperty("Image")]
    public class MovablePictureBox : Panel
    {
        bool isSelected = false;
        /// <summary>
        /// Set when focus arrives on an already selected box, so that the next click deselects it;
        /// a drag or a fresh selection clears it.
        /// </summary>
        bool deselectOnClick = false;
        bool autoSize = true;
        bool movable = true;
        bool _selectable = true;
        SelectionStyle selectionStyle = SelectionStyle.Dash;
        /// <summary>
        /// Size of the displayed (zoomed) bitmap; MinimumSize and MaximumSize report it while an
        /// image is set.
        /// </summary>
        Size size;
        Image image;
        /// <summary>
        /// Mouse position inside the control at left-button down; each move keeps this point under
        /// the cursor.
        /// </summary>
        Point dragPoint;
        /// <summary>
        /// Last corrected drag destination, used to skip the Moving event and the Location update
        /// when a mouse move lands on the same spot.
        /// </summary>
        Point previousLocation;
        /// <summary>
        /// Connector positions in zoomed pixel coordinates, or NotAPoint when the row has no
        /// connector or there is no image.
        /// </summary>
        Point topConnector;
        Point bottomConnector;
        /// <summary>
        /// Sentinel for "no connector"; (-1, -1) cannot be a pixel position, so CanConnectUp and
        /// CanConnectDown compare against it.
        /// </summary>
        static readonly Point NotAPoint = new Point(-1, -1);
        private MovablePictureBoxSelectedEventHandler selectedHandler;
        private MovablePictureBoxMovingEventHandler movingHandler;
        private KeyEventHandler keyDownHandler;
        /// <summary>
        /// Pixel multiplier for the image, connectors and keyboard steps; ZoomFactor keeps it
        /// between 1 and 3.
        /// </summary>
        private int zoomFactor = 1;

		/// <summary>
		/// Each getter creates a new Pen or Brush, so the caller owns and must dispose it, as
		/// OnPaint does with using blocks.
		/// </summary>
		private static Pen SystemSelectionPen {
            get {
                return new Pen(SystemBrushes.Highlight, 1);
            }
        }

		private static Brush SystemSelectionBrush {
            get {
                // Alpha 90 lets the image show through the highlight fill drawn over it in the
                // System selection style.
                return new SolidBrush(Color.FromArgb(90, SystemColors.Highlight));
            }
        }

		public static Pen SelectionPen {
            get {
                return new Pen(Color.Black, 1)
                {
                    DashStyle = System.Drawing.Drawing2D.DashStyle.Custom,
                    DashPattern = new float[] { 1, 1 }
                };
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		public override AnchorStyles Anchor
        {
            get { return AnchorStyles.Top | AnchorStyles.Left; }
            set { }
        }

        [DefaultValue(true)]
		public override bool AutoSize
        {
            get { return autoSize; }
            set { autoSize = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public override System.Windows.Forms.ImageLayout BackgroundImageLayout
        {
            get
            {
                return base.BackgroundImageLayout;
            }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public System.Drawing.Point BottomConnector
        {
            get { return bottomConnector; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool CanConnectDown
        {
            get { return bottomConnector != NotAPoint; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool CanConnectUp
        {
            get { return topConnector != NotAPoint; }
        }

		public bool CanFocus
        {
            get
            {
                // Returns false inside a MovablePictureBoxContainer, matching OnGotFocus, which
                // passes focus on to that container.
                return (Parent == null) || !(Parent is MovablePictureBoxContainer);
            }
        }

        Size defaultSize = new Size(20, 20);
		protected override Size DefaultSize
        {
            get
            {
                return defaultSize;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override DockStyle Dock
        {
            get { return DockStyle.None; }
            set { }
        }

        public Image Image
        {
            get { return image; }
            set
            {
                // The image must be a Bitmap when non-null, or the casts below throw
                // InvalidCastException.
                image = value;

                if (image == null)
                {
                    topConnector = NotAPoint;
                    bottomConnector = NotAPoint;

                    // The setter is overridden to ignore assignments, so base.BackgroundImage is
                    // cleared directly, as the non-null branch sets it.
                    base.BackgroundImage = null;

                    if (AutoSize)
                    {
                        base.Size = DefaultSize;
                    }

                    Invalidate();
                }
                else
                {
                    // Connectors are searched on the unzoomed bitmap's first and last rows, then
                    // scaled; with ZoomFactor 2, a connector found at (5, 0) becomes (10, 0).
                    topConnector = GetConnector((Bitmap)image, 0);
                    bottomConnector = GetConnector((Bitmap)image, image.Height - 1);

                    if (CanConnectUp)
                    {
                        topConnector = new Point(topConnector.X * ZoomFactor, topConnector.Y * ZoomFactor);
                    }
                    
                    if (CanConnectDown)
                    {
                        bottomConnector = new Point(bottomConnector.X * ZoomFactor, bottomConnector.Y * ZoomFactor);
                    }

                    // ZoomFactor is read only here, so changing it later has no effect until Image
                    // is assigned again.
                    base.BackgroundImage = CalsaLor.EnlargeBitmap((Bitmap)image, ZoomFactor);

                    size = new Size(base.BackgroundImage.Width, base.BackgroundImage.Height);

                    if (AutoSize)
                    {
                        // Goes through base.Size because this class's Size setter ignores
                        // assignments while AutoSize is on.
                        base.Size = size;
                    }

                    Invalidate();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool IsSelected
        {
            get { return isSelected; }

            set
            {
                // An unselectable box ignores every assignment, so it stays in whatever state it
                // had.
                if (!_selectable)
                {
                    return;
                }

                // Leaving early when the value is unchanged means Selected fires only on real
                // changes, not on repeated focus or mouse-down.
                if (IsSelected == value)
                {
                    return;
                }

                isSelected = value;

                Invalidate();

                if (selectedHandler != null)
                {
                    // Shift and Control are read from the live keyboard state at the moment of
                    // change, so handlers can tell additive or toggle selection apart.
                    selectedHandler(this, new MovablePictureBoxSelectionEventArgs((ModifierKeys & Keys.Shift) == Keys.Shift, (ModifierKeys & Keys.Control) == Keys.Control));
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public LabelPanel[] LabelControls
        {
            get;
            set;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Point LastValidLocation
        {
            get;
            set;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public override Size MaximumSize
        {
            get
            {
                // With AutoSize on, the maximum equals the image size (or the 20x20 default
                // without an image), so layout cannot stretch the box; assignments are then
                // ignored.
                if (AutoSize)
                {
                    if (image == null)
                    {
                        return DefaultSize;
                    }

                    return size;
                }

                return base.MaximumSize;
            }
            set 
            {
                if (!AutoSize)
                {
                    base.MaximumSize = value;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IED.MimicObject MimicObject
        {
            get;
            set;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public override Size MinimumSize
        {
            get
            {
                // Unlike MaximumSize this ignores AutoSize, so the minimum is always the image
                // size or the default, and assignments are discarded.
                if (image == null)
                {
                    return DefaultSize;
                }

                return size;
            }
            set { }
        }


		public bool Movable {
            // Reports false whenever the box is unselectable, whatever was assigned.
            get { return _selectable && movable; }
            set { movable = _selectable ? value : false; }
        }

        public SelectionStyle SelectionStyle
        {
            get { return selectionStyle; }
            set { selectionStyle = value; }
        }

		public new Size Size {
            get { return base.Size; }
            set
            {
                // Ignored while AutoSize is on; code inside the class that must resize uses
                // base.Size.
                if (!AutoSize)
                {
                    base.Size = value;
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Point TopConnector
        {
            get { return topConnector; }
        }

        public int ZoomFactor
        {
            get { return zoomFactor; }
            set
            {
                //allowed zoom is between 100% (1:1) and 300% (3:1)
                if ((0 < value) && (value < 4))
                {
                    zoomFactor = value;
                }
            }
        }

        public MovablePictureBox()
        {
            // The override ignores assignments, so the layout is set on the base.
            base.BackgroundImageLayout = ImageLayout.Center;
            DoubleBuffered = true;

			SetStyle(ControlStyles.Selectable, true);
			SetStyle(ControlStyles.UserMouse, true);
			SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Scans row y from left to right for the first opaque black pixel whose left and right
        /// neighbours are each white or fully transparent; the image edge counts as a match, and a
        /// one-pixel-wide bitmap matches at x 0 without reading any pixel. Returns NotAPoint if no
        /// pixel qualifies.
        /// </summary>
        static Point GetConnector(Bitmap bitmap, int y)
        {
            for (int i = 0; i < bitmap.Width; i++)
            {
                // The Red defaults are never tested; only the match flags decide the result when a
                // neighbour lies outside the image.
                Color leftPixel = System.Drawing.Color.Red;
                Color centerPixel = System.Drawing.Color.Red;
                Color rightPixel = System.Drawing.Color.Red;

                bool leftMatches = i == 0;
                bool centerMatches = bitmap.Width == 1;
                bool rightMatches = i == (bitmap.Width - 1);

                if (!leftMatches)
                {
                    leftPixel = bitmap.GetPixel(i - 1, y);

                    leftMatches = ((leftPixel.R == 255) && (leftPixel.G == 255) && (leftPixel.B == 255)) || (leftPixel.A == 0);
                }

                if (!centerMatches)
                {
                    centerPixel = bitmap.GetPixel(i, y);

                    centerMatches = (centerPixel.R == 0) && (centerPixel.G == 0) && (centerPixel.B == 0) && (centerPixel.A == 255);
                }

                if (!rightMatches)
                {
                    rightPixel = bitmap.GetPixel(i + 1, y);

                    rightMatches = ((rightPixel.R == 255) && (rightPixel.G == 255) && (rightPixel.B == 255)) || (rightPixel.A == 0);
                }

                if (leftMatches && centerMatches && rightMatches)
                {
                    return new Point(i, y);
                }
            }

            return NotAPoint;
        }

		/// <summary>
		/// Tests one step of ZoomFactor pixels in the given direction; it throws when there is no
		/// parent, because the bounds come from the parent's client area.
		/// </summary>
		public bool CanMove(Direction direction) {
            if (Parent == null)
            {
                throw new NullReferenceException("Parent can't be null");
            }

			Point point;
			Point parentSize;
			bool can = false;

			// Largest allowed top-left corner: with a 100x50 client area and a 20x20 box it is
			// (80, 30).
			parentSize = new Point(Parent.ClientSize.Width - Width, Parent.ClientSize.Height - Height);
			point = Point.Empty;

			switch (direction) {
				case Direction.Left:
					// With ZoomFactor 2, a box at X 1 cannot move left, since the step would put
					// it at -1.
					can = Location.X >= zoomFactor;
					point = new Point(Location.X - zoomFactor, Location.Y);
					break;

				case Direction.Right:
					can = Location.X <= parentSize.X - zoomFactor;
					point = new Point(Location.X + zoomFactor, Location.Y);
					break;

				case Direction.Up:
					can = Location.Y >= zoomFactor;
					point = new Point(Location.X, Location.Y - zoomFactor);
					break;

				case Direction.Down:
					can = Location.Y <= parentSize.Y - zoomFactor;
					point = new Point(Location.X, Location.Y + zoomFactor);
					break;
			}

            // Only a step that stays within the bounds goes on to the overlap check against the
            // container's items.
            if (can && (Parent is MovablePictureBoxContainer))
            {
                return CanMove(point, Parent);
            }

			return can;
		}

		/// <summary>
		/// For a container parent, tests whether a box of this Size at the destination would
		/// overlap any item; any other parent always allows the move, as does an empty container.
		/// </summary>
		public bool CanMove(Point correctDestination, Control parent) {

            if (parent is MovablePictureBoxContainer)
            {
                MovablePictureBoxContainer container = parent as MovablePictureBoxContainer;
                bool sameParent = parent.Equals(Parent);
        
                if (container.Items.Count == 0)
                {
                    return true;
                }

			    bool found = false;
			    Rectangle bounds = new Rectangle(correctDestination, Size);

                foreach (MovablePictureBox item in container.Items)
                {
                    // When moving within the same container, selected items are skipped, so boxes
                    // dragged together as a selection do not block each other.
                    if (sameParent && item.IsSelected)
                        continue;

                    if (container.OnlyOneItemPerRow)
                    {
                        // In one-item-per-row mode each item claims a band across the full
                        // container width, so any vertical overlap blocks the move, wherever X is.
                        found |= bounds.IntersectsWith(new Rectangle(0, item.Location.Y, container.Width, item.Height));
                    }
                    else
                    {
                        found |= bounds.IntersectsWith(item.Bounds);
                    }

				    if (found)
				    {
					    break;
				    }
			    }

			    return !found;
            }

            return true;
		}

		public Point CorrectDestination(Point destination) {
            return CorrectDestination(destination, Parent);
		}

        /// <summary>
        /// Clamps the destination into the parent's client area and rounds each coordinate down to
        /// an even number; without a parent it returns the destination unchanged.
        /// </summary>
        public Point CorrectDestination(Point destination, Control parent)
        {
            if (parent == null)
            {
                return destination;
            }

			Point parentSize = new Point(parent.ClientSize.Width - Width, parent.ClientSize.Height - Height);
			int destinationX;
			int destinationY;

			destinationX = destination.X;
			destinationY = destination.Y;

			// Correct X
			if (destination.X < 0) {
				destinationX = 0;
			} else if (destination.X > parentSize.X) {
				destinationX = parentSize.X;
			}

			// Correct Y
			if (destination.Y < 0) {
				destinationY = 0;
			} else if (destination.Y > parentSize.Y) {
				destinationY = parentSize.Y;
			}

			// Example: with limits (80, 30), (-5, 37) clamps to (0, 30), and (13, 7) rounds to
			// (12, 6).
			return new Point((destinationX / 2) * 2, (destinationY / 2) * 2);
		}

		protected override void OnClick(EventArgs e) {
			base.OnClick(e);

			// Clicking an unselected box only focuses it; selection then happens in OnGotFocus.
			// Clicking an already selected box deselects it only if deselectOnClick was set.
			if (!IsSelected) {
				Focus();
			} else if (deselectOnClick && IsSelected) {
				IsSelected = false;
			}
		}

		protected override void OnGotFocus(EventArgs e) {
			base.OnGotFocus(e);

			if (!IsSelected) {
				IsSelected = true;
				deselectOnClick = false;
			} else {
				deselectOnClick = true;
			}

            // After selecting, focus moves to the container so it receives keyboard input for the
            // selection.
            if (Parent is MovablePictureBoxContainer)
            {
                Parent.Focus();
            }
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);

			if (e.Button == MouseButtons.Left) {
				// Covers a press on a box that already has focus but was deselected, where no new
				// GotFocus event would select it.
				if (Focused && !IsSelected) {
					IsSelected = true;
					deselectOnClick = false;
				}

				dragPoint = e.Location;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);

			// Checks the field rather than Movable; the Movable setter already forces the field to
			// false for unselectable boxes.
			if (!movable) {
				return;
			}

			if (e.Button == MouseButtons.Left) {
				// Any drag cancels the pending click-to-deselect, so dropping a box keeps it
				// selected.
				deselectOnClick = false;

				if (Cursor == Cursors.Default) {
					Cursor = Cursors.SizeAll;
				}

				Point destination = Location;
				// The mouse position is relative to the control, which moves with it, so the
				// offset from dragPoint is the distance still to travel.
				destination.X += e.X - dragPoint.X;
				destination.Y += e.Y - dragPoint.Y;

				destination = CorrectDestination(destination);

				if (destination != previousLocation) {
					MovablePictureBoxMoveEventArgs args = new MovablePictureBoxMoveEventArgs(destination.X, destination.Y);

					if (movingHandler != null) {
						movingHandler(this, args);
					}
                    
                    // Moving subscribers may change args.X and args.Y, so their values are rounded
                    // to even and clamped again before becoming Location.
                    Location = CorrectDestination(new Point((args.X / 2) * 2, (args.Y / 2) * 2));
				}

				previousLocation = destination;
			}
		}

        /// <summary>
        /// Moves by ZoomFactor pixels without any bounds or overlap test of its own;
        /// CanMove(Direction) tests that same step.
        /// </summary>
        public void MoveByPixel(Direction direction)
        {
            if (!movable)
            {
                return;
            }

            switch (direction) 
            {
                case Direction.Left:
                    Location = new Point(Location.X - ZoomFactor, Location.Y);
                    break;
                case Direction.Right:
                    Location = new Point(Location.X + ZoomFactor, Location.Y);
                    break;
                case Direction.Up:
                    Location = new Point(Location.X, Location.Y - ZoomFactor);
                    break;
                case Direction.Down:
                    Location = new Point(Location.X, Location.Y + ZoomFactor);
                    break;
            }            
        }

		protected override void OnMouseUp(MouseEventArgs e) {
			// The cursor is reset before the base handler runs, ending the SizeAll cursor set
			// during a drag.
			Cursor = Cursors.Arrow;
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs pe) {
			base.OnPaint(pe);

			if (IsSelected) {
				Rectangle displayRect = DisplayRectangle;
                // Width and height are reduced by one so the right and bottom frame lines fall
                // inside the client area.
                Rectangle frameRect = new Rectangle(displayRect.Left, DisplayRectangle.Top, DisplayRectangle.Width - 1, DisplayRectangle.Height - 1);

                switch (selectionStyle)
                {
                    case SelectionStyle.Dash:

                        using (Pen pen = SelectionPen)
                        {
                            pe.Graphics.DrawRectangle(pen, frameRect);
                        }

                        break;

                    case SelectionStyle.System:

                        using (Pen pen = SystemSelectionPen)
                        {
                            pe.Graphics.DrawRectangle(pen, frameRect);
                        }

                        using (Brush brush = SystemSelectionBrush)
                        {
                            // The fill is drawn after the border and covers it with the
                            // translucent highlight.
                            pe.Graphics.FillRectangle(brush, frameRect);
                        }

                        break;
                }
			}
		}

		protected override void WndProc(ref Message m) {
			// Skip background erasing (WM_ERASEBKGND).
			if (m.Msg != 0x0014) {
				base.WndProc(ref m);
			}
		}

        /// <summary>
        /// Handlers are kept in private fields and called directly by IsSelected, OnMouseMove and
        /// OnKeyDown.
        /// </summary>
        public event MovablePictureBoxSelectedEventHandler Selected
        {
            add
            {
                selectedHandler += value;
            }
            remove
            {
                selectedHandler -= value;
            }
        }
        public event MovablePictureBoxMovingEventHandler Moving
        {
            add
            {
                movingHandler += value;
            }
            remove
            {
                movingHandler -= value;
            }
        }

        /// <summary>
        /// Declares its own KeyDown event; handlers attached through it are called from OnKeyDown,
        /// after the base handler, with this box as sender.
        /// </summary>
        public event KeyEventHandler KeyDown
        {
            add
            {
                keyDownHandler += value;
            }
            remove
            {
                keyDownHandler -= value;
            }
        }
        
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (keyDownHandler != null)
            {
                keyDownHandler(this, e);
            }
        }
	}
}
