/*
 * Imports database messages into the frame grids and checks the signal grids under them, whose
 * columns are name, raw, physical and unit. Editing either value column updates the other and
 * writes the raw value at the signal's bits, low byte first, which the tests read back from the
 * frame's payload and the payload grid. Signals of a PDU are named "PDU::signal" and placed at the
 * PDU's bytes.
 */
using System.Windows.Forms;
using Xunit;

namespace FramePanel.Tests
{
    public class SignalViewTests
    {
        [Fact]
        public void StaticFrameBasedSignalsAreShownAndEditedIntoThePayload()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView signals = driver.Find<DataGridView>("mGridStaticSignal");
                DataGridView payload = driver.Find<DataGridView>("mGridStaticPayload");
                // EngineData becomes row 0 of the static grid.
                driver.ImportFromDatabase("btnDatabaseStatic", "EngineData", "ok");
                driver.Select(driver.StaticGrid, 2, 0);
                driver.Show(signals);

                Assert.Equal(3, signals.RowCount);
                // Raw 0 shows physical −40, an offset of −40.
                Assert.Equal(new object[] { "CoolantTemp", "0", "-40", "degC" }, Row(signals, 1));

                driver.Type(signals, 1, 0, "1000");
                // Physical 20 for CoolantTemp is stored as raw 60.
                driver.Type(signals, 2, 1, "20");
                Assert.Equal(new object[] { "EngineSpeed", "1000", "250", "rpm" }, Row(signals, 0));
                Assert.Equal(new object[] { "CoolantTemp", "60", "20", "degC" }, Row(signals, 1));
                byte[] bytes = driver.Frame(driver.StaticGrid, 0).GetPayload();
                // Raw 1000 = 0x03E8 fills bytes 0 and 1 low byte first; CoolantTemp's raw 60 sits
                // in byte 2.
                Assert.Equal(new byte[] { 0xE8, 0x03, 60, 0 }, new[] { bytes[0], bytes[1], bytes[2], bytes[3] });

                driver.Show(payload);
                // The payload grid shows these bytes in decimal: 0xE8 = 232.
                Assert.Equal(new object[] { "232", "3", "60" }, new[] { payload[1, 0].Value, payload[2, 0].Value, payload[3, 0].Value });
            }
        }

        [Fact]
        public void PduBasedSignalsAreNamedByPduAndEditedAtThePdusPlace()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView staticSignals = driver.Find<DataGridView>("mGridStaticSignal");
                driver.ImportFromDatabase("btnDatabaseStatic", "ChassisFrame", "ok");
                driver.Select(driver.StaticGrid, 2, 0);
                driver.Show(staticSignals);
                Assert.Equal("SteeringPDU::SteeringAngle", staticSignals[0, 0].Value);
                Assert.Equal(new object[] { "SuspensionPDU::RideHeight", "0", "0", "mm" }, Row(staticSignals, 1));
                // Raw 200 of RideHeight lands at byte 8 of the frame, not byte 0.
                driver.Type(staticSignals, 1, 1, "200");
                Assert.Equal(200, driver.Frame(driver.StaticGrid, 0).GetPayload()[8]);

                DataGridView dynamicSignals = driver.Find<DataGridView>("mGridDynamicSignal");
                driver.ImportFromDatabase("btnDatabaseDynamic", "ChassisDiag", "ok");
                driver.Select(driver.DynamicGrid, 2, 0);
                driver.Show(dynamicSignals);
                Assert.Equal("ChassisDiagPDU::DiagLevel", dynamicSignals[0, 0].Value);
                // Physical 7 also sets the raw column and byte 0.
                driver.Type(dynamicSignals, 2, 0, "7");
                Assert.Equal("7", dynamicSignals[1, 0].Value);
                Assert.Equal(7, driver.Frame(driver.DynamicGrid, 0).GetPayload()[0]);
            }
        }

        [Fact]
        public void DynamicFrameSignalsAreEditedIntoThePayload()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView signals = driver.Find<DataGridView>("mGridDynamicSignal");
                driver.ImportFromDatabase("btnDatabaseDynamic", "Diagnosis", "ok");
                driver.Select(driver.DynamicGrid, 2, 0);
                driver.Show(signals);
                Assert.Equal(new object[] { "DiagCounter", "0", "0", "" }, Row(signals, 1));

                driver.Type(signals, 1, 1, "9");
                Assert.Equal(9, driver.Frame(driver.DynamicGrid, 0).GetPayload()[1]);
            }
        }

        [Fact]
        public void SignalsSpanByteBoundariesAreCutToTheirLengthAndKeepTheirSign()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView signals = driver.Find<DataGridView>("mGridStaticSignal");
                // Picks EngineData, applies, then picks BrakeStatus, giving EngineData in row 0
                // and BrakeStatus in row 1.
                driver.ImportFromDatabase("btnDatabaseStatic", "EngineData", "apply", "BrakeStatus", "ok");
                driver.Select(driver.StaticGrid, 2, 0);
                driver.Show(signals);
                byte[] engine = driver.Frame(driver.StaticGrid, 0).GetPayload();

                // Throttle: 10 bits from bit 28, over bytes 3 and 4
                driver.Type(signals, 1, 2, "1023");
                // 0x3FF shifted up 4 bits to start at bit 28 (byte 3, bit 4) is 0x3FF0: byte 3
                // gets 0xF0, byte 4 0x3F, byte 5 stays 0.
                Assert.Equal(new byte[] { 0xF0, 0x3F, 0 }, new[] { engine[3], engine[4], engine[5] });
                // Raw 1023 shows physical 102.3, a factor of 0.1.
                Assert.Equal("102.3", signals[2, 2].Value);

                // EngineSpeed: 16 bits, so 70000 keeps its low 16 bits
                driver.Type(signals, 1, 0, "70000");
                // 70000 is 0x11170; cut to 16 bits it is 0x1170 = 4464.
                Assert.Equal("4464", signals[1, 0].Value);

                // WheelTorque: signed 16 bits from bit 16
                driver.Select(driver.StaticGrid, 2, 1);
                driver.Show(signals);
                driver.Type(signals, 2, 1, "-300");
                byte[] brake = driver.Frame(driver.StaticGrid, 1).GetPayload();
                // −300 in 16-bit two's complement is 0xFED4, stored low byte first.
                Assert.Equal(new byte[] { 0xD4, 0xFE }, new[] { brake[2], brake[3] });
                Assert.Equal("-300", signals[2, 1].Value);
                // Leaving the frame and coming back must read 0xFED4 as raw −300, not 65236.
                driver.Select(driver.StaticGrid, 2, 0);
                driver.Select(driver.StaticGrid, 2, 1);
                Assert.Equal("-300", signals[1, 1].Value);
            }
        }

        /// <summary>
        /// Name, raw, physical and unit cells of one row, for whole-row asserts.
        /// </summary>
        private static object[] Row(DataGridView grid, int row)
        {
            return new[] { grid[0, row].Value, grid[1, row].Value, grid[2, row].Value, grid[3, row].Value };
        }
    }
}
