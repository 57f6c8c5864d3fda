using System.Windows.Forms;

namespace ElleTra
{
    /// <summary>
    /// Базовый класс ячеек DataGridView, значение которых — цвет, редактируемый элементом ColorBox.
    /// </summary>
    public class DataGridViewColorCell : DataGridViewCell
    {
    }
}
