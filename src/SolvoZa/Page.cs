/*
 * A panel that serves as one page of a PageControl, filling its parent by default and hiding Dock
 * and Location from the designer while exposing Text. A page belongs to at most one PageControl at
 * a time, so its owner must be cleared to null before another is set. Text changes are reported to
 * the owning PageControl before the base TextChanged event is raised.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;

namespace SolvoZa
{
    [ToolboxItem(false)]
    [Designer(typeof(SolvoZa.Design.PageDesigner))]
    [DefaultProperty("Text")]
    [DesignTimeVisible(false)]
    public class Page : Panel
    {
        private PageControl pageControl;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public int Index { get; internal set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public PageControl PageControl
        {
            get { return pageControl; }
            set
            {
                // Setting the same owner again does nothing, so repeated assignment never throws.
                if (this.pageControl == value)
                {
                    return;
                }

                // Example: a page owned by A throws when set to B, but setting null and then B
                // works.
                if (this.pageControl != null && value != null)
                {
                    throw new InvalidOperationException("Page already belongs to a PageControl");
                }

                pageControl = value;
            }
        }

        public Page()
            : base()
        {
            Dock = DockStyle.Fill;
        }
     
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DefaultValue(DockStyle.Fill), EditorBrowsable(EditorBrowsableState.Never)]
        public override DockStyle Dock
        {
            get { return base.Dock; }
            set { base.Dock = value; }
        }
                    
        /// <summary>
        /// Location is not virtual, so this member hides the base one only to carry these
        /// attributes; code typed as Control still reaches the base property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)] 
        public Point Location
        {
            get { return base.Location; }
            set { base.Location = value; }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),    EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; } 
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The owner is notified before base.OnTextChanged raises TextChanged.
            if (PageControl != null)
            {
                PageControl.OnPageTextChangedInternal(new PageEventArgs(this));
            }

            base.OnTextChanged(e);
        }
    }
}
