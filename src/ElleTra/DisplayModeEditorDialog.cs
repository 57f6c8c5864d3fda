/*
 * Edits a custom display mode of up to four quantities. The constructor fills four drop-down
 * lists, each with a blank entry followed by every known quantity, and preselects the quantities
 * passed in. DisplayItems reads the four selections back once the dialog is closed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using IED;

namespace ElleTra
{
    /// <summary>
    /// Диалог пользовательского режима отображения: до четырёх величин, каждая выбирается в своём
    /// списке из IndicatorDisplayItem.Items. Переданные величины копируются, поэтому вызывающий
    /// код может очистить свой список до чтения DisplayItems.
    /// </summary>
    public class DisplayModeEditorDialog : Form
    {
        /// <summary>
        /// Created in InitializeComponent, top to bottom. Their order is the order of the resulting
        /// quantities.
        /// </summary>
        private ComboBox[] cmbItems;
        private Button bOk;
        private Button bCancel;

        /// <summary>
        /// Выбранные величины по порядку; пустые списки пропускаются.
        /// </summary>
        public IList<IndicatorDisplayItem> DisplayItems
        {
            get
            {
                List<IndicatorDisplayItem> result = new List<IndicatorDisplayItem>();

                foreach (ComboBox comboBox in cmbItems)
                {
                    IndicatorDisplayItem item = comboBox.SelectedItem as IndicatorDisplayItem;
                    // Blank slots drop out and later picks move up. Choosing blank, A, blank, B
                    // gives [A, B]. The same quantity picked twice is returned twice.
                    if (item != null && item != IndicatorDisplayItem.Empty)
                        result.Add(item);
                }

                return result;
            }
        }

        public DisplayModeEditorDialog(IEnumerable<IndicatorDisplayItem> displayItems)
        {
            InitializeComponent();

            // Only the first four given items are preselected. Further ones are ignored, and a
            // shorter list leaves the remaining slots blank.
            List<IndicatorDisplayItem> items = new List<IndicatorDisplayItem>(displayItems);

            // The blank Empty entry comes first, so a slot can be left unused.
            for (int i = 0; i < cmbItems.Length; i++)
            {
                cmbItems[i].Items.Add(IndicatorDisplayItem.Empty);
                foreach (IndicatorDisplayItem item in IndicatorDisplayItem.Items)
                    cmbItems[i].Items.Add(item);

                cmbItems[i].SelectedItem = i < items.Count ? items[i] : IndicatorDisplayItem.Empty;
            }
        }

        private void InitializeComponent()
        {
            this.cmbItems = new ComboBox[4];
            this.bOk = new Button();
            this.bCancel = new Button();
            this.SuspendLayout();

            for (int i = 0; i < cmbItems.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(12, 15 + 27 * i);
                label.Text = "Величина " + (i + 1).ToString() + ":";

                this.cmbItems[i] = new ComboBox();
                this.cmbItems[i].DropDownStyle = ComboBoxStyle.DropDownList;
                this.cmbItems[i].Location = new Point(90, 12 + 27 * i);
                this.cmbItems[i].Size = new Size(120, 21);

                this.Controls.Add(label);
                this.Controls.Add(this.cmbItems[i]);
            }
            // 
            // bOk
            // 
            this.bOk.DialogResult = DialogResult.OK;
            this.bOk.Location = new Point(54, 125);
            this.bOk.Size = new Size(75, 23);
            this.bOk.Text = "ОК";
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new Point(135, 125);
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.Text = "Отмена";
            // 
            // DisplayModeEditorDialog
            // 
            this.AcceptButton = this.bOk;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(222, 160);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Пользовательский режим";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
