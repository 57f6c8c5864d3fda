using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SolvoZa;

namespace ElleTra
{
    /// <summary>
    /// Поле выбора цвета текущего времени суток.
    /// </summary>
    public class Rgb565fColorBox : ColorBox
    {
        private CheckBox chbFlashing; // Мерцание
        private SolvoZa.ColorRgb565f rgb565f; // цвет

        /// <summary>
        /// Возвращает или задает значение выбранного цвета для текущей ячейки.
        /// </summary>
        public override object EditingControlFormattedValue
        {
            get { return rgb565f; }
            // The formatted value must already be a ColorRgb565f; any other type throws on the
            // cast.
            set { rgb565f = (ColorRgb565f)value; }
        }

        /// <summary>
        /// Получает или задает выбранный в ColorBox цвет.
        /// </summary>
        public override System.Drawing.Color Value
        {
            get { return rgb565f.Color; }
            set { SetColor(value); }
        }

        /// <summary>
        /// Возвращает значение этого цвета суток в формате Rgb565f.
        /// </summary>
        public ColorRgb565f Rgb565f
        {
            // A new object with the value and the Flashing flag, so callers do not hold the
            // editor's working instance.
            get { return new ColorRgb565f(rgb565f.Value) { Flashing = rgb565f.Flashing }; }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса.
        /// </summary>
        public Rgb565fColorBox() : base()
        {
            InitializeComponent();
            rgb565f = new ColorRgb565f();
            // Toggling flashing marks the grid cell dirty so the change is committed, even though
            // the colour itself did not change.
            chbFlashing.CheckedChanged += (sender, e) => { rgb565f.Flashing = chbFlashing.Checked; if (Owner != null) Owner.NotifyCurrentCellDirty(true); };
        }

        /// <summary>
        /// Устанавливает для управляющего элемента и текущей его ячейки цвет, по которому выполнена отрисовка данного элемента управления.
        /// </summary>
        /// <param name="color">Задаваемый цвет.</param>
        public override void SetColor(Color color)
        {
            rgb565f.Color = color;
            // The base control is given the colour read back from rgb565f, so it shows the colour
            // as that format stores it, not the raw input.
            base.SetColor(rgb565f.Color);
        }

        /// <summary>
        /// Устанавливает для управляющего элемента и текущей его ячейки цвет, по которому выполнена отрисовка данного элемента управления.
        /// </summary>
        /// <param name="color">Задаваемый цвет.</param>
        public void SetColor(SolvoZa.ColorRgb565f color)
        {
            if (color == null) throw new ArgumentNullException("color");

            rgb565f = color;
            // The checkbox is synced to the incoming value, which also fires CheckedChanged and
            // marks the cell dirty.
            chbFlashing.Checked = rgb565f.Flashing;
            base.SetColor(rgb565f.Color);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Right:
                    // Right moves focus from the colour button to the flashing checkbox; when the
                    // checkbox already has focus, the key goes to the base handling.
                    if (!chbFlashing.Focused)
                    {
                        chbFlashing.Select();
                        chbFlashing.Focus();
                        return true;
                    }
                    break;
                case Keys.Left:
                    if (chbFlashing.Focused)
                    {
                        SelectButton();
                        return true;
                    }
                    else return false;
            }
            return base.ProcessDialogKey(keyData);
        }

        #region Designer

        private void InitializeComponent()
        {
            this.chbFlashing = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chbFlashing
            // 
            this.chbFlashing.AutoSize = true;
            this.chbFlashing.Location = new System.Drawing.Point(75, 3);
            this.chbFlashing.Name = "chbFlashing";
            this.chbFlashing.Size = new System.Drawing.Size(88, 17);
            this.chbFlashing.TabIndex = 1;
            this.chbFlashing.Text = "Мерцающий";
            this.chbFlashing.UseVisualStyleBackColor = true;
            // 
            // Rgb565fColorBox
            // 
            this.Controls.Add(this.chbFlashing);
            this.MaximumSize = new System.Drawing.Size(250, 22);
            this.Name = "Rgb565fColorBox";
            this.Size = new System.Drawing.Size(202, 22);
            this.Controls.SetChildIndex(this.chbFlashing, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
