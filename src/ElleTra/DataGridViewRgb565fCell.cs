using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SolvoZa;

namespace ElleTra
{
    /// <summary>
    /// Ячейка DataGridView для редактирования и отображения данных типа ColorRgb565f.
    /// </summary>
    public class DataGridViewRgb565fCell : DataGridViewColorCell
    {
        /// <summary>
        /// Возвращает тип используемого при редактировании управляемого элемента.
        /// </summary>
        public override Type EditType
        {
            get { return typeof(Rgb565fColorBox); }
        }

        /// <summary>
        /// Возвращает тип хранимого в ячейке значения.
        /// </summary>
        public override Type ValueType
        {
            get { return typeof(ColorRgb565f); }
        }

        /// <summary>
        /// Возвращает тип форматированного значения ячейки.
        /// </summary>
        public override Type FormattedValueType
        {
            get { return typeof(string); }
        }

        /// <summary>
        /// Возвращает общедоступное по умолчанию значение для новой ячейки.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get { return new ColorRgb565f(); }
        }

        /// <summary>
        /// Подготавливает ячейку для редактирования.
        /// </summary>
        /// <param name="rowIndex">Индекс редактируемой строки.</param>
        /// <param name="initialFormattedValue">Начальное значение управляющего элемента.</param>
        /// <param name="cellStyle">Стиль ячейки.</param>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle cellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, cellStyle);
            Rgb565fColorBox ctrl = this.DataGridView.EditingControl as Rgb565fColorBox;
            // The editor is loaded from the cell's stored value rather than from the formatted
            // string, so the flashing state reaches the editor as well.
            ctrl.SetColor((ColorRgb565f)this.Value);
        }

        /// <summary>
        /// Преобразовывает форматированное значение ячейки в фактическое значение ячейки.
        /// </summary>
        /// <param name="formattedValue">Форматированное представление значения ячейки, которое должно быть разобрано.</param>
        /// <param name="cellStyle">Active DataGridViewCellStyle, содержащий правильно разобранный формат.</param>
        /// <param name="formattedValueTypeConverter">Элемент TypeConverter, который может преобразовывать отформатированное значение в тип значения ячейки (или null, если тип отформатированного значения поддерживает преобразование).</param>
        /// <param name="valueTypeConverter">Элемент TypeConverter, способный преобразовывать значение ячейки в форматированный тип (или null, если тип значения ячейки поддерживает преобразование).</param>
        /// <returns>Фактическое значение преобразованного форматированного представления значения ячейки, которое было предоставлено элементом управления.</returns>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            Rgb565fColorBox ctrl = this.DataGridView.EditingControl as Rgb565fColorBox;
            // Parsing ignores the formatted string and takes the editor's value, so it works only
            // while this cell's editor is active.
            return ctrl.Rgb565f;
        }

        /// <summary>
        /// Рисует ячейку.
        /// </summary>
        /// <param name="graphics">Область рисования.</param>
        /// <param name="clipBounds">Область для отрисовки.</param>
        /// <param name="cellBounds">Область ячейки для отрисовки.</param>
        /// <param name="rowIndex">Индекс отрисовываемой строки.</param>
        /// <param name="cellState">Состояние ячейки.</param>
        /// <param name="value">Значение ячейки.</param>
        /// <param name="formattedValue">Форматированное значение ячейки.</param>
        /// <param name="errorText">Текст ошибки ячейки.</param>
        /// <param name="cellStyle">Стиль ячейки.</param>
        /// <param name="advancedBorderStyle">Продвинутый тип границ ячейки.</param>
        /// <param name="paintParts">Указывает, какие части ячейки нужно рисовать.</param>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            bool selected = ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected);
            Rectangle rectColor = new Rectangle(cellBounds.X + 3, cellBounds.Y + 3, 35, cellBounds.Height - 6);
            Color colorBack = selected ? SystemColors.Highlight : DataGridView.BackgroundColor;
            SolvoZa.ColorRgb565f colorElem = (ColorRgb565f)value;

            // The clip is narrowed to the part of the cell that is visible, and restored for the
            // cells painted after this one.
            System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
            graphics.SetClip(cellBounds, System.Drawing.Drawing2D.CombineMode.Intersect);
            using (Brush bkgnd = new SolidBrush(colorBack))
                graphics.FillRectangle(bkgnd, cellBounds);

            // The swatch is 35 pixels wide and inset by 3 pixels on each side; its border uses the
            // grid background even when the cell is selected.
            ColorBox.Draw(graphics, rectColor, colorElem.Color, DataGridView.BackgroundColor, colorElem.Flashing);
            graphics.Restore(state);
        }
    }
}
