/*
 * Designer for PageControl that offers four designer verbs (edit, add, remove, select page) and
 * keeps the page shown on the design surface in step with the designer selection. The add, remove,
 * edit and initial-page actions run through DesignerTransactionProvider.Do, and each transaction
 * method brackets its change with RaiseComponentChanging and RaiseComponentChanged so the host
 * sees a single recorded change. Initialize must run first: it fetches the selection and host
 * services and wires the page-control and selection events that the handlers depend on. Three
 * shared flags (selectingComponents, selectingPage, editing) stop the selection-service and
 * page-control handlers from reacting to changes this designer makes itself.
 */
namespace SolvoZa.Design
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>Represents a designer for the PageControl</summary>
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public class PageControlDesigner : ParentControlDesigner
    {
        /// <summary>
        /// True while this designer sets the selection itself, so selectionService_SelectionChanged
        /// and PageControl_SelectedPageChanging ignore the events their own calls raise instead of
        /// calling each other again.
        /// </summary>
        private bool selectingComponents = false;
        /// <summary>
        /// True only during SetSelectedPage, so PageControl_SelectedPageChanging leaves the
        /// selection alone while that transaction changes the page.
        /// </summary>
        private bool selectingPage = false;
        /// <summary>
        /// True while the pages collection editor is open in EditPages, so page removals and page
        /// changes made in the editor are ignored by the event handlers.
        /// </summary>
        private bool editing;

        private System.ComponentModel.Design.DesignerVerbCollection verbs;
        private System.ComponentModel.Design.DesignerVerb removeVerb;
        private System.ComponentModel.Design.DesignerVerb addVerb;
        private System.ComponentModel.Design.DesignerVerb editVerb;
        private System.ComponentModel.Design.DesignerVerb selectVerb;

        private System.ComponentModel.Design.ISelectionService selectionService;
        private System.ComponentModel.Design.IDesignerHost designerHost;
        /// <summary>
        /// Last page set through SetSelectedPage, passed as the old value in the next SelectedPage
        /// change notification.
        /// </summary>
        private Page page;

        /// <summary>Gets the collection of verbs supported by the designer.</summary>
        /// <returns>The verbs supported by the designer.</returns>
        public override DesignerVerbCollection Verbs
        {
            get
            {
                // Verbs are built once, on first access, but CheckVerbStatus runs on every get so
                // their Enabled state reflects the current page count.
                if (verbs == null)
                {
                    editVerb = new DesignerVerb("Edit pages...", new EventHandler(OnEditPages));

                    addVerb = new DesignerVerb("Add page", new EventHandler(OnAddPage));
                    removeVerb = new DesignerVerb("Remove page", new EventHandler(OnRemovePage));
                    selectVerb = new DesignerVerb("Select page...", new EventHandler(OnSelectPage));

                    verbs = new DesignerVerbCollection(new DesignerVerb[] {
                        editVerb, addVerb, removeVerb, selectVerb
                    });
                }

                CheckVerbStatus();

                return verbs;
            }
        }

        /// <summary>
        /// Gets the <see cref="SolvoZa.PageControl"/> for this designer.
        /// </summary>
        /// <value>The <see cref="SolvoZa.PageControl"/> that is being designed.</value>
        public PageControl PageControl { get; private set; }

        /// <summary>
        /// Gets the border pen used to paint the border of the PageControl.
        /// </summary>
        /// <value>The pen to use for painting the border.</value>
        protected System.Drawing.Pen BorderPen
        {
            get
            {
                // A dark back color (brightness below 0.5) gets a lighter border and a light one
                // gets a darker border, so the dashed outline stays visible; for example a black
                // background yields a light border.
                System.Drawing.Color borderColor = this.Control.BackColor.GetBrightness() < .5 ?
                    ControlPaint.Light(this.Control.BackColor) : ControlPaint.Dark(this.Control.BackColor);

                // A new pen is made on every get, so the caller owns it and must dispose it, as
                // DrawBorder does with a using block.
                return new System.Drawing.Pen(borderColor)
                {
                    DashStyle = System.Drawing.Drawing2D.DashStyle.Dash
                };
            }
        }

        /// <summary>Sets the base control for the designer and loads services for the menu and event handling.</summary>
        /// <param name="component">The PageControl to design.</param>
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            // Set before base.Initialize; the cast throws InvalidCastException if the component is
            // not a PageControl.
            this.PageControl = (PageControl)component;

            base.Initialize(component);

            selectionService = this.GetService(typeof(ISelectionService)) as ISelectionService;
            designerHost = this.GetService(typeof(IDesignerHost)) as IDesignerHost;

            // A missing service throws here because the handlers and transactions use both
            // services without null checks.
            if (selectionService == null)
            {
                throw new InvalidOperationException("Couldn't get ISelectionService");
            }

            if (designerHost == null)
            {
                throw new InvalidOperationException("Couldn't get IDesignerHost service");
            }

            // Each subscription here is removed again in Dispose.
            PageControl.PageRemoved += new EventHandler<PageEventArgs>(PageControl_PageRemoved);
            PageControl.SelectedPageChanging += new EventHandler<PageCancelEventArgs>(PageControl_SelectedPageChanging);

            selectionService.SelectionChanged += new EventHandler(selectionService_SelectionChanged);
        }

        /// <summary> This method is invoked after the control has been created and associated with the designer, but before the properties of the control are made available through the designer.</summary>
        /// <param name="defaultValues">A dictionary of default values that the designer can use to initialize the properties of the control. Each entry in the dictionary consists of a string property name paired with the initial value of that property.</param>
        public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
        {
            base.InitializeNewComponent(defaultValues);

            // Creates the two starting pages inside one designer transaction when a new
            // PageControl is added to the design surface.
            DesignerTransactionProvider.Do("InitializePages", designerHost, new TransactionInvoker(InitializePages), null);
        }

        /// <summary>Indicates whether the specified control can become a child of the PageControl.</summary>
        public override bool CanParent(Control control)
        {
            // Only a Page that is not already a child is accepted, so other controls cannot be
            // dropped straight onto the PageControl.
            return control is Page && !Control.Contains(control);
        }

        /// <summary>Removes some properties from the base class, because we do not need to see them.</summary>
        protected override void PostFilterProperties(System.Collections.IDictionary properties)
        {
            base.PostFilterProperties(properties);

            // These properties are hidden from the property grid for the PageControl.
            properties.Remove("TabIndex");
            properties.Remove("TabStop");
            properties.Remove("Text");
            properties.Remove("AutoScroll");
            properties.Remove("AutoScrollMargin");
            properties.Remove("AutoScrollMinSize");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PageControl.PageRemoved -= new EventHandler<PageEventArgs>(PageControl_PageRemoved);
                PageControl.SelectedPageChanging -= new EventHandler<PageCancelEventArgs>(PageControl_SelectedPageChanging);
                selectionService.SelectionChanged -= new EventHandler(selectionService_SelectionChanged);
            }

            base.Dispose(disposing);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            // Refuses every drag onto the PageControl itself; base behavior is not called.
            e.Effect = DragDropEffects.None;
        }

        protected override void OnPaintAdornments(System.Windows.Forms.PaintEventArgs pe)
        {
            // The border is drawn first so the base adornments paint over it.
            DrawBorder(pe.Graphics);
            base.OnPaintAdornments(pe);
        }

        /// <summary>
        /// Draws the border around the PageControl.
        /// </summary>
        /// <param name="graphics">The <see cref="System.Drawing.Graphics" /> in which to draw.</param>
        protected void DrawBorder(System.Drawing.Graphics graphics)
        {
            if (PageControl == null)
            {
                return;
            }

            if (!PageControl.Visible)
            {
                return;
            }

            System.Drawing.Rectangle rect = PageControl.ClientRectangle;
            // Width and height shrink by one because DrawRectangle draws the right and bottom
            // edges at x + width and y + height, which would otherwise fall just outside the
            // client area.
            rect.Width -= 1;
            rect.Height -= 1;

            using (System.Drawing.Pen pen = BorderPen)
            {
                graphics.DrawRectangle(pen, rect);
            }
        }

        #region Private Methods

        /// <summary>
        /// Walks up the parent chain and returns the nearest ancestor that is a Page, or null; the
        /// control passed in is not itself tested, so a Page argument yields only an enclosing
        /// page.
        /// </summary>
        private static Page GetParentPage(System.Windows.Forms.Control control)
        {
            if (control == null)
            {
                return null;
            }

            while (control.Parent != null)
            {
                if (control.Parent is Page)
                {
                    return (Page)control.Parent;
                }
                control = control.Parent;
            }
            return null;
        }

        private void CheckVerbStatus()
        {
            // Without a PageControl every verb is disabled.
            if (PageControl == null)
            {
                removeVerb.Enabled = false;
                addVerb.Enabled = false;
                editVerb.Enabled = false;
                selectVerb.Enabled = false;
                return;
            }

            addVerb.Enabled = true;
            // Remove needs at least one page; select needs at least two, so there is a choice to
            // make.
            removeVerb.Enabled = PageControl.Pages.Count > 0;
            editVerb.Enabled = true;
            selectVerb.Enabled = PageControl.Pages.Count > 1;

        }

        #region Verb handlers

        private void OnAddPage(object sender, EventArgs e)
        {
            DesignerTransactionProvider.Do("AddPage", designerHost, new TransactionInvoker(AddPage), null);
        }

        private void OnRemovePage(object sender, EventArgs e)
        {
            // Does nothing when no page is selected, because RemovePage destroys the selected
            // page.
            if (PageControl.SelectedPage == null)
            {
                return;
            }

            DesignerTransactionProvider.Do("RemovePage", designerHost, new TransactionInvoker(RemovePage), null);
        }

        private void OnEditPages(object sender, EventArgs e)
        {
            DesignerTransactionProvider.Do("EditPages", designerHost, new TransactionInvoker(EditPages), null);
        }

        private void OnSelectPage(object sender, EventArgs e)
        {
            // The selector dialog is disposed after use, and the selected page changes only when
            // it closes with OK; this path sets SelectedPage directly, without a transaction.
            using (PageSelector selector = new PageSelector(this))
            {
                if (selector.ShowDialog() == DialogResult.OK)
                {
                    PageControl.SelectedPage = selector.SelectedPage;
                }
            }
        }

        #endregion

        #region Transactions

        private object InitializePages(IDesignerHost host, object param)
        {
            // The Controls descriptor and a clone of the controls taken before the change serve as
            // the old value reported in RaiseComponentChanged.
            MemberDescriptor member = TypeDescriptor.GetProperties(PageControl)["Controls"];

            object oldValue = ((System.ICloneable)PageControl.Controls).Clone();

            RaiseComponentChanging(member);

            for (int i = 0; i < 2; i++)
            {
                // Pages come from the designer host so each is sited with a generated name, and
                // that name is copied to Text as the tab caption.
                PageControl.Pages.Add((Page)designerHost.CreateComponent(typeof(Page)));
                PageControl.Pages[i].Text = PageControl.Pages[i].Name;
            }

            RaiseComponentChanged(member, oldValue, PageControl.Controls);

            return null;
        }

        private object AddPage(IDesignerHost host, object param)
        {
            // Unlike InitializePages, the new page keeps its default Text.
            Page page = (Page)host.CreateComponent(typeof(Page));

            MemberDescriptor member = TypeDescriptor.GetProperties(PageControl)["Controls"];
            object oldValue = ((System.ICloneable)PageControl.Controls).Clone();

            RaiseComponentChanging(member);

            PageControl.Pages.Add(page);

            RaiseComponentChanged(member, oldValue, PageControl.Controls);

            return null;
        }

        private object RemovePage(IDesignerHost host, object param)
        {
            // The removal is reported as a change to SelectedPage, with null old and new values.
            MemberDescriptor member = TypeDescriptor.GetProperties(PageControl)["SelectedPage"];

            RaiseComponentChanging(member);

            try
            {
                // Any exception from DestroyComponent is swallowed, so RaiseComponentChanged still
                // follows the earlier RaiseComponentChanging.
                host.DestroyComponent(PageControl.SelectedPage);
            }
            catch
            {
            }

            RaiseComponentChanged(member, null, null);

            return null;
        }

        private object EditPages(IDesignerHost host, object param)
        {
            // The flag brackets EditValue so the handlers ignore the removals and selection
            // changes made inside the collection editor.
            editing = true;

            MemberDescriptor member = TypeDescriptor.GetProperties(PageControl)["Controls"];
            object oldValue = ((System.ICloneable)PageControl.Controls).Clone();

            RaiseComponentChanging(member);

            EditorServiceContext.EditValue(this, PageControl, "Pages");

            RaiseComponentChanged(member, oldValue, PageControl.Controls);

            editing = false;

            return null;
        }

        /// <summary>
        /// Param must be a Page; the page field is updated after the notification so it becomes the
        /// old value of the next call.
        /// </summary>
        private object SetSelectedPage(IDesignerHost host, object param)
        {
            MemberDescriptor member = TypeDescriptor.GetProperties(PageControl)["SelectedPage"];

            selectingPage = true;

            RaiseComponentChanging(member);

            PageControl.SelectedPage = (Page)param;

            RaiseComponentChanged(member, page, PageControl.SelectedPage);

            selectingPage = false;

            page = PageControl.SelectedPage;

            return null;
        }

        #endregion

        #region Event Handlers

        private void PageControl_PageRemoved(object sender, PageEventArgs e)
        {
            if (editing)
            {
                return;
            }

            // After a removal outside the editor the first remaining page is selected; with no
            // pages left nothing changes.
            if (PageControl.Pages.Count > 0)
            {
                PageControl.SelectedPage = PageControl.Pages[0];
            }
        }

        private void PageControl_SelectedPageChanging(object sender, PageCancelEventArgs e)
        {
            if (editing)
            {
                return;
            }

            if (selectingPage)
            {
                return;
            }

            // When the shown page changes from one page to another, the new page is also made the
            // designer selection; the flag keeps selectionService_SelectionChanged from handling
            // that selection in turn.
            if (!selectingComponents && PageControl.SelectedPage != null && e.Page != null)
            {
                selectingComponents = true;

                selectionService.SetSelectedComponents(new Control[] { e.Page });

                selectingComponents = false;
            }
        }

        private void selectionService_SelectionChanged(object sender, EventArgs e)
        {
            // Selections made by this designer itself are skipped.
            if (selectingComponents)
            {
                return;
            }

            if (selectionService.SelectionCount == 0)
            {
                return;
            }

            // The flag stays set for the rest of the method, because it changes SelectedPage and
            // the selection, both of which raise events that lead back here.
            selectingComponents = true;

            System.Collections.ICollection components = selectionService.GetSelectedComponents();
            System.Collections.ArrayList comps = new System.Collections.ArrayList();

            // find the first selected page or control and make it visible.
            Page page = null;
            // The first selected component that is a page or lies on one brings that page to the
            // front; later components are not examined.
            foreach (object c in components)
            {
                page = c as Page;
                if (page == null)
                {
                    page = GetParentPage(c as Control);
                }
                if (page != null)
                {
                    PageControl.SelectedPage = page;
                    break;
                }
            }

            // if nearly all components are selected, keep only those that are
            // neither pages nor placed on a page.

            if (components.Count == designerHost.Container.Components.Count - 1)
            {
                // Runs when the selection holds one fewer component than the container; for
                // example with 10 components and 9 selected, pages and controls on pages are
                // dropped and only the rest stay selected.
                foreach (object obj in components)
                {
                    if ((obj is Page) || GetParentPage(obj as Control) != null)
                    {
                        continue;
                    }

                    comps.Add(obj);
                }
                selectionService.SetSelectedComponents(comps);
            }
            // Cleared only at the end of the method, so no handler it set off through
            // SetSelectedComponents reacted.
            selectingComponents = false;
        }

        #endregion

        #endregion
    }
}
