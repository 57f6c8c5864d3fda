using System.Windows.Forms;
using SolvoZa;
using Xunit;

namespace ElleTra.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void TrackBarTakesScaledValueThroughControlManager()
        {
            // As the Mimic panel: Maximum 20, Multiplier 5, brightness in device units.
            CustomTrackBar trackBar = new CustomTrackBar { Maximum = 20, Multiplier = 5 };
            int changes = 0;
            trackBar.ValueChanged += (sender, e) => changes++;

            ControlManager.SetValue(trackBar, 50, trackBar.Maximum);
            Assert.Equal(10, trackBar.Value);
            Assert.Equal(50, trackBar.ScaledValue);
            Assert.Equal(1, changes);

            // 150 / 5 = 30 is past Maximum, so the default 20 is taken.
            ControlManager.SetValue(trackBar, 150, trackBar.Maximum);
            Assert.Equal(20, trackBar.Value);
            Assert.Equal(100, trackBar.ScaledValue);

            // Without a Multiplier the value is taken as it is, as on the LED panel.
            CustomTrackBar plain = new CustomTrackBar { Maximum = 15 };
            ControlManager.SetValue(plain, 7);
            Assert.Equal(7, plain.Value);
            Assert.Equal(7, plain.ScaledValue);

            // Out of range without a default, the bar takes its Minimum.
            CustomTrackBar raised = new CustomTrackBar { Minimum = 2, Maximum = 20, Multiplier = 5 };
            ControlManager.SetValue(raised, 150);
            Assert.Equal(2, raised.Value);
        }

        [Fact]
        public void RoundOffGoesToNearestMultiple()
        {
            Assert.Equal(20, ObdeVel.RoundOff(24, 10));
            Assert.Equal(30, ObdeVel.RoundOff(26, 10));
            Assert.Equal(30, ObdeVel.RoundOff(25, 10));
            Assert.Equal(-30, ObdeVel.RoundOff(-26, 10));
        }

        [Fact]
        public void GridRowsAreOnlyTheItemsAdded()
        {
            EsDataGridView grid = new EsDataGridView();
            grid.Columns.Add("Name", "Name");
            grid.Rows.Add("A");
            grid.Rows.Add("B");

            Assert.Equal(2, grid.RowCount);
        }

        [Fact]
        public void DownFromGroupRowSkipsHiddenRows()
        {
            using (Form form = new Form())
            {
                GroupingDataGridView grid = new GroupingDataGridView { Dock = DockStyle.Fill };
                grid.Columns.Add("Name", "Name");
                form.Controls.Add(grid);
                form.Show();
                grid.Rows.Add(new DataGridViewGroupRow("A"));
                grid.Rows.Add("hidden");
                grid.Rows.Add("a");
                grid.Rows[1].Visible = false;

                grid.CurrentCell = grid[0, 0];
                TouchPanelTests.PressDown(grid);
                Assert.Equal(2, grid.CurrentCellAddress.Y);
            }
        }
    }
}
