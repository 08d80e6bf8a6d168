/*
 * Drives the panel through the host as a user would: it clicks buttons and types or picks values
 * in grid cells addressed by column and row. It then checks the FrFrame objects behind the rows
 * and the red marking of invalid rows. The frames are read back through driver.Frame or the
 * panel's frame lists, and AssertRowError is the shared check for validator results.
 */
using System.Drawing;
using System.Windows.Forms;
using HostProgram;
using Vector.CANalyzer.FlexRay.FramePanel;
using Xunit;

namespace FramePanel.Tests
{
    public class FrameEditingTests
    {
        [Fact]
        public void PanelOpensInTheHostWithBothTabsGridsButtonsAndNumberFormat()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                TabControl tabs = driver.Find<TabControl>("tabMain");
                Assert.Equal(new[] { "Static frames", "Dynamic frames" }, new[] { tabs.TabPages[0].Text, tabs.TabPages[1].Text });
                Assert.True(driver.Panel.Control.Visible);
                // Both frame grids have 13 columns, and column 2 holds the slot.
                Assert.Equal(13, driver.StaticGrid.ColumnCount);
                Assert.Equal("Slot ID", driver.StaticGrid.Columns[2].HeaderText);
                Assert.Equal(13, driver.DynamicGrid.ColumnCount);
                Assert.Equal("Add row", driver.Find<Button>("btnAddRowDynamic").Text);
                Assert.Equal(33, driver.Find<DataGridView>("mGridStaticPayload").ColumnCount);
                Assert.Equal(4, driver.Find<DataGridView>("mGridDynamicSignal").ColumnCount);
                Assert.Equal("Dec", driver.FindItem("statusBar", "lblFormat").Text);
            }
        }

        [Fact]
        public void StaticRowIsAddedEditedColumnByColumnAndDeleted()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView grid = driver.StaticGrid;
                driver.Click("btnAddRowStatic");
                Assert.Equal(1, grid.RowCount);
                // The row is backed by the same object the panel keeps in StaticFrames.
                FrFrame frame = driver.Frame(grid, 0);
                Assert.Same(frame, driver.Panel.StaticFrames[0]);

                driver.Type(grid, 2, 0, "12");
                // Repetition (column 4) is picked before the cycle offset (column 3), so offset 3
                // is chosen while the repetition is already 4.
                driver.Pick(grid, 4, 0, "4");
                driver.Pick(grid, 3, 0, "3");
                driver.Pick(grid, 5, 0, "2");
                // AB is stored as channel mask 3, as the assertion below expects.
                driver.Pick(grid, 6, 0, "AB");
                // Choosing Sync sets Sync but leaves Startup false.
                driver.Pick(grid, 7, 0, "Sync");
                driver.Check(grid, 8, 0, true);
                driver.Check(grid, 9, 0, true);
                driver.Pick(grid, 10, 0, "Event triggered");
                driver.Type(grid, 12, 0, "32");

                Assert.Equal(12u, frame.FrameID);
                Assert.Equal(3u, frame.CycleOffset);
                Assert.Equal(4u, frame.CycleRepetition);
                Assert.Equal(2u, frame.Cluster);
                Assert.Equal(3u, frame.ChannelMask);
                Assert.True(frame.Sync);
                Assert.False(frame.Startup);
                Assert.True(frame.NF);
                Assert.True(frame.PayloadPreamble);
                Assert.True(frame.EventTriggered);
                Assert.Equal(32u, frame.PayloadLength);
                Assert.True(frame.Valid);
                Assert.Contains("Configuration modified", driver.Log);

                driver.Check(grid, 11, 0, false);
                Assert.False(frame.InitialUpdate);

                driver.Click("btnAddRowStatic");
                // Selecting a cell of row 1 makes that row the one deleted, so the first frame
                // stays in both the grid and the list.
                driver.Select(grid, 2, 1);
                driver.Click("btnDeleteRowStatic");
                Assert.Equal(1, grid.RowCount);
                Assert.Equal(new object[] { frame }, driver.Panel.StaticFrames.ToArray());
            }
        }
        [Fact]
        public void StaticValidatorMarksInvalidRowsRedWithTheErrorAsTooltip()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView grid = driver.StaticGrid;
                driver.Click("btnAddRowStatic");
                // A new static row starts invalid with the slot-range error.
                AssertRowError(grid, 0, Strings.STR_ERROR_RANGEIDSTATIC);

                driver.Type(grid, 2, 0, "70");
                // Slot 70 gives the longer message, with 60 appended.
                AssertRowError(grid, 0, Strings.STR_ERROR_RANGEIDSTATICDEF + "60.");

                driver.Type(grid, 2, 0, "5");
                driver.Type(grid, 12, 0, "8");
                // Length 8 fails with the payload message ending in 16; length 16 clears it below.
                AssertRowError(grid, 0, Strings.STR_ERROR_RANEGPAYLOADLENGTH + "16.");

                driver.Type(grid, 12, 0, "16");
                AssertRowError(grid, 0, "");

                // a second frame in the same slot and cycles, both with initial update
                driver.Click("btnAddRowStatic");
                driver.Type(grid, 2, 1, "5");
                // Both conflicting rows are marked, not just the newer one.
                AssertRowError(grid, 0, Strings.STR_ERROR_INITUPDATE);
                AssertRowError(grid, 1, Strings.STR_ERROR_INITUPDATE);

                // Moving row 1 to channel B clears both rows, so the clash depends on the channels
                // as well as the slot.
                driver.Pick(grid, 6, 1, "B");
                AssertRowError(grid, 0, "");
                AssertRowError(grid, 1, "");
            }
        }

        [Fact]
        public void DynamicRowIsAddedEditedColumnByColumnAndDeleted()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                // The hardware kind changes which columns show and which choices exist (see
                // HardwareTests), so it is set before the grid is used.
                driver.Form.SetHardware(HostForm.HardwareOther);
                DataGridView grid = driver.DynamicGrid;
                driver.Click("btnAddRowDynamic");
                FrFrame frame = driver.Frame(grid, 0);
                Assert.Same(frame, driver.Panel.DynamicFrames[0]);
                // A new dynamic row starts out event triggered.
                Assert.True(frame.EventTriggered);

                driver.Type(grid, 2, 0, "70");
                driver.Pick(grid, 4, 0, "8");
                driver.Pick(grid, 3, 0, "5");
                driver.Pick(grid, 5, 0, "2");
                driver.Pick(grid, 6, 0, "B");
                driver.Check(grid, 7, 0, true);
                driver.Pick(grid, 8, 0, "Time triggered");
                driver.Check(grid, 9, 0, false);
                // Column 11 holds the maximum and column 12 the payload length; the 13 typed there
                // is expected to be stored as 14.
                driver.Type(grid, 11, 0, "20");
                driver.Type(grid, 12, 0, "13");

                Assert.Equal(70u, frame.FrameID);
                Assert.Equal(5u, frame.CycleOffset);
                Assert.Equal(8u, frame.CycleRepetition);
                Assert.Equal(2u, frame.Cluster);
                Assert.Equal(2u, frame.ChannelMask);
                Assert.True(frame.PayloadPreamble);
                Assert.False(frame.EventTriggered);
                Assert.False(frame.InitialUpdate);
                Assert.Equal(20u, frame.PayloadLengthMax);
                Assert.Equal(14u, frame.PayloadLength);
                Assert.True(frame.Valid);

                driver.Click("btnAddRowDynamic");
                driver.Select(grid, 2, 1);
                driver.Click("btnDeleteRowDynamic");
                Assert.Equal(new object[] { frame }, driver.Panel.DynamicFrames.ToArray());

                // with two rows selected, the row that is deleted is the frame that is removed
                driver.Click("btnAddRowDynamic");
                driver.Click("btnAddRowDynamic");
                driver.Select(grid, 2, 1);
                // Rows 1 and 2 are now both selected.
                grid.Rows[2].Selected = true;
                driver.Click("btnDeleteRowDynamic");
                // There are three rows before the click and two after it, so one row goes per
                // click.
                Assert.Equal(2, grid.RowCount);
                // The remaining rows and the panel's list still match in order.
                Assert.Equal(new[] { driver.Frame(grid, 0), driver.Frame(grid, 1) }, driver.Panel.DynamicFrames.ToArray());
            }
        }

        [Fact]
        public void DynamicValidatorMarksInvalidRowsRedWithTheErrorAsTooltip()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                driver.Form.SetHardware(HostForm.HardwareOther);
                DataGridView grid = driver.DynamicGrid;
                driver.Click("btnAddRowDynamic");
                // A new dynamic row's error ends in 61.
                AssertRowError(grid, 0, Strings.STR_ERROR_RANGEIDDYNAMICDEF + "61.");

                driver.Type(grid, 2, 0, "2048");
                AssertRowError(grid, 0, Strings.STR_ERROR_RANGEIDDYNAMIC);

                driver.Type(grid, 2, 0, "61");
                driver.Type(grid, 12, 0, "4");
                // Length 4 exceeds the row's maximum until column 11 is also set to 4.
                AssertRowError(grid, 0, Strings.STR_ERROR_PAYLOADLENGTHMAX);

                driver.Type(grid, 11, 0, "4");
                AssertRowError(grid, 0, "");
            }
        }

        /// <summary>
        /// The row's editable cells are red with the error text as tooltip, or not red and without
        /// tooltip when the text is empty.
        /// </summary>
        private static void AssertRowError(DataGridView grid, int row, string error)
        {
            // Only columns 2 to 11 are checked; columns 0, 1 and 12 are skipped.
            for (int col = 2; col < 12; col++)
            {
                DataGridViewCell cell = grid[col, row];
                Assert.Equal(error, cell.ToolTipText);
                // A cell must be red exactly when an error is expected.
                Assert.Equal(error.Length > 0, cell.Style.BackColor == Color.Red);
            }
        }
    }
}
