/*
 * Exercises the frame panel's database import, which copies frames from the host's sample
 * databases into the static and dynamic grids through the database dialog's apply, ok and cancel
 * steps. The tests check the copied slot, cycle, cluster, channel and length values, the flag text
 * each grid shows, and the refusal of sync frames during a measurement. They also check that frame
 * names follow the databases the host has loaded, and that XML signal databases disable import.
 * Each test uses its own driver, which it disposes at the end.
 */
using System.Windows.Forms;
using HostProgram;
using Vector.CANalyzer.FlexRay.FramePanel;
using Xunit;

namespace FramePanel.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void StaticFramesPickedWithApplyAndOkAreAddedFromTheDatabase()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView grid = driver.StaticGrid;
                // Rows appear in the order the frames were picked. EngineData comes from channel
                // 1's database with slot 5, offset 0, repetition 1, channel A and 16 bytes, hence
                // cluster 1 and channel mask 1. Because EngineECU uses it as its startup and sync
                // key slot, it shows "Startup, LCS".
                driver.ImportFromDatabase("btnDatabaseStatic", "EngineData", "apply", "ChassisFrame", "ok");

                Assert.Equal(2, grid.RowCount);
                FrFrame engine = driver.Frame(grid, 0);
                Assert.Equal("EngineData", engine.Name);
                Assert.Equal("EngineData", grid[1, 0].Value);
                Assert.Equal(new uint[] { 5, 0, 1, 1, 1, 16 }, new[] { engine.FrameID, engine.CycleOffset, engine.CycleRepetition, engine.Cluster, engine.ChannelMask, engine.PayloadLength });
                Assert.True(engine.Sync && engine.Startup && !engine.InhibitLeadingColdstart);
                Assert.Equal("Startup, LCS", grid[7, 0].Value);

                FrFrame chassis = driver.Frame(grid, 1);
                Assert.Equal("ChassisFrame", chassis.Name);
                // ChassisFrame comes from channel 2's database, hence cluster 2, and its A and B
                // channels give mask 3. ChassisECU's key slot is sync only, so the grid shows
                // "Sync".
                Assert.Equal(new uint[] { 3, 0, 1, 2, 3, 32 }, new[] { chassis.FrameID, chassis.CycleOffset, chassis.CycleRepetition, chassis.Cluster, chassis.ChannelMask, chassis.PayloadLength });
                Assert.True(chassis.Sync && !chassis.Startup);
                Assert.Equal("Sync", grid[7, 1].Value);
                // The frames shown in the grid are the same objects as the panel's static frames,
                // in the same order.
                Assert.Equal(new object[] { engine, chassis }, driver.Panel.StaticFrames.ToArray());
                Assert.True(engine.Valid && chassis.Valid);
            }
        }

        [Fact]
        public void CancelKeepsWhatApplyTookAndVNMeasurementRefusesSyncFrames()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView grid = driver.StaticGrid;
                // Apply has already added BrakeStatus, so cancel drops only ChassisStatus, which
                // was picked after the apply.
                driver.ImportFromDatabase("btnDatabaseStatic", "BrakeStatus", "apply", "ChassisStatus", "cancel");
                Assert.Equal(1, grid.RowCount);
                Assert.Equal("BrakeStatus", driver.Frame(grid, 0).Name);

                driver.Panel.InitMeasurement();
                driver.Panel.StartMeasurement();
                // While the measurement runs, EngineData, a startup and sync key slot, is refused,
                // and only ChassisStatus, slot 11 and not a key slot, becomes row 1.
                driver.ImportFromDatabase("btnDatabaseStatic", "EngineData", "apply", "ChassisStatus", "ok");
                Assert.Equal(2, grid.RowCount);
                Assert.Equal("ChassisStatus", driver.Frame(grid, 1).Name);

                // a refused sync frame picked last does not hide the frame added before it
                int modified = driver.Modifications;
                // WheelSpeeds is added as row 2, while ChassisFrame, ChassisECU's sync key slot,
                // is refused, and the modification count rises by exactly one.
                driver.ImportFromDatabase("btnDatabaseStatic", "WheelSpeeds,ChassisFrame", "ok");
                Assert.Equal(3, grid.RowCount);
                Assert.Equal(modified + 1, driver.Modifications);
            }
        }

        [Fact]
        public void DynamicFramesAreAddedFromTheDatabaseAsEventTriggered()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView grid = driver.DynamicGrid;
                // MediaControl has slot 95, repetition 4, channel B and 12 bytes in channel 1's
                // database, which gives channel mask 2, cluster 1 and a maximum length equal to
                // its length. BrakeECU's key slot usage is none, so neither sync nor startup is
                // set.
                driver.ImportFromDatabase("btnDatabaseDynamic", "MediaControl", "ok");

                FrFrame media = driver.Frame(grid, 0);
                Assert.Equal("MediaControl", grid[1, 0].Value);
                Assert.Equal(new uint[] { 95, 0, 4, 1, 2, 12, 12 }, new[] { media.FrameID, media.CycleOffset, media.CycleRepetition, media.Cluster, media.ChannelMask, media.PayloadLength, media.PayloadLengthMax });
                Assert.True(media.EventTriggered);
                Assert.False(media.Sync || media.Startup);
                Assert.Equal("Event triggered", grid[8, 0].Value);
                Assert.Same(media, driver.Panel.DynamicFrames[0]);
                Assert.True(media.Valid);
            }
        }

        [Fact]
        public void NamesFollowTheHostsDatabasesAndXmlSignalDatabasesDisableImport()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView grid = driver.StaticGrid;
                driver.Click("btnAddRowStatic");
                // A row typed with slot 5 takes its name, EngineData, from the loaded databases.
                // The name is emptied when no database is loaded and comes back when the frame
                // based database is loaded again.
                driver.Type(grid, 2, 0, "5");
                Assert.Equal("EngineData", grid[1, 0].Value);

                driver.Form.LoadDatabases(SampleDatabase.None);
                Assert.Equal("", grid[1, 0].Value);
                driver.Form.LoadDatabases(SampleDatabase.FrameAndPduBased);
                Assert.Equal("EngineData", grid[1, 0].Value);

                // The XML signal choice gives channel 1's database the XML signal format, and both
                // import buttons turn off. Loading the frame based set again turns the static
                // import button back on.
                driver.Form.LoadDatabases(SampleDatabase.XmlSignals);
                Assert.False(driver.Find<Button>("btnDatabaseStatic").Enabled);
                Assert.False(driver.Find<Button>("btnDatabaseDynamic").Enabled);
                driver.Form.LoadDatabases(SampleDatabase.FrameAndPduBased);
                Assert.True(driver.Find<Button>("btnDatabaseStatic").Enabled);
            }
        }
    }
}
