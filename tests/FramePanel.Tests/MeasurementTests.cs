/*
 * Starts and stops measurements through the host form, then checks what the panel asks of the
 * hardware and how its grids lock and unlock. Configured builds a fixed set of rows on a chosen
 * hardware kind. The tests read the hardware's recorded calls, which Calls reduces to kind, frame
 * ID and length in call order. Tests that only look at the action buttons clear that record after
 * the start.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataGridViewSplitIconButtonControl;
using HostProgram;
using Vector.CANalyzer.FlexRay;
using Vector.CANalyzer.FlexRay.FramePanel;
using Xunit;

namespace FramePanel.Tests
{
    public class MeasurementTests
    {
        /// <summary>
        /// Static rows: EngineData, BrakeStatus with NF, ChassisStatus without initial update, an
        /// invalid new row. Dynamic rows: Diagnosis, an invalid new row.
        /// </summary>
        private static PanelDriver Configured(string hardware)
        {
            // The caller owns the returned driver and disposes it, as each test here does with
            // using.
            PanelDriver driver = new PanelDriver();
            driver.Form.SetHardware(hardware);
            DataGridView grid = driver.StaticGrid;
            driver.ImportFromDatabase("btnDatabaseStatic", "EngineData", "apply", "BrakeStatus", "apply", "ChassisStatus", "ok");
            driver.Frame(grid, 1).NF = true;
            driver.Check(grid, 11, 2, false);
            driver.Click("btnAddRowStatic");
            driver.ImportFromDatabase("btnDatabaseDynamic", "Diagnosis", "ok");
            driver.Click("btnAddRowDynamic");
            return driver;
        }

        private static List<string> Calls(PanelDriver driver)
        {
            List<string> calls = new List<string>();
            foreach (FrameCall call in driver.App.Hardware.Calls)
            {
                // One string per call keeps the order and lets whole sequences be compared at
                // once.
                calls.Add(call.Kind + " " + call.FrameId + " " + call.Length);
            }
            return calls;
        }

        private static DataGridViewSplitIconButtonCell Action(DataGridView grid, int row)
        {
            // Column 0 holds the action button.
            return (DataGridViewSplitIconButtonCell)grid[0, row];
        }

        [Fact]
        public void StartOnVNRegistersValidFramesWithInitialUpdateAndSendsThoseWithoutNF()
        {
            using (PanelDriver driver = Configured(HostForm.HardwareVN))
            {
                driver.Form.StartMeasurement();
                // EngineData and Diagnosis are registered and sent, while BrakeStatus with NF is
                // only registered; ChassisStatus without initial update and the invalid new rows
                // make no call.
                Assert.Equal(new[] { "Register 5 16", "Send 5 16", "Register 7 16", "Register 80 8", "Send 80 8" }, Calls(driver));

                FrameCall send = driver.App.Hardware.Calls[1];
                FrFrame engine = driver.Frame(driver.StaticGrid, 0);
                // The send carries channel mask 1, app channel 1, cycle start 0 and repetition 1,
                // and passes the frame's own Flags unchanged.
                Assert.Equal(new uint[] { 1, 1, 0, 1, engine.Flags }, new[] { send.ChannelMask, send.AppChannel, send.CycleStart, send.CycleRepetition, send.Flags });
                // Of the bits in 0x103, only the two lowest are set in EngineData's flags.
                Assert.Equal(3u, engine.Flags & 0x103u);
                Assert.Equal(new ArraySegment<byte>(engine.GetPayload(), 0, 16), new ArraySegment<byte>(send.Data, 0, 16));
            }
        }

        [Fact]
        public void StartOnOtherHardwareRegistersEveryValidFrameAndSendsThoseWithInitialUpdate()
        {
            using (PanelDriver driver = Configured(HostForm.HardwareOther))
            {
                // the new dynamic row: Diagnosis's slot and timing in the other cluster, with a
                // larger maximum that stays with it
                DataGridView dynamic = driver.DynamicGrid;
                driver.Type(dynamic, 2, 1, "80");
                driver.Pick(dynamic, 5, 1, "2");
                driver.Type(dynamic, 11, 1, "20");
                driver.Form.StartMeasurement();
                // Unlike on VN, BrakeStatus is sent despite NF and ChassisStatus is registered
                // without a send; the new dynamic row is registered with its maximum of 20 and
                // sent with length 0.
                Assert.Equal(new[] { "Register 5 16", "Send 5 16", "Register 7 16", "Send 7 16", "Register 11 32", "Register 80 8", "Send 80 8", "Register 80 20", "Send 80 0" }, Calls(driver));
            }
        }

        [Fact]
        public void OfflineOrDeactivatedPanelRegistersNothing()
        {
            using (PanelDriver driver = Configured(HostForm.HardwareVN))
            {
                // An offline host and a deactivated panel must both leave the record empty across
                // the two starts.
                driver.App.IsOnline = false;
                driver.Form.StartMeasurement();
                driver.Form.StopMeasurement();
                driver.App.IsOnline = true;
                driver.Panel.Activated = false;
                driver.Form.StartMeasurement();
                Assert.Empty(driver.App.Hardware.Calls);
                // The action button and the add-row button are disabled too.
                Assert.False(Action(driver.StaticGrid, 0).IsEnabled(0));
                Assert.False(driver.Find<Button>("btnAddRowStatic").Enabled);
            }
        }

        [Fact]
        public void ActionButtonsSendAndStopFramesAndLockTheirRowsOnVN()
        {
            using (PanelDriver driver = Configured(HostForm.HardwareVN))
            {
                DataGridView grid = driver.StaticGrid;
                driver.Form.StartMeasurement();
                driver.App.Hardware.Calls.Clear();

                DataGridViewSplitIconButtonCell chassis = Action(grid, 2);
                // Row 2 was not started, so send is enabled and stop is disabled; the invalid row
                // 3 cannot send.
                Assert.True(chassis.SplitMode);
                Assert.True(chassis.IsEnabled(0));
                Assert.False(chassis.IsEnabled(1));
                Assert.False(Action(grid, 3).IsEnabled(0));

                // The byte is written straight into the payload before the click, and the sent
                // data must carry it.
                driver.Frame(grid, 2).GetPayload()[0] = 0x5A;
                driver.Select(grid, 2, 0);
                driver.ClickAction(grid, 2, 0);
                FrameCall send = driver.App.Hardware.Calls[0];
                Assert.Equal("Send 11 32", Calls(driver)[0]);
                // ChassisStatus goes out on channel mask 1, app channel 2, from cycle 0 with
                // repetition 2.
                Assert.Equal(new uint[] { 1, 2, 0, 2 }, new[] { send.ChannelMask, send.AppChannel, send.CycleStart, send.CycleRepetition });
                Assert.Equal(0x5A, send.Data[0]);
                // Once sent, stop is enabled, the slot cell is locked and the frame is marked as
                // on the bus.
                Assert.True(chassis.IsEnabled(1));
                Assert.True(grid[2, 2].ReadOnly);
                Assert.True(driver.Frame(grid, 2).OnBus);

                driver.ClickAction(grid, 2, 1);
                Assert.Equal("Stop 11 32", Calls(driver)[1]);
                Assert.False(chassis.IsEnabled(1));
                // Stopping unlocks the row again.
                Assert.False(grid[2, 2].ReadOnly);
            }
        }

        [Fact]
        public void InCycleRepetitionFrameIsSentInEachSlotOnVN()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView grid = driver.StaticGrid;
                driver.ImportFromDatabase("btnDatabaseStatic", "WheelSpeeds", "ok");
                // The slot cell lists all three slots of the frame.
                Assert.Equal("20,21,22", grid[2, 0].Value);
                // With initial update off, the start records no call, so the record holds only the
                // three sends from one click.
                driver.Check(grid, 11, 0, false);
                driver.Form.StartMeasurement();

                driver.ClickAction(grid, 0, 0);
                Assert.Equal(new[] { "Send 20 16", "Send 21 16", "Send 22 16" }, Calls(driver));
            }
        }

        [Fact]
        public void FramesOnTheBusAndSyncFramesCannotBeDeletedDuringMeasurement()
        {
            using (PanelDriver driver = Configured(HostForm.HardwareVN))
            {
                DataGridView grid = driver.StaticGrid;
                DataGridView dynamic = driver.DynamicGrid;
                // Once time triggered, the Diagnosis row cannot be deleted below.
                driver.Pick(dynamic, 8, 0, "Time triggered");
                driver.Form.StartMeasurement();

                driver.Select(grid, 2, 0);
                // Neither EngineData nor BrakeStatus can be deleted, and BrakeStatus even greys
                // the button, so 4 rows remain.
                driver.Click("btnDeleteRowStatic");
                driver.Select(grid, 2, 1);
                Assert.False(driver.Find<Button>("btnDeleteRowStatic").Enabled);
                driver.Click("btnDeleteRowStatic");
                Assert.Equal(4, grid.RowCount);

                driver.Select(grid, 2, 2);
                Assert.True(driver.Find<Button>("btnDeleteRowStatic").Enabled);
                // ChassisStatus was never registered, so its row can go.
                driver.Click("btnDeleteRowStatic");
                Assert.Equal(3, grid.RowCount);

                driver.Select(dynamic, 2, 0);
                driver.Click("btnDeleteRowDynamic");
                // The Diagnosis row stays; the next delete removes only the invalid new row.
                Assert.Equal(2, dynamic.RowCount);
                driver.Select(dynamic, 2, 1);
                driver.Click("btnDeleteRowDynamic");
                Assert.Equal(1, dynamic.RowCount);
            }
        }

        [Fact]
        public void OtherHardwareShowsOneSendButton()
        {
            using (PanelDriver driver = Configured(HostForm.HardwareOther))
            {
                DataGridView grid = driver.StaticGrid;
                driver.Form.StartMeasurement();
                driver.App.Hardware.Calls.Clear();
                Assert.False(Action(grid, 0).SplitMode);

                // Clicking the second button index still sends once and locks the row.
                driver.ClickAction(grid, 2, 1);
                Assert.Equal(new[] { "Send 11 32" }, Calls(driver));
                Assert.True(grid[2, 2].ReadOnly);
            }
        }

        [Fact]
        public void StopReturnsTheGridsToEditingAndStartChangesAreNotModifications()
        {
            using (PanelDriver driver = Configured(HostForm.HardwareVN))
            {
                DataGridView grid = driver.StaticGrid;
                driver.Select(grid, 12, 0);
                // A payload-length edit of 17 is left open when the measurement starts.
                grid.BeginEdit(false);
                grid.EditingControl.Text = "17";
                int modified = driver.Modifications;

                driver.Form.StartMeasurement();
                // The start commits the open edit as 18 without counting a modification.
                Assert.Equal(18u, driver.Frame(grid, 0).PayloadLength);
                Assert.Equal(modified, driver.Modifications);
                Assert.True(grid[2, 0].ReadOnly);
                // Sorting is off while measuring and returns to automatic after the stop.
                Assert.Equal(DataGridViewColumnSortMode.NotSortable, grid.Columns[2].SortMode);

                driver.Form.StopMeasurement();
                Assert.False(grid[2, 0].ReadOnly);
                Assert.False(Action(grid, 2).IsEnabled(0));
                Assert.Equal(DataGridViewColumnSortMode.Automatic, grid.Columns[2].SortMode);
                Assert.True(driver.Find<Button>("btnDeleteRowStatic").Enabled);
                Assert.False(driver.Frame(grid, 0).OnBus);
            }
        }
    }
}
