using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IED;
using SolvoZa;
using Xunit;

namespace ElleTra.Tests
{
    public class TouchPanelTests
    {
        [Fact]
        public void ThresholdAndColourEditsReachTheConfigurationBytes()
        {
            using (Form form = Show(out TouchConfiguration configuration))
            {
                // Joining the configuration changes nothing in it.
                Assert.Equal(NewConfiguration().GetBytes(), configuration.GetBytes());

                // Voltage threshold 2 (row 2: the group row, then threshold 1), typed as a user does.
                GroupingDataGridView settings = Grid(form, 5);
                Edit(settings, 1, 2, editor => editor.Text = 230.5f.ToString());
                Assert.Equal("230,50", settings[1, 2].FormattedValue.ToString().Replace('.', ','));

                // Its colour: a new colour and the flashing box ticked in the editor.
                Edit(settings, 4, 2, editor =>
                {
                    ((Rgb565fColorBox)editor).Value = Color.Red;
                    editor.Controls.OfType<CheckBox>().Single().Checked = true;
                });

                // The first screen colour (row 1, after its group row), as the colour dialog leaves it.
                GroupingDataGridView colors = Grid(form, 2);
                Edit(colors, 1, 1, editor =>
                {
                    ((ColorBox)editor).SetColor(Color.Blue);
                    colors.NotifyCurrentCellDirty(true);
                });

                TouchConfiguration read = ReadBack(configuration);
                Assert.Equal(230.5f, read.Settings[0][1].Value);
                Assert.Equal(new ColorRgb565(Color.Red).Value, read.Settings[0][1].Color.Value);
                Assert.True(read.Settings[0][1].Color.Flashing);
                Assert.Equal(new ColorRgb565(Color.Blue).Value, read.Colors[0].Value);
            }
        }

        [Fact]
        public void NegativeThresholdIsKeptForSignedQuantityAndRefusedForUnsigned()
        {
            using (Form form = Show(out TouchConfiguration configuration))
            {
                GroupingDataGridView settings = Grid(form, 5);
                // Active power is group 2: its first threshold is row 2 × 6 + 1.
                settings[1, 13].Value = -150.5f;
                settings[2, 13].Value = -2.5f;
                // Voltage can't be negative: the cell shows the stored value again.
                settings[1, 1].Value = -1f;
                Assert.Equal(0f, settings[1, 1].Value);

                TouchConfiguration read = ReadBack(configuration);
                Assert.Equal(-150.5f, read.Settings[2][0].Value);
                Assert.Equal(-2.5f, read.Settings[2][0].Hysteresis);
                Assert.Equal(0f, read.Settings[0][0].Value);
            }
        }

        [Fact]
        public void DownOnGroupRowWithNothingSelectedGoesToTheRowBelow()
        {
            using (Form form = Show(out TouchConfiguration configuration))
            {
                // Row 6 is the group row of the second quantity; a Ctrl+click leaves it current
                // with nothing selected.
                GroupingDataGridView settings = Grid(form, 5);
                settings.CurrentCell = settings[1, 6];
                settings.ClearSelection();
                PressDown(settings);
                Assert.Equal(new Point(1, 7), settings.CurrentCellAddress);
            }
        }

        [Fact]
        public void EnipTypeIsTheResolutionOfItsIndex()
        {
            TouchConfiguration configuration = NewConfiguration();
            // A resolution read from a device is a new object; the combo finds it by its values.
            configuration.Resolution = new EnipResolution(1000, 200);
            using (Form form = Show(configuration))
            {
                ComboBox enipType = Find<ComboBox>(form).Single(c => c.Name == "cmbEnipType");
                Assert.Equal(3, enipType.SelectedIndex);

                enipType.SelectedIndex = 1;
                Assert.Same(EnipResolution.Resolutions[1], configuration.Resolution);
            }
        }

        [Fact]
        public void EnipAddressGivenTwiceIsRefused()
        {
            using (Form form = Show(out TouchConfiguration configuration))
            {
                EsDataGridView descriptions = Find<EsDataGridView>(form).Single(g => !(g is GroupingDataGridView));
                SelectPage(descriptions);
                // The new row opens its address for editing; the user types and clicks away.
                Find<Button>(form).Single(b => b.Text == "Добавить").PerformClick();
                descriptions.EditingControl.Text = "1";
                descriptions.CurrentCell = descriptions[4, 1];
                Assert.Equal(0, configuration.EnipDescriptions[1].EnipAddress);
                Assert.Equal((byte)0, descriptions[1, 1].Value);

                descriptions.CurrentCell = descriptions[1, 1];
                descriptions.BeginEdit(true);
                descriptions.EditingControl.Text = "5";
                descriptions.CurrentCell = descriptions[4, 1];
                Assert.Equal(5, configuration.EnipDescriptions[1].EnipAddress);
            }
        }

        private static TouchConfiguration NewConfiguration()
        {
            return (TouchConfiguration)IndicatorConfiguration.GetConfiguration(IndicatorModel.Touch);
        }

        private static Form Show(out TouchConfiguration configuration)
        {
            configuration = NewConfiguration();
            return Show(configuration);
        }

        /// <summary>
        /// Joins the panel as MainForm does: Configuration, then IndicatorVersionNumber.
        /// </summary>
        private static Form Show(TouchConfiguration configuration)
        {
            Form form = new Form();
            TouchConfigurationPanel panel = new TouchConfigurationPanel();
            panel.Dock = DockStyle.Fill;
            form.Controls.Add(panel);
            form.Show();
            panel.Configuration = configuration;
            panel.IndicatorVersionNumber = configuration.Version.Number;
            return form;
        }

        private static TouchConfiguration ReadBack(TouchConfiguration configuration)
        {
            TouchConfiguration read = NewConfiguration();
            read.FromBinaryData(configuration.GetBytes());
            return read;
        }

        private static GroupingDataGridView Grid(Form form, int columnCount)
        {
            GroupingDataGridView grid = Find<GroupingDataGridView>(form).Single(g => g.ColumnCount == columnCount);
            SelectPage(grid);
            return grid;
        }

        private static void SelectPage(Control control)
        {
            Control page = control;
            while (!(page is Page))
                page = page.Parent;
            ((Page)page).PageControl.SelectedPage = (Page)page;
        }

        /// <summary>
        /// Sends the Down key to the grid as the keyboard does.
        /// </summary>
        internal static void PressDown(DataGridView grid)
        {
            typeof(DataGridView).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new KeyEventArgs(Keys.Down) });
        }

        /// <summary>
        /// Opens the cell's editor, changes it and ends the edit, as the user does.
        /// </summary>
        private static void Edit(DataGridView grid, int column, int row, System.Action<Control> change)
        {
            grid.CurrentCell = grid[column, row];
            Assert.True(grid.BeginEdit(true));
            change(grid.EditingControl);
            Assert.True(grid.EndEdit());
        }

        private static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                if (control is T found)
                    yield return found;
                foreach (T child in Find<T>(control))
                    yield return child;
            }
        }
    }
}
