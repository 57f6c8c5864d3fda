using System;
using System.Drawing;
using System.Windows.Forms;
using SolvoZa;

namespace ElleTra
{
    /// <summary>
    /// Элемент редактирования цвета в ячейке DataGridView: образец цвета и кнопка выбора цвета.
    /// </summary>
    public class ColorBox : UserControl, IDataGridViewEditingControl
    {
        private Button btnSelect; // Выбор цвета
        private Color color; // цвет

        /// <summary>
        /// Получает или задает выбранный в ColorBox цвет.
        /// </summary>
        public virtual Color Value
        {
            get { return color; }
            set { SetColor(value); }
        }

        /// <summary>
        /// Возвращает или задает значение выбранного цвета для текущей ячейки.
        /// </summary>
        public virtual object EditingControlFormattedValue
        {
            get { return Value; }
            set { Value = (Color)value; }
        }

        /// <summary>
        /// Возвращает DataGridView, ячейку которого редактирует элемент, или null.
        /// </summary>
        protected DataGridView Owner
        {
            get { return EditingControlDataGridView; }
        }

        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor { get { return Cursor; } }
        public bool RepositionEditingControlOnValueChange { get { return false; } }

        /// <summary>
        /// Инициализирует новый экземпляр класса.
        /// </summary>
        public ColorBox()
        {
            // The field is set directly: a derived SetColor can't run before its own constructor.
            color = Color.White;
            btnSelect = new Button();
            btnSelect.Location = new Point(41, 0);
            btnSelect.Size = new Size(30, 22);
            btnSelect.TabIndex = 0;
            btnSelect.Text = "...";
            btnSelect.UseVisualStyleBackColor = true;
            btnSelect.Click += btnSelect_Click;
            Controls.Add(btnSelect);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Устанавливает для управляющего элемента и текущей его ячейки цвет, по которому выполнена отрисовка данного элемента управления.
        /// </summary>
        /// <param name="color">Задаваемый цвет.</param>
        public virtual void SetColor(Color color)
        {
            this.color = color;
            Invalidate();
        }

        /// <summary>
        /// Переводит фокус на кнопку выбора цвета.
        /// </summary>
        protected void SelectButton()
        {
            btnSelect.Select();
        }

        /// <summary>
        /// Рисует образец цвета с рамкой цвета, контрастного фону, и с отметкой мерцания.
        /// </summary>
        public static void Draw(Graphics g, Rectangle bounds, Color color, Color backColor, bool flashing)
        {
            using (Brush brush = new SolidBrush(color))
                g.FillRectangle(brush, bounds);

            if (flashing)
            {
                // A triangle in the upper right corner, in the colour that stands out on the swatch.
                int size = Math.Min(bounds.Width, bounds.Height) / 2;
                Point[] corner = { new Point(bounds.Right - size, bounds.Top), new Point(bounds.Right, bounds.Top), new Point(bounds.Right, bounds.Top + size) };
                using (Brush mark = new SolidBrush(NorreDex.GetForeColor(color)))
                    g.FillPolygon(mark, corner);
            }

            using (Pen border = new Pen(NorreDex.GetForeColor(backColor)))
                g.DrawRectangle(border, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, new Rectangle(3, 3, 35, Height - 6), color, BackColor, false);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = Value;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;

                SetColor(dialog.Color);
                EditingControlValueChanged = true;
                if (Owner != null) Owner.NotifyCurrentCellDirty(true);
            }
        }

        #region IDataGridViewEditingControl

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        /// <summary>
        /// Left, Right and Space stay with the control, to move between its parts and press the button.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Space:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        #endregion
    }
}
