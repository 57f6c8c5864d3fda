/*
 * Lists the pages of the designer's PageControl with its current page preselected; once the dialog
 * ends with OK, SelectedPage gives the chosen Page. Enter, Escape and a double-click on a page end
 * it.
 */
using System.Windows.Forms;

namespace SolvoZa.Design
{
    /// <summary>
    /// Dialog of the "Select page..." verb: lists the pages of the designed PageControl.
    /// </summary>
    public class PageSelector : Form
    {
        private ListBox lbPages;

        /// <summary>
        /// Gets the page chosen in the list, or null.
        /// </summary>
        public Page SelectedPage
        {
            get { return lbPages.SelectedItem as Page; }
        }

        public PageSelector(PageControlDesigner designer)
        {
            Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            // Pages are shown by their Name property.
            lbPages = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name", IntegralHeight = false };
            foreach (Page page in designer.PageControl.Pages)
                lbPages.Items.Add(page);
            lbPages.SelectedItem = designer.PageControl.SelectedPage;
            // A double-click with no page selected leaves the dialog open.
            lbPages.DoubleClick += (sender, e) => { if (SelectedPage != null) DialogResult = DialogResult.OK; };

            Text = "Select page";
            ClientSize = new System.Drawing.Size(240, 280);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            // Docking runs from the last-added control back, so Cancel sits lowest, OK above it,
            // and the list fills the rest.
            Controls.Add(lbPages);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
        }
    }
}
