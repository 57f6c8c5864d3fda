using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace SolvoZa
{
    /// <summary>
    /// Вспомогательный класс для валидации введенных в ячейку значений.
    /// </summary>
    public class Parser
    {
        /// <summary>
        /// Разделитель для типов float, double и decimal.
        /// </summary>
        private static char NumberDecimalSeparator = char.Parse(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

        /// <summary>
        /// Forwards with stringMaxLength -1, which leaves string values untrimmed, and with no
        /// replacement table.
        /// </summary>
        internal static void Parse(DataGridView dataGridView, DataGridViewCellParsingEventArgs e)
        {
            Parse(dataGridView, e, -1, null);
        }

        /// <summary>
        /// Валидация значений введенных в ячейку. Для данных типов float, byte, ushort 
        /// автоматически определяется выбранный разделитель, удаляются недопустимые символы.
        /// Появляется извещающее сообщение, если введено несоответствующее значение.
        /// </summary>
        /// <param name="dataGridView">Таблица, в которой родительская происходит валидация.</param>
        /// <param name="e">Аргументы события перехода из состояния изменения ячейки в состояние отображения.</param>
        /// <param name="stringMaxLength">Максимальная длина строки для типа string.</param>
        public static void Parse(DataGridView dataGridView, DataGridViewCellParsingEventArgs e, int stringMaxLength)
        {
            Parse(dataGridView, e, stringMaxLength, null);
        }

        /// <summary>
        /// Валидация значений введенных в ячейку. Для данных типов float, byte, ushort 
        /// автоматически определяется выбранный разделитель, удаляются недопустимые символы.
        /// Появляется извещающее сообщение, если введено несоответствующее значение.
        /// </summary>
        /// <param name="dataGridView">Таблица, в которой родительская происходит валидация.</param>
        /// <param name="e">Аргументы события перехода из состояния изменения ячейки в состояние отображения.</param>
        /// <param name="stringMaxLength">Максимальная длина строки для типа string.</param>
        /// <param name="replacements">Таблица замены символов.</param>
        public static void Parse(DataGridView dataGridView, DataGridViewCellParsingEventArgs e, int stringMaxLength, Dictionary<char, char> replacements)
        {
            // Only the grid is checked; e and e.Value are used unchecked, so a null cell value
            // from the event throws here.
            if (dataGridView == null)
                throw new ArgumentNullException("dataGridView");
            // The value held before editing, kept so a failed parse can put it back.
            var currentValue = dataGridView[e.ColumnIndex, e.RowIndex].Value;
            var newValue = e.Value.ToString();
            if (e.DesiredType == typeof(string))
            {
                // Replacements run before the length check, so the limit applies to the string
                // after substitution.
                if (replacements != null)
                {
                    foreach (var replacement in replacements)
                    {
                        newValue = newValue.Replace(replacement.Key, replacement.Value);
                    }
                }
                // A limit of -1 means no limit; otherwise the text is cut to its first
                // stringMaxLength characters, e.g. "ABCDEF" with limit 4 becomes "ABCD".
                if (stringMaxLength == -1
                    || string.IsNullOrEmpty(newValue)
                    || newValue.Length <= stringMaxLength)
                {
                    e.Value = newValue;
                }
                else if (newValue.Length > stringMaxLength)
                {
                    e.Value = newValue.Substring(0, stringMaxLength);
                }
            }
            else
            {
                // Separators are normalised and stray characters stripped before parsing, so "1.5
                // В" for a float becomes "1,5" under a comma culture.
                newValue = RemoveNonDigits(newValue, e.DesiredType);
                if (newValue.Length > 0)
                {
                    try
                    {
                        // Types other than byte, ushort and float fall through, leaving e.Value as
                        // the raw input string.
                        if (e.DesiredType == typeof(byte))
                        {
                            e.Value = byte.Parse(newValue);
                        }
                        else if (e.DesiredType == typeof(ushort))
                        {
                            e.Value = ushort.Parse(newValue);
                        }
                        else if (e.DesiredType == typeof(float))
                        {
                            e.Value = float.Parse(newValue);
                        }
                    }
                    catch
                    {
                        Notifier.Show("Недопустимое значение");
                        e.Value = currentValue;
                    }
                }
                else
                {
                    // Input with no digits left at all becomes zero of the target type, not an
                    // error.
                    if (e.DesiredType == typeof(byte))
                    {
                        e.Value = (byte)0;
                    }
                    else if (e.DesiredType == typeof(ushort))
                    {
                        e.Value = (ushort)0;
                    }
                    else if (e.DesiredType == typeof(float))
                    {
                        e.Value = 0f;
                    }
                }
            }
            // Tells the grid the value is already converted, so it skips its own formatting-based
            // parse.
            e.ParsingApplied = true;
        }

        /// <summary>
        /// Удаляет недопустимые символы и заменяет разделители типов float, double и decimal
        /// на соответствующие выбранной локали.
        /// </summary>
        /// <param name="s">Входящее строковое значение.</param>
        /// <param name="type">Выбранный тип значения.</param>
        /// <returns>Строковое значение без неожиданных символов.</returns>
        public static string RemoveNonDigits(string s, Type type)
        {
            // For integer types both '.' and ',' are deleted, so "1,000" for a ushort becomes
            // 1000; for float, double and decimal they become the current culture's separator.
            string newSeparator = type == typeof(float) || type == typeof(double) || type == typeof(decimal) ? NumberDecimalSeparator.ToString() : string.Empty;
            s = s.Replace(".", newSeparator);
            s = s.Replace(",", newSeparator);
            return RemoveNonDigits(s);
        }

        /// <summary>
        /// Рекурсивный метод, удаляющий недопустимые символы.
        /// </summary>
        /// <param name="s">Входящее строковое значение.</param>
        /// <returns>Строковое значение без неожиданных символов.</returns>
        public static string RemoveNonDigits(string s)
        {
            // After a removal the recursive call rescans the shortened string and the flag stops
            // this loop, whose index would otherwise be out of step.
            bool scanning = true;
            for (int i = 0; i < s.Length && scanning; i++)
            {
                if (!Char.IsDigit(s[i]) && s[i] != NumberDecimalSeparator)
                {
                    // A minus is kept only as the first character; anywhere else it is removed
                    // like any other symbol.
                    if (i == 0 && s[i] == '-')
                    {
                        continue;
                    }
                    // Each call removes one character and recurses, so depth grows with the number
                    // of removed characters.
                    s = s.Remove(i, 1);
                    scanning = false;
                    s = RemoveNonDigits(s);
                }
            }
            return s;
        }
    }
}
