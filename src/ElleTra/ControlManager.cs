/*
 * Sets WinForms control values with fallbacks when the requested value cannot be shown: a combo
 * box drops to a default item or its first entry, and a numeric box or track bar drops to a
 * default or its minimum. A small event-args class carries an X/Y pair.
 */
using System;
using System.Windows.Forms;

namespace ElleTra
{
    #region EventArgs
    
    public class MovablePictureBoxMoveEventArgs : EventArgs
    {
        public int X { get; set; }
        public int Y { get; set; }

        public MovablePictureBoxMoveEventArgs(int x, int y)
            : base()
        {
            X = x;
            Y = y;
        }
    }

    #endregion EventArgs

    public class ControlManager
    {
        public static void SetSelectedItem(ComboBox comboBox, object item)
        {
            ControlManager.SetSelectedItem(comboBox, item, null);
        }

        public static void SetSelectedItem(ComboBox comboBox, object item, object defaultItem)
        {
            // An item absent from Items tries defaultItem next. If that is also absent, the
            // recursive call has no default and selects index 0, and an empty list leaves the
            // selection untouched.
            if (comboBox.Items.Contains(item))
            {
                comboBox.SelectedItem = item;
            }
            else if (defaultItem != null)
            {
                ControlManager.SetSelectedItem(comboBox, defaultItem);
            }
            else if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        public static void SetSelectedIndex(ComboBox comboBox, int index)
        {
            // Any index at or past Count resets to the first entry, so index 5 in a three-item
            // list selects index 0.
            if (comboBox.Items.Count > index)
            {
                comboBox.SelectedIndex = index;
            }
            else if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        public static void SetValue(NumericUpDown numericUpDown, decimal value)
        {
            ControlManager.SetValue(numericUpDown, value, numericUpDown.Minimum);
        }

        public static void SetValue(NumericUpDown numericUpDown, decimal value, decimal defaultValue)
        {
            // The fallback call passes Minimum as its own default, so an out-of-range default ends
            // on Minimum after at most two more calls.
            if (numericUpDown.Minimum <= value && value <= numericUpDown.Maximum)
            {
                numericUpDown.Value = value;
            }
            else
            {
                ControlManager.SetValue(numericUpDown, defaultValue);
            }
        }

        public static void RoundOffValue(NumericUpDown numericUpDown, Int32 interval)
        {
            // Value is cast to Int32 before rounding, which drops any fraction, and the rounded
            // result is then clamped into Minimum..Maximum.
            Int32 value = SolvoZa.ObdeVel.RoundOff((Int32)numericUpDown.Value, interval);

            if (value < numericUpDown.Minimum)
            {
                numericUpDown.Value = numericUpDown.Minimum;
                return;
            }

            if (value > numericUpDown.Maximum)
            {
                numericUpDown.Value = numericUpDown.Maximum;
                return;
            }

            numericUpDown.Value = value;
        }

        public static void SetValue(CustomTrackBar trackBar, Int32 scaledValue)
        {
            ControlManager.SetValue(trackBar, scaledValue, trackBar.Minimum);
        }

        public static void SetValue(CustomTrackBar trackBar, Int32 scaledValue, Int32 defaultValue)
        {
            // Integer division truncates, so with Multiplier 10 a scaled value of 125 becomes 12.
            // The default is in track bar units, so it is multiplied back before the recursive
            // call divides it again.
            Int32 value = scaledValue / trackBar.Multiplier;

            if (trackBar.Minimum <= value && value <= trackBar.Maximum)
            {
                trackBar.Value = value;
            }
            else
            {
                ControlManager.SetValue(trackBar, defaultValue * trackBar.Multiplier);
            }
        }
    }
}
