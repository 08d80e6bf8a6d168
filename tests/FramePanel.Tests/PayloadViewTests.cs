/*
 * Drives the host window to check the payload grids under the frame grids. Each payload row holds
 * 32 bytes after a range label in column 0, so column c shows byte (row × 32) + c − 1 of the
 * selected frame. The tests check that typed bytes reach only that frame, that the tool strip
 * names the edited byte, that cells past the payload's end are read-only, and that the hexadecimal
 * option changes both display and input.
 */
using System.Windows.Forms;
using Vector.CANalyzer.FlexRay.FramePanel;
using Xunit;

namespace FramePanel.Tests
{
    public class PayloadViewTests
    {
        [Fact]
        public void SelectedStaticFramesBytesAreShownEditedAndNumbered()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView grid = driver.StaticGrid;
                DataGridView payload = driver.Find<DataGridView>("mGridStaticPayload");
                ToolStripItem byteNr = driver.FindItem("toolPanelStaticPayload", "lblStaticByteNr");
                driver.Click("btnAddRowStatic");
                driver.Click("btnAddRowStatic");
                // Sets byte 3 directly, so column 4 must show it once this frame is selected.
                driver.Frame(grid, 1).GetPayload()[3] = 7;

                driver.Select(grid, 2, 1);
                Assert.Equal(1, payload.RowCount);
                Assert.Equal("0 - 31", payload[0, 0].Value);
                Assert.Equal("7", payload[4, 0].Value);
                // Column 16 is byte 15 and column 17 is byte 16; editing is expected to end after
                // byte 15.
                Assert.False(payload[16, 0].ReadOnly);
                Assert.True(payload[17, 0].ReadOnly);

                driver.Type(payload, 3, 0, "200");
                Assert.Equal(200, driver.Frame(grid, 1).GetPayload()[2]);
                // Column 3 is byte 2; the first frame keeps 0 there, so the edit reaches only the
                // selected frame.
                Assert.Equal(0, driver.Frame(grid, 0).GetPayload()[2]);
                Assert.Equal("Byte 2", byteNr.Text);

                // 300 does not fit in a byte: the payload keeps 0 and the cell goes back to "0".
                driver.Type(payload, 5, 0, "300");
                Assert.Equal(0, driver.Frame(grid, 1).GetPayload()[4]);
                Assert.Equal("0", payload[5, 0].Value);
            }
        }

        [Fact]
        public void SelectedDynamicFramesBytesAreShownEditedAndNumbered()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView grid = driver.DynamicGrid;
                DataGridView payload = driver.Find<DataGridView>("mGridDynamicPayload");
                ToolStripItem byteNr = driver.FindItem("toolPanelDynamicPayload", "lblDynamicByteNr");
                driver.Click("btnAddRowDynamic");
                // After column 10 is set to 40, the asserts expect a 40-byte payload: two payload
                // rows, with row 1 editable up to column 8, byte 32 + 8 − 1 = 39.
                driver.Type(grid, 10, 0, "40");

                driver.Select(grid, 2, 0);
                Assert.Equal(2, payload.RowCount);
                Assert.Equal("32 - 63", payload[0, 1].Value);
                Assert.False(payload[8, 1].ReadOnly);
                Assert.True(payload[9, 1].ReadOnly);

                driver.Type(payload, 2, 1, "17");
                // Column 2 of row 1 is byte 32 + 2 − 1 = 33.
                Assert.Equal(17, driver.Frame(grid, 0).GetPayload()[33]);
                Assert.Equal("Byte 33", byteNr.Text);
            }
        }

        [Fact]
        public void HexadecimalOptionConvertsPayloadViewsAndStatus()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView payload = driver.Find<DataGridView>("mGridStaticPayload");
                ToolStripItem format = driver.FindItem("statusBar", "lblFormat");
                driver.Click("btnAddRowStatic");
                driver.Select(driver.StaticGrid, 2, 0);
                driver.Type(payload, 1, 0, "255");

                driver.App.HexadecimalNumberDisplay = true;
                Assert.Equal("Hex", format.Text);
                Assert.Equal("FF", payload[1, 0].Value);
                // The range label stays decimal while the bytes turn hex.
                Assert.Equal("0 - 31", payload[0, 0].Value);

                // With hex on, "1A" is read as 0x1A = 26.
                driver.Type(payload, 2, 0, "1A");
                Assert.Equal(0x1A, driver.Frame(driver.StaticGrid, 0).GetPayload()[1]);

                driver.App.HexadecimalNumberDisplay = false;
                Assert.Equal("Dec", format.Text);
                Assert.Equal("255", payload[1, 0].Value);
                Assert.Equal("26", payload[2, 0].Value);
            }
        }
    }
}
