/*
 * Gives Page controls their design-time behaviour. A page cannot be moved or resized, can only sit
 * inside a PageControl, shows no verbs, and has its layout, tab and visibility properties hidden
 * from the property grid. While designing, each visible page is drawn with a dashed border in a
 * colour that contrasts with its background.
 */
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SolvoZa.Design
{
    class PageDesigner : ScrollableControlDesigner
    {
        IDesignerHost host;

        protected Page Page { get; set; }

        public override SelectionRules SelectionRules
        {
            get
            {
                return SelectionRules.None;
            }
        }

        public override DesignerVerbCollection Verbs
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Backgrounds with brightness below 0.5 get a lighter line, others a darker one. Each call
        /// returns a new Pen that the caller must dispose, as DrawBorder does.
        /// </summary>
        protected Pen BorderPen
        {
            get
            {
                var color = Control.BackColor.GetBrightness() < 0.5 ? ControlPaint.Light(Control.BackColor) : ControlPaint.Dark(Control.BackColor);
                return new Pen(color) { DashStyle = DashStyle.Dash };
            }
        }

        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            Page = (Page) component;
            // Null when the design surface offers no IDesignerHost; GetParentControlDesigner then
            // returns null.
            host = GetService(typeof(IDesignerHost)) as IDesignerHost;
        }
        
        public override bool CanBeParentedTo(IDesigner designer)
        {
            return designer != null && designer.Component is PageControl;
        }

        protected override void PostFilterProperties(IDictionary properties)
        {
            base.PostFilterProperties(properties);

            properties.Remove("BorderStyle");
            properties.Remove("Dock");
            properties.Remove("Anchor");
            properties.Remove("AutoSize");
            properties.Remove("AutoSizeMode");
            properties.Remove("MinimumSize");
            properties.Remove("MaximumSize");
            properties.Remove("TabIndex");
            properties.Remove("TabStop");
            properties.Remove("Visible");
        }

        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            DrawBorder(pe.Graphics);
            base.OnPaintAdornments(pe);
        }

        protected void DrawBorder(Graphics graphics)
        {
            if (Page == null)
            {
                return;
            }
            if(!Page.Visible)
            {
                return;
            }

            // Shrunk by one because DrawRectangle covers width+1 pixels. A 200×100 page is
            // outlined over pixels 0–199 and 0–99, which stays inside the client area.
            Rectangle border = Page.ClientRectangle;
            border.Width -= 1;
            border.Height -= 1;

            using (Pen pen = BorderPen)
            {
                graphics.DrawRectangle(pen, border);
            }
        }

        /// <summary>
        /// Returns the designer of the page's parent, or null when there is no control, parent or
        /// host.
        /// </summary>
        PageControlDesigner GetParentControlDesigner()
        {
            if (Control != null && Control.Parent != null && host != null)
            {
                return (PageControlDesigner) host.GetDesigner(Control.Parent);
            }
            
            return null;
        }
    }
}
