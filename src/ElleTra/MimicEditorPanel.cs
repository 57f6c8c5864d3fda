/*
 * Runs a mimic diagram editor built from three areas. A palette (flpElements) holds one entry per
 * MimicObject.Objects item, a canvas (pDraw) holds the placed elements, and a caption strip
 * (pLabels) beside the canvas holds each element's LabelPanels. Elements reach the canvas by
 * double-click, Enter or drag-and-drop; all three paths end in AddElement(MovablePictureBox,
 * Point). Selecting one canvas element fills the caption boxes and state thumbnails, and selecting
 * a state loads its discretes into the eight check boxes, whose changes are written back. The
 * shared selecting flag mutes the selection and check-state handlers while the code sets those
 * values itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ElleTra.Properties;
using SolvoZa;
using IED;

namespace ElleTra
{
    public partial class MimicEditorPanel : UserControl
    {
        /// <summary>
        /// Floating preview shown at zoom 2 over the whole control during a drag; during drag-over
        /// it is also the shape passed to GetSnapPoint, CorrectDestination and CanMove.
        /// </summary>
        private MovablePictureBox thumbnail;
        /// <summary>
        /// Palette entries, index-aligned with MimicObject.Objects, so the index of the selected
        /// entry in AddElement picks the object id to create.
        /// </summary>
        private MovablePictureBox[] pictureBoxes;
        /// <summary>
        /// Filled in the constructor in order 1 to 8; OnStateSelected and
        /// discreteBox_CheckStateChanged match boxes to discretes by each box's Number, not by
        /// array position.
        /// </summary>
        private DiscreteBox[] discreteBoxes;
        /// <summary>
        /// Last location given to the thumbnail; SetThumbnailLocation compares against it and skips
        /// moves to the same point.
        /// </summary>
        private Point thumbnailLocation;
        /// <summary>
        /// Canvas-client point where the current drag would drop. (-1,-1) means the pointer is
        /// outside the drawing area, and _DragDrop then ignores the drop.
        /// </summary>
        private Point insertLocation;
        /// <summary>
        /// One-shot 20 ms timer started on DragLeave. A DragEnter within that time stops it, so the
        /// thumbnail stays visible while the pointer crosses from this control into a child drop
        /// target.
        /// </summary>
        private System.Timers.Timer thumbnailTimer;

        /// <summary>
        /// Re-entrancy guard shared by pictureBox_Selected, pDraw_SelectionChanged and
        /// discreteBox_CheckStateChanged; set while the code itself changes selections or check
        /// states.
        /// </summary>
        private bool selecting;
        /// <summary>
        /// Next free discrete number passed to MimicObject.Create. AddElement advances it by each
        /// object's DiscreteCount, and pDraw_ItemsRemoved recomputes it.
        /// </summary>
        private int discreteBase;
        /// <summary>
        /// State index reported by CheckDiscretesUniqueness for overlappingPictureBox, or -1 when
        /// no overlap was found.
        /// </summary>
        private int overlappingStateIndex;
        private MovablePictureBox overlappingPictureBox;

        public MimicEditorPanel()
        {
            // Must run first: every statement below refers to controls that InitializeComponent
            // creates.
            InitializeComponent();

            // The thumbnail is added to this control rather than to the canvas, so it can be
            // placed anywhere over the editor; the drag code calls BringToFront before showing it.
            thumbnail = new MovablePictureBox();
            thumbnail.Visible = false;
            thumbnail.ZoomFactor = 2;
            Controls.Add(thumbnail);

            thumbnailLocation = Point.Empty;
            insertLocation = Point.Empty;
            thumbnailTimer = new System.Timers.Timer(20);
            thumbnailTimer.AutoReset = false;

            discreteBoxes = new DiscreteBox[]
            {
                chbDiscrete1,
                chbDiscrete2,
                chbDiscrete3,
                chbDiscrete4,
                chbDiscrete5,
                chbDiscrete6,
                chbDiscrete7,
                chbDiscrete8
            };

            // Replaces the designer's ActiveCaption border colour with the visual style's text-box
            // border colour; the 1 px padding of these panels is what shows as the border.
            pBorderLeft.BackColor = VisualStyleInformation.TextControlBorder;
            pBorderRight.BackColor = VisualStyleInformation.TextControlBorder;
            pBorderStates.BackColor = VisualStyleInformation.TextControlBorder;
            pLabels.BackColor = ControlPaint.Light(SystemColors.Control, .8f);

            // All palette cells get one size: the largest image width and height, each plus 5. For
            // example, images of 20x30 and 24x16 give 29x35 cells for every entry.
            int maxWidth = 0;
            int maxHeight = 0;
            pictureBoxes = new MovablePictureBox[MimicObject.Objects.Count];
            for (int i = 0; i < pictureBoxes.Length; i++)
            {
                var image = MimicObject.Objects[i].InitialImage;
                var pictureBox = new MovablePictureBox();
                pictureBox.Movable = false;
                pictureBox.SelectionStyle = SelectionStyle.System;
                pictureBox.TabIndex = i;
                pictureBox.TabStop = true;
                pictureBox.ZoomFactor = 1;
                pictureBox.Image = image;
                // These handlers give the palette its keyboard, double-click and drag behaviour;
                // canvas elements get only picture_MouseUp, in AddElement.
                pictureBox.DoubleClick += pictureBox_DoubleClick;
                pictureBox.KeyDown += pictureBox_KeyDown;
                pictureBox.MouseMove += pictureBox_MouseMove;
                pictureBox.PreviewKeyDown += pictureBox_PreviewKeyDown;
                pictureBox.Selected += pictureBox_Selected;
                pictureBoxes[i] = pictureBox;
                maxWidth = Math.Max(maxWidth, image.Width + 5);
                maxHeight = Math.Max(maxHeight, image.Height + 5);
            }
            
            Size newSize = new Size(maxWidth, maxHeight);
            foreach (MovablePictureBox pictureBox in pictureBoxes)
            {
                pictureBox.AutoSize = false;
                pictureBox.Size = newSize;
                flpElements.Controls.Add(pictureBox);
            }

            // Requires MimicObject.Objects to be non-empty; with no objects the array is empty and
            // indexing [0] throws.
            pictureBoxes[0].Focus();

            // The cast in this foreach requires every child of flpStates to be a
            // MovablePictureBox. Each state thumbnail gets single selection plus a reload of the
            // discrete boxes when it is picked.
            foreach (MovablePictureBox pictureBox in flpStates.Controls)
            {
                pictureBox.Selected += pictureBox_Selected;
                pictureBox.Selected += (sender, e) => { OnStateSelected(); };
            }

            foreach (DiscreteBox discrete in discreteBoxes)
            {
                discrete.CheckStateChanged += discreteBox_CheckStateChanged;
            }

            // The control, the caption strip and the palette accept drags so the thumbnail follows
            // the pointer over them. Their drops go through _DragDrop, which checks
            // insertLocation.
            DragEnter += _DragEnter;
            DragOver += _DragOver;
            DragDrop += _DragDrop;
            DragLeave += (sender, e) => thumbnailTimer.Start();

            pLabels.DragEnter += _DragEnter;
            pLabels.DragOver += _DragOver;
            pLabels.DragDrop += _DragDrop;

            flpElements.DragEnter += _DragEnter;
            flpElements.DragOver += _DragOver;
            flpElements.DragDrop += _DragDrop;

            // Drops on the canvas itself skip the insertLocation check: the canvas lies inside
            // pBorderLeft, so DragOver has always computed a real point there.
            pDraw.DragEnter += _DragEnter;
            pDraw.DragOver += _DragOver;
            pDraw.DragDrop += pDraw_DragDrop;
            pDraw.ItemsMoved += pDraw_ItemsMoved;
            pDraw.ItemsRemoved += pDraw_ItemsRemoved;
            pDraw.SelectionChanged += pDraw_SelectionChanged;

            flpElements.MouseUp += flpElements_MouseUp;
            tbName1.TextChanged += tbName_TextChanged;
            tbName2.TextChanged += tbName_TextChanged;
            tbName3.TextChanged += tbName_TextChanged;

            flpStates.EnabledChanged += (sender, e) =>
            {
                flpStates.BackColor = flpStates.Enabled ? Color.White : SystemColors.Control;
            };

            // System.Timers.Timer raises Elapsed on a worker thread, so hiding the thumbnail is
            // marshalled to the UI thread through Invoke.
            thumbnailTimer.Elapsed += (sender, e) => Invoke(new MethodInvoker(() => thumbnail.Visible = false));
            // Double-clicking any part of the warning selects the element and state it refers to.
            pWarning.DoubleClick += (sender, e) => SelectOverlappingState();
            lWarning.DoubleClick += (sender, e) => SelectOverlappingState();
            pbWarning.DoubleClick += (sender, e) => SelectOverlappingState();
            miDelete.Click += miDelete_Click;

            // The caption and state settings start disabled; pDraw_SelectionChanged enables them
            // once exactly one suitable element is selected.
            pLabelEdit.Enabled = false;
            pStates.Enabled = false;
            pWarning.Visible = false;
            pDebug.Visible = false;
        }

        /// <summary>
        /// Makes the overlapping element the only selected canvas item, then selects its state
        /// thumbnail at overlappingStateIndex. It is reachable only through the warning, which is
        /// visible only while that index is not -1.
        /// </summary>
        private void SelectOverlappingState()
        {
            foreach (MovablePictureBox pictureBox in pDraw.Controls)
            {
                pictureBox.IsSelected = (pictureBox == overlappingPictureBox);
            }

            ((MovablePictureBox)flpStates.Controls[overlappingStateIndex]).IsSelected = true;
        }

        /// <summary>
        /// Finds a free spot for a palette image, starting at the canvas top. While the spot is
        /// blocked, it scans down 2 px at a time to the next element. It then jumps below that
        /// element, or onto its bottom connector when both can connect. The element is added only
        /// if it fits in the canvas height.
        /// </summary>
        private void AddElement(Image image)
        {
            Point location = new Point(0, 0);
            location.X /= 2;

            MovablePictureBox newPictureBox = new MovablePictureBox();
            newPictureBox.ZoomFactor = 2;
            newPictureBox.Image = image;
            // i is not changed in the loop, so this condition only requires the canvas to hold
            // items. The loop ends on a free spot or when no element lies below.
            int i = 0;
            while (i < pDraw.Items.Count)
            {
                if (newPictureBox.CanMove(location, pDraw))
                {
                    break;
                }

                MovablePictureBox picture = pDraw.GetChildAt(location.Y);
                while (picture == null && location.Y < pDraw.Height)
                {
                    location.Y += 2;
                    picture = pDraw.GetChildAt(location.Y);
                }

                if (picture == null)
                {
                    break;
                }

                if (picture.CanConnectDown && newPictureBox.CanConnectUp)
                {
                    // Connector alignment example: an element at (10,40) with bottom connector
                    // (12,30) and a new top connector (8,0) gives Y = 40+30+2 = 72 and X = 10+12-8
                    // = 14.
                    location.Y = picture.Location.Y + picture.BottomConnector.Y + 2;
                    location.X = picture.Location.X + picture.BottomConnector.X - newPictureBox.TopConnector.X;
                }
                else
                {
                    location.Y = picture.Bounds.Bottom + 2;
                }
            }

            // X still at 0 centres the chosen connector on the canvas. For example, width 86 and
            // connector X 10 give X = 43-10 = 33. The bottom connector is used when the element
            // has one.
            if (location.X == 0)
            {
                if (newPictureBox.CanConnectDown)
                {
                    location.X += pDraw.Width / 2 - newPictureBox.BottomConnector.X;
                }
                else
                {
                    location.X += pDraw.Width / 2 - newPictureBox.TopConnector.X;
                }
            }

            // With no room left below the existing elements, nothing is added and no message is
            // shown.
            if (location.Y + newPictureBox.Height <= pDraw.Height)
            {
                AddElement(newPictureBox, location);
            }
        }

        private void AddElement(Image image, Point location)
        {
            MovablePictureBox newPictureBox = new MovablePictureBox();
            newPictureBox.ZoomFactor = 2;
            newPictureBox.Image = image;
            AddElement(newPictureBox, location);
        }

        /// <summary>
        /// Shared end point of all insert paths. It places the element within the canvas, creates
        /// its caption panels in the strip, registers it and then checks discretes for overlaps.
        /// </summary>
        private void AddElement(MovablePictureBox p, Point location)
        {
            // Hard cap of 20 placed elements; the count comes from the canvas Controls collection.
            if (pDraw.Controls.Count == 20)
            {
                Notifier.Show("Нельзя добавить более 20 объектов");
                return;
            }

            var leftLabels = null as LabelPanel[];
            // Elements built by SetMimicObjects already carry their object. For palette inserts,
            // the object is created from the selected palette entry at the current discreteBase.
            MimicObject o = p.MimicObject;
            // Corrected before the captions are laid out, because caption positions are computed
            // from the final p.Top.
            p.Location = p.CorrectDestination(location, pDraw);
            for (int i = 0; o == null && i < pictureBoxes.Length; i++)
            {
                if (pictureBoxes[i].IsSelected)
                {
                    o = MimicObject.Create(MimicObject.Objects[i].Id, discreteBase);
                    break;
                }
            }
            
            leftLabels = new LabelPanel[o.LabelCount];
            // Captions are spread evenly over the element height. For example, height 60 with 3
            // labels gives an interval of 20, and 12 px labels land at Top+4, Top+24 and Top+44.
            // Max(…,1) keeps the division valid for an object with no labels.
            int labelInterval = p.Height / Math.Max(leftLabels.Length, 1);
            for (int i = 0; i < leftLabels.Length; i++)
            {
                LabelPanel newLabel = new LabelPanel();
                newLabel.Size = new Size(pLabels.Width, 12);
                newLabel.Location = new Point(0, p.Top + labelInterval * i + (labelInterval - newLabel.Height) / 2);
                newLabel.ZoomFactor = 2;
                newLabel.Text = o.Labels[i];
                leftLabels[i] = newLabel;
                pLabels.Controls.Add(newLabel);
                newLabel.BringToFront();
            }

            p.LabelControls = leftLabels;
            p.MimicObject = o;
            p.MouseUp += picture_MouseUp;
            pDraw.Controls.Add(p);
            // Records the accepted position, assigned after the element is placed on the canvas.
            p.LastValidLocation = p.Location;
            p.BringToFront();
            p.Focus();

            // Reserves this object's discrete range; the next created object starts after it.
            discreteBase += o.DiscreteCount;

            CheckDiscretesUniqueness();
        }

        /// <summary>
        /// Returns null unless exactly one canvas element and one state thumbnail are selected. The
        /// thumbnail's position in flpStates is used as the index into States, the same order
        /// pDraw_SelectionChanged fills them in.
        /// </summary>
        private MimicState GetSelectedState()
        {
            if (pDraw.SelectedItems.Count != 1)
            {
                return null;
            }

            MimicObject o = pDraw.SelectedItems[0].MimicObject;
            MimicState s = null;
            for (int i = 0; i < flpStates.Controls.Count; i++)
            {
                var pictureBox = flpStates.Controls[i] as MovablePictureBox;
                if (pictureBox != null && pictureBox.IsSelected)
                {
                    s = o.States[i];
                    break;
                }
            }

            return s;
        }

        private void SetThumbnailLocation(Point location)
        {
            if (thumbnailLocation != location)
            {
                thumbnailLocation = location;
                thumbnail.Location = location;
            }
        }

        /// <summary>
        /// Palette double-click inserts at an automatically chosen spot through AddElement(Image).
        /// </summary>
        private void pictureBox_DoubleClick(object sender, EventArgs e)
        {
            Control pictureBox = (Control)sender;
            AddElement(pictureBox.BackgroundImage);
        }

        /// <summary>
        /// Enter on a focused palette entry inserts its image, as a double-click does; Handled
        /// stops further processing of the key.
        /// </summary>
        private void pictureBox_KeyDown(object sender, KeyEventArgs e)
        {
            MovablePictureBox pictureBox = (MovablePictureBox)sender;
            switch (e.KeyCode)
            {
                case Keys.Return:
                    AddElement(pictureBox.Image);
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// A left-button move on a palette entry starts a drag carrying its image. DoDragDrop
        /// blocks until the drag ends, so the thumbnail is hidden only after the drop or cancel.
        /// </summary>
        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Control pictureBox = (Control)sender;
                thumbnail.BringToFront();
                thumbnail.Image = pictureBox.BackgroundImage;
                SetThumbnailLocation(PointToClient(pictureBox.PointToScreen(e.Location)));
                DoDragDrop(pictureBox.BackgroundImage, DragDropEffects.All);
                thumbnail.Visible = false;
            }
        }

        /// <summary>
        /// Moves focus in the palette by probing a point just past the current entry's margin in
        /// the arrow's direction; if nothing is there, focus stays put. IsInputKey keeps the arrow
        /// keys from being handled as ordinary dialog navigation.
        /// </summary>
        private void pictureBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            MovablePictureBox pictureBox = (MovablePictureBox)sender;
            MovablePictureBox newPicture = null;
            switch (e.KeyCode)
            {
                case Keys.Left:
                    newPicture = (MovablePictureBox)flpElements.GetChildAtPoint(
                        new Point(pictureBox.Left - pictureBox.Margin.Horizontal - 1, pictureBox.Top + 1));
                    e.IsInputKey = true;
                    break;
                case Keys.Right:
                    newPicture = (MovablePictureBox)flpElements.GetChildAtPoint(
                        new Point(pictureBox.Right + pictureBox.Margin.Horizontal + 1, pictureBox.Top + 1));
                    e.IsInputKey = true;
                    break;
                case Keys.Up:
                    newPicture = (MovablePictureBox)flpElements.GetChildAtPoint(
                        new Point(pictureBox.Left + 1, pictureBox.Top - pictureBox.Margin.Vertical - 1));
                    e.IsInputKey = true;
                    break;
                 case Keys.Down:
                       newPicture = (MovablePictureBox)flpElements.GetChildAtPoint(
                       new Point(pictureBox.Left + 1, pictureBox.Bottom + pictureBox.Margin.Vertical + 1));
                       e.IsInputKey = true;
                       break;
            }

            if (newPicture != null)
            {
                newPicture.Focus();
            }
        }

        /// <summary>
        /// Enforces single selection among the MovablePictureBox siblings of the sender. The guard
        /// is needed because clearing a neighbour raises Selected again and would re-enter this
        /// handler.
        /// </summary>
        private void pictureBox_Selected(object sender, MovablePictureBoxSelectionEventArgs e)
        {
            if (selecting)
            {
                return;
            }

            selecting = true;
            MovablePictureBox current = (MovablePictureBox)sender;
            Control container = current.Parent;
            if (current.IsSelected)
            {
                MovablePictureBox neighbour;
                foreach (Control control in container.Controls)
                {
                    neighbour = control as MovablePictureBox;
                    if (neighbour != null && neighbour != current)
                    {
                        neighbour.IsSelected = false;
                    }
                }
            }
            selecting = false;
        }

        /// <summary>
        /// Accepts only bitmap drag data and cancels a pending hide. If the bitmap cannot be read
        /// because of a RemotingException, the drop is refused.
        /// </summary>
        private void _DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Bitmap)))
            {
                e.Effect = DragDropEffects.Move;
                thumbnailTimer.Stop();

                if (!thumbnail.Visible)
                {
                    try
                    {
                        thumbnail.Image = (Bitmap)e.Data.GetData(typeof(Bitmap));
                        thumbnail.Visible = true;
                    }
                    catch (System.Runtime.Remoting.RemotingException)
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
            }
        }

        /// <summary>
        /// e.X and e.Y are screen coordinates. Inside pBorderLeft less its 1 px border, the
        /// thumbnail is centred on the pointer, converted to canvas coordinates, snapped and
        /// corrected, and converted back to screen coordinates, so the preview sits where the drop
        /// would land. Elsewhere it just follows the pointer.
        /// </summary>
        private void _DragOver(object sender, DragEventArgs e)
        {

            if (e.Data.GetDataPresent(typeof(Bitmap)))
            {
                if (thumbnail.Visible)
                {
                    Rectangle area = new Rectangle(
                        pBorderLeft.PointToScreen(new Point(1, 1)),
                        new Size(pBorderLeft.Width - 2, pBorderLeft.Height - 2));

                    Point screenLocation = new Point(e.X, e.Y);
                    if (area.Contains(screenLocation))
                    {
                        e.Effect = DragDropEffects.Move;
                        insertLocation = new Point(
                            screenLocation.X - thumbnail.Width / 2,
                            screenLocation.Y - thumbnail.Height / 2);

                        insertLocation = pDraw.PointToClient(insertLocation);
                        insertLocation = pDraw.GetSnapPoint(insertLocation, thumbnail);
                        insertLocation = thumbnail.CorrectDestination(insertLocation, pDraw);
                        screenLocation = pDraw.PointToScreen(insertLocation);

                        // The preview is still moved to the snapped spot, but a blocked spot shows
                        // the no-drop cursor and gets no insert.
                        if (!thumbnail.CanMove(insertLocation, pDraw))
                        {
                            e.Effect = DragDropEffects.None;
                        }
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                        // Sentinel read by _DragDrop to ignore drops outside the drawing area.
                        insertLocation = new Point(-1, -1);

                        screenLocation = new Point(
                            screenLocation.X - thumbnail.Width / 2,
                            screenLocation.Y - thumbnail.Height / 2);
                    }

                    // The thumbnail is a child of this control, so the screen point is converted
                    // into this control's coordinates.
                    SetThumbnailLocation(PointToClient(screenLocation));
                }
            }
        }

        private void _DragDrop(object sender, DragEventArgs e)
        {
            if (insertLocation != new Point(-1, -1))
            {
                pDraw_DragDrop(sender, e);
            }
        }

        private void pDraw_DragDrop(object sender, DragEventArgs e)
        {
            // Uses insertLocation from the last DragOver, not the drop point, so the element lands
            // exactly where the preview was shown.
            Image image = (Bitmap)e.Data.GetData(typeof(Bitmap));
            AddElement(image, insertLocation);
        }

        /// <summary>
        /// Clears every palette selection with the single-selection handler detached, so clearing
        /// one entry does not run that handler for the others.
        /// </summary>
        private void flpElements_MouseUp(object sender, MouseEventArgs e)
        {
            foreach (MovablePictureBox pictureBox in pictureBoxes)
            {
                pictureBox.Selected -= pictureBox_Selected;
                pictureBox.IsSelected = false;
                pictureBox.Selected += pictureBox_Selected;
            }
        }

        /// <summary>
        /// Text box n edits caption n; it writes both the visible LabelPanel and the object's
        /// Labels entry at the same index. A box whose index is past the element's label count is
        /// ignored.
        /// </summary>
        private void tbName_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            if (pDraw.SelectedItems.Count == 1)
            {
                LabelPanel[] labels = pDraw.SelectedItems[0].LabelControls;
                if (labels == null || labels.Length == 0)
                {
                    return;
                }

                if (labels.Length > 0 && textBox == tbName1)
                {
                    labels[0].Text = tbName1.Text;
                    pDraw.SelectedItems[0].MimicObject.Labels[0] = tbName1.Text;
                }
                else if (labels.Length > 1 && textBox == tbName2)
                {
                    labels[1].Text = tbName2.Text;
                    pDraw.SelectedItems[0].MimicObject.Labels[1] = tbName2.Text;
                }
                else if (labels.Length > 2 && textBox == tbName3)
                {
                    labels[2].Text = tbName3.Text;
                    pDraw.SelectedItems[0].MimicObject.Labels[2] = tbName3.Text;
                }
            }
        }

        /// <summary>
        /// Rebuilds the settings area for the canvas selection. Captions and states are shown only
        /// for exactly one selected element; otherwise everything is cleared and disabled.
        /// </summary>
        private void pDraw_SelectionChanged(object sender, EventArgs e)
        {
            if (selecting)
            {
                return;
            }

            var l = null as LabelPanel[];
            var o = null as MimicObject;
            if (pDraw.SelectedItems.Count == 1)
            {
                l = pDraw.SelectedItems[0].LabelControls;
                o = pDraw.SelectedItems[0].MimicObject;

                foreach (LabelPanel label in l)
                {
                    label.BringToFront();
                }
            }

            pLabelEdit.Enabled = (l != null && l.Length > 0);

            if (l != null)
            {
                // The assignment both enables the box and tests the same value; for example, an
                // element with two labels enables boxes 1 and 2 and empties box 3.
                if (tbName1.Enabled = (l.Length > 0)) 
                {
                    tbName1.Text = l[0].Text; 
                }
                else 
                { 
                    tbName1.Text = string.Empty; 
                }

                if (tbName2.Enabled = (l.Length > 1)) 
                {
                    tbName2.Text = l[1].Text; 
                }
                else 
                { 
                    tbName2.Text = string.Empty; 
                }

                if (tbName3.Enabled = (l.Length > 2)) 
                { 
                    tbName3.Text = l[2].Text; 
                }
                else 
                { 
                    tbName3.Text = string.Empty; 
                }
            }
            else
            {
                pLabelEdit.Enabled = false;
                tbName1.Text = string.Empty;
                tbName2.Text = string.Empty;
                tbName3.Text = string.Empty;
            }

            // State thumbnails are shown only for objects with more than one state, one per state,
            // in order. The first thumbnail is reselected every time, even when hidden.
            pStates.Enabled = (o != null && o.StateCount > 1);
            for (int i = 0; i < flpStates.Controls.Count; i++)
            {
                var pictureBox = flpStates.Controls[i] as MovablePictureBox;
                if (pictureBox != null)
                {
                    if (i == 0)
                    {
                        pictureBox.IsSelected = true;
                    }

                    if (o != null && o.StateCount > 1 && i < o.StateCount)
                    {
                        pictureBox.Image = o.States[i].Image;
                        pictureBox.Visible = true;
                    }
                    else
                    {
                        pictureBox.Visible = false;
                        pictureBox.Image = null;
                    }
                }
            }

            // Reloads the discrete boxes for the state that is now selected.
            OnStateSelected();
        }

        /// <summary>
        /// Realigns the captions of each moved element with the same spacing rule as AddElement.
        /// </summary>
        private void pDraw_ItemsMoved(object sender, EventArgs e)
        {
            pLabels.SuspendLayout();
            foreach (MovablePictureBox pictureBox in pDraw.SelectedItems)
            {
                if (pictureBox.LabelControls == null || pictureBox.LabelControls.Length == 0)
                {
                    continue;
                }

                for (int l = 0; l < pictureBox.LabelControls.Length; l++)
                {
                    LabelPanel label = pictureBox.LabelControls[l];
                    int labelInterval = pictureBox.Height / pictureBox.LabelControls.Length;
                    Point location = new Point(0, pictureBox.Top + labelInterval * l + (labelInterval - label.Height) / 2);
                    // Rounds Y down to an even value, for example 37 to 36, to match the zoom of
                    // 2; GetMimicObjects halves these Y values when drawing captions.
                    location.Y /= 2;
                    location.Y *= 2;
                    label.Location = location;
                }
            }
            pLabels.ResumeLayout(true);
        }

        /// <summary>
        /// Resets all settings after a removal. The check boxes are set to Indeterminate under the
        /// guard, so no state's discretes are edited. discreteBase is then recomputed as the
        /// highest end of the remaining ranges; for example, bases 0+4 and 8+2 give 10.
        /// </summary>
        private void pDraw_ItemsRemoved(object sender, EventArgs e)
        {
            pLabelEdit.Enabled = false;
            pStates.Enabled = false;

            tbName1.Text = string.Empty;
            tbName2.Text = string.Empty;
            tbName3.Text = string.Empty;

            for (int i = 0; i < flpStates.Controls.Count; i++)
            {
                var pictureBox = flpStates.Controls[i] as MovablePictureBox;
                if (pictureBox != null)
                {
                    pictureBox.Visible = false;
                    pictureBox.IsSelected = false;
                    pictureBox.Image = null;
                }
            }

            selecting = true;
            foreach (DiscreteBox chbDiscrete in discreteBoxes)
            {
                chbDiscrete.CheckState = CheckState.Indeterminate;
            }
            selecting = false;

            discreteBase = 0;
            foreach (MovablePictureBox pictureBox in pDraw.Controls)
            {
                if (pictureBox.MimicObject != null)
                {
                    discreteBase = Math.Max(discreteBase, pictureBox.MimicObject.DiscreteBase + pictureBox.MimicObject.DiscreteCount);
                }
            }
            CheckDiscretesUniqueness();
        }

        /// <summary>
        /// A right-click on a placed element opens the delete menu anchored to it; the menu's
        /// SourceControl then identifies the element.
        /// </summary>
        private void picture_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Control control = sender as Control;
                if (control == null)
                {
                    return;
                }
                cmsPicture.Show(control, e.Location);
            }
        }

        /// <summary>
        /// Removes the element the menu was opened on, and only when its parent is a
        /// MovablePictureBoxContainer.
        /// </summary>
        private void miDelete_Click(object sender, EventArgs e)
        {
            MovablePictureBox picture = cmsPicture.SourceControl as MovablePictureBox;
            if (picture == null)
            {
                return;
            }

            MovablePictureBoxContainer container = picture.Parent as MovablePictureBoxContainer;
            if (container == null)
            {
                return;
            }

            container.Controls.Remove(picture);
        }

        /// <summary>
        /// Writes one check box into the selected state. Indeterminate removes that discrete
        /// number; otherwise the Enabled flag of matching entries is updated, or a new entry is
        /// added. Does nothing while the code itself sets the boxes or when no single state is
        /// selected.
        /// </summary>
        private void discreteBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (selecting)
            {
                return;
            }

            MimicState selectedState = GetSelectedState();
            DiscreteBox chbDiscrete = sender as DiscreteBox;
            if (selectedState == null || chbDiscrete == null)
            {
                return;
            }

            if (chbDiscrete.CheckState == CheckState.Indeterminate)
            {
                selectedState.Discretes.Remove(chbDiscrete.Number);
            }
            else
            {
                if (selectedState.Discretes.Contains(chbDiscrete.Number))
                {
                    for (int k = 0; k < selectedState.Discretes.Count; k++)
                    {
                        if (selectedState.Discretes[k].Number == chbDiscrete.Number)
                        {
                            selectedState.Discretes[k].Enabled = chbDiscrete.Checked;
                        }
                    }
                }
                else
                {
                    selectedState.Discretes.Add(new DiscreteState(chbDiscrete.Number, chbDiscrete.Checked));
                }
            }

            CheckDiscretesUniqueness();
        }

        /// <summary>
        /// Scans placed elements in Controls order and records the first one whose object reports
        /// an overlapping state; the warning shows only if one is found.
        /// </summary>
        private void CheckDiscretesUniqueness()
        {
            overlappingStateIndex = -1;
            overlappingPictureBox = null;

            MimicObject o;
            foreach (MovablePictureBox pb in pDraw.Controls)
            {
                o = pb.MimicObject;
                if (o != null)
                {
                    overlappingStateIndex = o.IndexOfDiscretesOverlap();
                    if (overlappingStateIndex != -1)
                    {
                        overlappingPictureBox = pb;
                        break;
                    }
                }
            }

            pWarning.Visible = (overlappingPictureBox != null);
        }

        /// <summary>
        /// Shows the selected state in the check boxes: each box is first set to Indeterminate,
        /// then to the Enabled flag of a discrete with the same Number. The guard keeps
        /// discreteBox_CheckStateChanged from writing these values back.
        /// </summary>
        private void OnStateSelected()
        {
            MimicState s = GetSelectedState();
            selecting = true;
            for (int i = 0; i < discreteBoxes.Length; i++)
            {
                discreteBoxes[i].CheckState = CheckState.Indeterminate;

                if (s != null)
                {
                    for (int k = 0; k < s.Discretes.Count; k++)
                    {
                        if (s.Discretes[k].Number == discreteBoxes[i].Number)
                        {
                            discreteBoxes[i].Checked = s.Discretes[k].Enabled;
                        }
                    }
                }
            }

            selecting = false;
        }

        /// <summary>
        /// Exports the diagram. The first item is a caption object made from one image of all
        /// captions. Each element's object follows with coordinates halved back from zoom 2 and
        /// shifted by the strip width. For example, canvas X 20 with strip width 74 and zoom 2
        /// gives X 47, and Y 60 gives 30.
        /// </summary>
        public IList<MimicObject> GetMimicObjects()
        {
            List<MimicObject> returns = new List<MimicObject>();

            // Half-size canvas for the captions; each caption's OriginalImage is drawn at X 0 and
            // half its strip Y, matching the zoom of 2.
            Bitmap captionImage = new Bitmap(pLabels.Width / 2, pLabels.Height / 2);
            using (Graphics g = Graphics.FromImage(captionImage))
            {
                foreach (MovablePictureBox p in pDraw.Controls)
                {
                    foreach (LabelPanel l in p.LabelControls)
                    {
                        if (l.OriginalImage != null)
                        {
                            g.DrawImage(l.OriginalImage, new Point(0, l.Location.Y / 2));
                        }
                    }
                }
            }
            returns.Add(MimicObject.Create(captionImage));

            foreach (MovablePictureBox picture in pDraw.Controls)
            {
                if (picture.MimicObject != null)
                {
                    // The byte casts wrap any value above 255.
                    picture.MimicObject.X = (byte)((picture.Location.X + pLabels.Width) / picture.ZoomFactor);
                    picture.MimicObject.Y = (byte)(picture.Location.Y / picture.ZoomFactor);
                    returns.Add(picture.MimicObject);
                }
            }

            return returns;
        }

        /// <summary>
        /// Replaces the diagram with the given objects. Each object is placed at X*2 minus the
        /// strip width and Y*2, the inverse of GetMimicObjects, so X 47 comes back as 94-74 = 20.
        /// </summary>
        public void SetMimicObjects(IList<MimicObject> objects)
        {
            pDraw.SuspendLayout();
            // Clearing the canvas takes the captions out of the strip too. The old elements and
            // their captions are then disposed, since nothing adds them again.
            List<MovablePictureBox> oldPictures = new List<MovablePictureBox>(pDraw.Items);
            pDraw.Controls.Clear();
            foreach (MovablePictureBox oldPicture in oldPictures)
            {
                foreach (LabelPanel label in oldPicture.LabelControls)
                {
                    label.Dispose();
                }
                oldPicture.Dispose();
            }

            foreach (MimicObject mimicObject in objects)
            {
                MovablePictureBox pb = new MovablePictureBox();
                pb.MimicObject = mimicObject;
                pb.ZoomFactor = 2;
                pb.Image = mimicObject.InitialImage;
                // Selection handlers are muted while each element is inserted, because AddElement
                // focuses the new element; it is deselected afterwards.
                selecting = true;
                AddElement(pb, new Point(mimicObject.X * 2 - pLabels.Width, mimicObject.Y * 2));
                pb.IsSelected = false;
                selecting = false;
            }

            pDraw.ResumeLayout();
            pDraw.PerformLayout();

            // Rechecks overlaps once for the complete loaded set.
            CheckDiscretesUniqueness();
        }

        /// <summary>
        /// The timer is not part of components, so it is disposed here explicitly.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                thumbnailTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
