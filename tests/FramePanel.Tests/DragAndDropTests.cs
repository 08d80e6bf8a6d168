/*
 * Feeds frames to the panel's static and dynamic grids by drag and drop, then checks which frames
 * each grid accepts and what rows and frame objects result. DragFrame does a real mouse drag from
 * the host's database tree. Drop builds the host's exchange list itself and raises the grid's
 * protected drag handlers through reflection, so it can also offer items that no database holds.
 * The last test drags rows out of the grid and checks what the host receives.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Vector.CANalyzer;
using Vector.CANalyzer.DataExchange;
using Vector.CANalyzer.FlexRay.FramePanel;
using Vector.COMdbLib;
using Xunit;

namespace FramePanel.Tests
{
    public class DragAndDropTests
    {
        /// <summary>
        /// Drags the named frame from the host's database frames onto the grid.
        /// </summary>
        private static void DragFrame(PanelDriver driver, string message, DataGridView grid)
        {
            // Takes the first control named frames anywhere below the host's symbol view; if none
            // exists, indexing the empty result throws before any drag.
            TreeView frames = (TreeView)driver.Form.Symbols.Controls.Find("frames", true)[0];
            driver.Show(grid);
            // Only two levels are searched: top nodes are networks and their children are frames,
            // so deeper nodes never match.
            foreach (TreeNode network in frames.Nodes)
            {
                foreach (TreeNode frame in network.Nodes)
                {
                    if (frame.Text == message)
                    {
                        // The drag starts 10 pixels into the node at its vertical middle and drops
                        // at grid point (300, 100); only the first node with matching text is
                        // dragged.
                        driver.Drag(frames, new Point(frame.Bounds.X + 10, frame.Bounds.Y + frame.Bounds.Height / 2), grid, new Point(300, 100));
                        return;
                    }
                }
            }
            // Reached only when no frame node matches, so a misspelled name fails the test instead
            // of silently dragging nothing.
            throw new ArgumentException(message);
        }

        /// <summary>
        /// Drops a message that no database knows onto the grid, as another window of the host
        /// offers it.
        /// </summary>
        private static void DropUnknown(DataGridView grid, string network, int slot, int baseCycle, int repetition, FlexRayChannel channels)
        {
            Drop(grid, Symbol("Imported", network, "Unknown", "", slot, baseCycle, repetition, channels));
        }

        /// <summary>
        /// Slot, base cycle, repetition and channels travel packed into ID; the bare-frame
        /// assertions below expect them back as FrameID, CycleOffset, CycleRepetition and
        /// ChannelMask.
        /// </summary>
        private static SymbolSelectionItem Symbol(string database, string network, string message, string node, int slot, int baseCycle, int repetition, FlexRayChannel channels)
        {
            return new SymbolSelectionItem
            {
                ItemType = SymbolItemType.Message,
                BusType = BusType.FlexRay,
                DatabaseName = database,
                NetworkName = network,
                MessageName = message,
                NodeName = node,
                ID = MessageSymbols.PackTiming(slot, baseCycle, repetition, channels)
            };
        }

        /// <summary>
        /// Drops the messages onto the grid in one drag, as another window of the host offers them.
        /// </summary>
        private static void Drop(DataGridView grid, params SymbolSelectionItem[] symbols)
        {
            ExchangeDataList list = (ExchangeDataList)DataExchangeFactory.CreateExchangeDataList();
            foreach (SymbolSelectionItem symbol in symbols)
            {
                list.AddSymbolicData(symbol, null);
            }
            DataObject data = new DataObject(typeof(ExchangeDataList).FullName, list);
            // Copy is allowed but Effect starts at None, so the drop can only go ahead if the
            // grid's enter or over handler switches it on.
            DragEventArgs drag = new DragEventArgs(data, 0, 300, 100, DragDropEffects.Copy, DragDropEffects.None);
            Raise(grid, "OnDragEnter", drag);
            Raise(grid, "OnDragOver", drag);
            // As in a real drag, a refused offer never reaches OnDragDrop.
            if (drag.Effect != DragDropEffects.None)
            {
                Raise(grid, "OnDragDrop", drag);
            }
            // Lets messages posted by the drop handlers run before the caller asserts.
            Application.DoEvents();
        }

        private static void Raise(Control control, string handler, DragEventArgs drag)
        {
            // The lookup is made on Control because the handlers are protected there; Invoke
            // dispatches virtually, so the grid's own overrides run. A misspelled handler name
            // makes GetMethod return null and the call throw.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { drag });
        }

        [Fact]
        public void StaticGridTakesStaticDatabaseFramesAndBareUnknownFrames()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView grid = driver.StaticGrid;
                DragFrame(driver, "EngineData", grid);
                Assert.Equal(1, grid.RowCount);
                FrFrame engine = driver.Frame(grid, 0);
                Assert.Equal("EngineData", grid[1, 0].Value);
                // Order is FrameID, CycleOffset, CycleRepetition, Cluster, ChannelMask,
                // PayloadLength: EngineData has slot 5, cluster 1, channel A only and 16 bytes.
                Assert.Equal(new uint[] { 5, 0, 1, 1, 1, 16 }, new[] { engine.FrameID, engine.CycleOffset, engine.CycleRepetition, engine.Cluster, engine.ChannelMask, engine.PayloadLength });
                Assert.True(engine.Sync && engine.Startup);

                DragFrame(driver, "Diagnosis", grid);
                // The static grid refuses Diagnosis, so the count stays at 1.
                Assert.Equal(1, grid.RowCount);

                DropUnknown(grid, "FlexRay2", 12, 1, 4, FlexRayChannel.kBChannel);
                FrFrame bare = driver.Frame(grid, 1);
                // Slot 12, cycle 1 and repetition 4 come from the packed ID, network FlexRay2
                // gives cluster 2 and kBChannel gives mask 2; a bare static frame gets 32 bytes.
                Assert.Equal(new uint[] { 12, 1, 4, 2, 2, 32 }, new[] { bare.FrameID, bare.CycleOffset, bare.CycleRepetition, bare.Cluster, bare.ChannelMask, bare.PayloadLength });
                // The item is named Unknown, yet the name cell is expected to stay empty.
                Assert.Equal("", grid[1, 1].Value);
                Assert.Equal(new object[] { engine, bare }, driver.Panel.StaticFrames.ToArray());

                // during a VN measurement a refused sync frame dropped last does not hide the
                // frame dropped before it
                driver.Panel.InitMeasurement();
                driver.Panel.StartMeasurement();
                int modified = driver.Modifications;
                Drop(grid, Symbol("Chassis", "FlexRay2", "ChassisStatus", "ChassisECU", 11, 0, 2, FlexRayChannel.kAChannel),
                    Symbol("PowerTrain", "FlexRay1", "EngineData", "EngineECU", 5, 0, 1, FlexRayChannel.kAChannel));
                // ChassisStatus adds the third row, and the whole drop counts as one modification.
                Assert.Equal(3, grid.RowCount);
                Assert.Equal(modified + 1, driver.Modifications);
            }
        }

        [Fact]
        public void DynamicGridTakesOnlyFramesBeyondTheStaticSlots()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView grid = driver.DynamicGrid;
                DragFrame(driver, "EngineData", grid);
                // EngineData in slot 5 is refused, so the dynamic grid stays empty.
                Assert.Equal(0, grid.RowCount);

                DragFrame(driver, "MediaControl", grid);
                FrFrame media = driver.Frame(grid, 0);
                Assert.Equal("MediaControl", grid[1, 0].Value);
                // The fifth value here is PayloadLengthMax, not Cluster.
                Assert.Equal(new uint[] { 95, 0, 4, 2, 12 }, new[] { media.FrameID, media.CycleOffset, media.CycleRepetition, media.ChannelMask, media.PayloadLengthMax });
                Assert.True(media.EventTriggered);

                DropUnknown(grid, "FlexRay1", 61, 0, 2, FlexRayChannel.kABChannel);
                FrFrame bare = driver.Frame(grid, 1);
                // kABChannel gives mask 3 and FlexRay1 gives cluster 1; a bare dynamic frame
                // starts with length 0, unlike the 32 on the static grid.
                Assert.Equal(new uint[] { 61, 0, 2, 1, 3, 0 }, new[] { bare.FrameID, bare.CycleOffset, bare.CycleRepetition, bare.Cluster, bare.ChannelMask, bare.PayloadLength });
                Assert.Equal("AB", grid[6, 1].Value);
                // Moving the slot to 62 leaves the channel mask as it was.
                driver.Type(grid, 2, 1, "62");
                Assert.Equal(3u, bare.ChannelMask);
                // Slot 60 is refused after 61 was taken, so two rows remain.
                DropUnknown(grid, "FlexRay1", 60, 0, 2, FlexRayChannel.kABChannel);
                Assert.Equal(2, grid.RowCount);
            }
        }

        [Fact]
        public void RowsDraggedOutGiveTheHostTheirDatabaseFrameAndNotThePanelItself()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView grid = driver.StaticGrid;
                ListBox dropped = driver.Form.Symbols.Dropped;
                driver.ImportFromDatabase("btnDatabaseStatic", "EngineData", "ok");
                driver.Click("btnAddRowStatic");
                driver.Type(grid, 2, 1, "33");

                Rectangle engine = grid.GetCellDisplayRectangle(1, 0, false);
                // Starts inside the name cell of row 0; the host's list gets text naming the
                // frame, network, database, node and timing.
                driver.Drag(grid, new Point(engine.X + 20, engine.Y + 5), dropped, new Point(20, 20));
                Assert.Equal(new object[] { "EngineData (FlexRay1, PowerTrain, EngineECU): slot 5, base cycle 0, repetition 1, channels A" }, Items(dropped));

                Rectangle bare = grid.GetCellDisplayRectangle(1, 1, false);
                driver.Drag(grid, new Point(bare.X + 20, bare.Y + 5), dropped, new Point(20, 20));
                // The bare row has no database frame, so the host's list still holds one entry.
                Assert.Single(dropped.Items);

                driver.Drag(grid, new Point(engine.X + 20, engine.Y + 5), grid, new Point(300, 150));
                // A row dropped back on its own grid adds nothing.
                Assert.Equal(2, grid.RowCount);
            }
        }

        private static object[] Items(ListBox list)
        {
            object[] items = new object[list.Items.Count];
            list.Items.CopyTo(items, 0);
            return items;
        }
    }
}
