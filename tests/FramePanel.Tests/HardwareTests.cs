/*
 * Switches the host's hardware kind and channel count, then checks how the panel reshapes its
 * grids: which columns show, which sync and cluster choices the combo cells offer, and whether the
 * action cell is split. Both tests first import database frames so that rows exist to inspect.
 */
using System.Windows.Forms;
using DataGridViewSplitIconButtonControl;
using HostProgram;
using Xunit;

namespace FramePanel.Tests
{
    public class HardwareTests
    {
        [Fact]
        public void HardwareKindSwitchesColumnsSyncChoicesAndButtonMode()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView grid = driver.StaticGrid;
                DataGridView dynamic = driver.DynamicGrid;
                driver.ImportFromDatabase("btnDatabaseStatic", "EngineData", "ok");
                DataGridViewComboBoxCell sync = (DataGridViewComboBoxCell)grid[7, 0];
                // Before any SetHardware call, static column 8 and dynamic column 10 show, dynamic
                // columns 11 and 12 are hidden, and the action cell is split.
                Assert.True(grid.Columns[8].Visible);
                Assert.Equal(new[] { true, false, false }, new[] { dynamic.Columns[10].Visible, dynamic.Columns[11].Visible, dynamic.Columns[12].Visible });
                Assert.Equal(4, sync.Items.Count);
                Assert.True(((DataGridViewSplitIconButtonCell)grid[0, 0]).SplitMode);

                driver.Form.SetHardware(HostForm.HardwareFCC2);
                // FCC2 hides static column 8 and swaps the visible dynamic columns.
                Assert.False(grid.Columns[8].Visible);
                Assert.Equal(new[] { false, true, true }, new[] { dynamic.Columns[10].Visible, dynamic.Columns[11].Visible, dynamic.Columns[12].Visible });
                Assert.Equal(4, sync.Items.Count);
                Assert.False(((DataGridViewSplitIconButtonCell)grid[0, 0]).SplitMode);

                driver.Form.SetHardware(HostForm.HardwareOther);
                // Other hardware offers three sync choices, and EngineData's sync and startup
                // value now reads Startup.
                Assert.Equal(3, sync.Items.Count);
                Assert.Equal("Startup", sync.Value);

                driver.Form.SetHardware(HostForm.HardwareVN);
                // VN brings back a fourth choice.
                Assert.Equal("Startup, LCS", sync.Items[3]);
                Assert.True(((DataGridViewSplitIconButtonCell)grid[0, 0]).SplitMode);
            }
        }

        [Fact]
        public void ChannelCountRefillsTheClusterChoices()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView grid = driver.StaticGrid;
                driver.ImportFromDatabase("btnDatabaseStatic", "EngineData", "apply", "ChassisFrame", "ok");
                driver.ImportFromDatabase("btnDatabaseDynamic", "ChassisDiag", "ok");

                driver.Form.SetChannelCount(3);
                // With three channels, clusters 1 to 3 are offered.
                Assert.Equal(new object[] { "1", "2", "3" }, Items(grid, 0));

                driver.Form.SetChannelCount(1);
                Assert.Equal(new object[] { "1" }, Items(grid, 0));
                // With one channel left, rows on cluster 2 keep their 2 ahead of 1, and that
                // static frame becomes invalid.
                Assert.Equal(new object[] { "2", "1" }, Items(grid, 1));
                Assert.Equal(new object[] { "2", "1" }, Items(driver.DynamicGrid, 0));
                Assert.False(driver.Frame(grid, 1).Valid);
            }
        }

        private static object[] Items(DataGridView grid, int row)
        {
            // Column 5 holds the cluster combo cell.
            DataGridViewComboBoxCell cluster = (DataGridViewComboBoxCell)grid[5, row];
            object[] items = new object[cluster.Items.Count];
            cluster.Items.CopyTo(items, 0);
            return items;
        }
    }
}
