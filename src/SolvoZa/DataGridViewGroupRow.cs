using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace SolvoZa
{
    /// <summary>
    /// Группирующая строка в DataGridView.
    /// </summary>
    public class DataGridViewGroupRow : DataGridViewRow
    {
        /// <summary>
        /// Текст, который отображается в строке.
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// Значение, определяющее, доступна ли строка только для чтения.
        /// </summary>
        [Browsable(false), DefaultValue(true)]
        public override bool ReadOnly
        {
            // Group rows are always read-only; the setter ignores writes so the grid cannot make
            // them editable.
            get { return true; }
            set { }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса DataGridViewGroupRow.
        /// </summary>
        public DataGridViewGroupRow()
        {
            base.ReadOnly = true;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса DataGridViewGroupRow.
        /// </summary>
        /// <param name="text">Строка для отображения.</param>
        public DataGridViewGroupRow(string text)
            : this()
        {
            Text = text;
        }

        /// <summary>
        /// Создает копию текущей строки.
        /// </summary>
        /// <returns>Копия текущей строки.</returns>
        public override object Clone()
        {
            DataGridViewGroupRow row = (DataGridViewGroupRow)base.Clone();
            row.Text = Text;
            return row;
        }

        /// <summary>
        /// Создает коллекцию ячеек группирующей строки.
        /// </summary>
        /// <returns>Коллекция ячеек группирующей строки.</returns>
        protected override DataGridViewCellCollection CreateCellsInstance()
        {
            return new GroupRowCellCollection(this);
        }

        /// <summary>
        /// Отображает содержимое указанных ячеек в точке рисования элемента управления DataGridView.
        /// </summary>
        /// <param name="graphics">Объект Graphics, отвечающий за рисование элемента управления DataGridView.</param>
        /// <param name="clipBounds">Объект Rectangle, указывающий прямоугольную область, подлежащую перерисовке.</param>
        /// <param name="rowBounds">Объект Rectangle, указывающий строку, которая должна быть отображена.</param>
        /// <param name="rowIndex">Значение свойства Index строки, приводимой в действие.</param>
        /// <param name="rowState">Двоичное сочетание значений перечисления DataGridViewElementStates, указывающее состояние выводимой на экран строки.</param>
        /// <param name="isFirstDisplayedRow">Значение true, если строка является верхней видимой строкой; в противно случае — значение false.</param>
        /// <param name="isLastVisibleRow">Значение true, если строка является нижней видимой строкой; в противно случае — значение false.</param>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle rowBounds, int rowIndex, DataGridViewElementStates rowState, bool isFirstDisplayedRow, bool isLastVisibleRow)
        {
            // Drawn straight on the grid's graphics: Mono's BufferedGraphics doesn't offset its
            // buffer to rowBounds, so a buffered row came out blank there.
            Draw(graphics, rowBounds);
        }

        private void Draw(Graphics graphics, Rectangle rowBounds)
        {
            Font font = DataGridView.Font;
            // The text sits near the bottom of the row, 5 pixels above the lower edge, with a
            // 2-pixel left indent.
            PointF point = new PointF(rowBounds.X + 2, rowBounds.Bottom - font.GetHeight() - 5);
            SizeF textSize = graphics.MeasureString(Text, font);

            // оформление
            using (Brush b = new SolidBrush(DataGridView.BackgroundColor))
                graphics.FillRectangle(b, rowBounds);

            if (!String.IsNullOrEmpty(Text))
            {
                using (Brush b = new SolidBrush(ControlPaint.Dark(SystemColors.Highlight, 0f)))
                    graphics.DrawString(Text, font, b, point);

                using (Pen pen = new Pen(ControlPaint.Light(SystemColors.Highlight, 1.5f)))
                {
                    float y = point.Y + textSize.Height / 2;
                    // The line starts 5 pixels after the text and runs to the right edge at the
                    // text's vertical centre, forming a heading rule.
                    graphics.DrawLine(pen, rowBounds.X + textSize.Width + 5, y, rowBounds.Right - 1, y);
                }
            }
        }

        /// <summary>
        /// Предоставляет коллекцию ячеек в строке DataGridViewGroupRow.
        /// Вместо добавляемых ячеек создаются текстовые ячейки.
        /// </summary>
        internal class GroupRowCellCollection : DataGridViewCellCollection
        {
            private DataGridViewGroupRow owner;

            internal GroupRowCellCollection(DataGridViewGroupRow row)
                : base(row)
            {
                owner = row;
            }

            /// <summary>
            /// Any added cell is replaced by a text cell; only the first one carries the caption,
            /// prefixed by a line break, and the rest stay empty.
            /// </summary>
            public override int Add(DataGridViewCell dataGridViewCell)
            {
                DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                if ((this.Count == 0) && !String.IsNullOrEmpty(owner.Text))
                    cell.Value = Environment.NewLine + owner.Text;
                else
                    cell.Value = String.Empty;

                return base.Add(cell);
            }

            public override void AddRange(params DataGridViewCell[] dataGridViewCells)
            {
                foreach (DataGridViewCell cell in dataGridViewCells)
                {
                    // Each requested cell counts once, but the given instances are never stored,
                    // so every cell goes through the replacement in Add.
                    Add(new DataGridViewTextBoxCell());
                }
            }

            public override bool Contains(DataGridViewCell dataGridViewCell)
            {
                // Returning false means a caller can never find its own cell here, since the
                // stored cells are always new instances.
                return false;
            }

            public override void Insert(int index, DataGridViewCell dataGridViewCell)
            {
                // The index is ignored; the replacement cell is always appended at the end.
                Add(new DataGridViewTextBoxCell());
            }
        }
    }
}
