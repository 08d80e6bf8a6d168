/*
 * Checks that the frame panel's configuration survives saving and reopening through the host form.
 * It also checks that panels and frames written by older serialization versions open with the
 * values their version implies. Each test instance writes to its own temporary file, which Dispose
 * deletes. OldFramePanel and OldFrame add nothing to the panel and to FrFrame except a
 * Versionable(1, 0, 0) attribute, while OpenFrame builds the serialized fields by hand and calls
 * FrFrame's deserialization constructor to test each patch number. Frames are compared through
 * text descriptions, and measurements through the hardware calls they record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using HostProgram;
using Vector.CANalyzer;
using Vector.CANalyzer.FlexRay;
using Vector.CANalyzer.FlexRay.FramePanel;
using Vector.CANalyzer.Serialization;
using Xunit;

namespace FramePanel.Tests
{
    /// <summary>A panel as an older version (1.0.0) of it saved itself.</summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    public class OldFramePanel : Vector.CANalyzer.FlexRay.FramePanel.FramePanel
    {
        /// <summary>
        /// Both constructors only pass their arguments to the base class, so this type differs from
        /// the panel just by its Versionable attribute.
        /// </summary>
        public OldFramePanel(IApplication app) : base(app)
        {
        }

        protected OldFramePanel(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>A frame as patch 0 of it saved itself.</summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    public class OldFrame : FrFrame
    {
        /// <summary>
        /// Uses base(true), the same argument LongFrame receives through new FrFrame(true), so in
        /// the VN test the two dynamic frames differ only by this type's version attribute.
        /// </summary>
        public OldFrame() : base(true)
        {
        }

        protected OldFrame(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    public class ConfigurationTests : IDisposable
    {
        /// <summary>
        /// A new GUID-named file in the temp folder is used for each test instance. File.Delete
        /// does not throw when the file was never written.
        /// </summary>
        private readonly string mPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cfg");

        public void Dispose()
        {
            File.Delete(mPath);
        }

        /// <summary>
        /// The recorded calls are cleared first, so the list holds only what one start and stop of
        /// a measurement sends. Each call is turned into a string so that two runs compare as plain
        /// lists.
        /// </summary>
        private static List<string> StartCalls(PanelDriver driver)
        {
            driver.App.Hardware.Calls.Clear();
            driver.Form.StartMeasurement();
            driver.Form.StopMeasurement();
            List<string> calls = new List<string>();
            foreach (FrameCall call in driver.App.Hardware.Calls)
            {
                calls.Add(call.ToString());
            }
            return calls;
        }

        private static string Describe(FrFrame frame)
        {
            // BitConverter.ToString writes only the first PayloadLength bytes, as hex pairs joined
            // by hyphens such as "00-A5", so bytes past the length do not affect the description.
            return String.Join(" ", frame.Name, frame.DisplayId, frame.CycleOffset, frame.CycleRepetition, frame.Cluster, frame.ChannelMask,
                frame.Flags, frame.NF, frame.InitialUpdate, frame.PayloadLength, frame.PayloadLengthMax,
                BitConverter.ToString(frame.GetPayload(), 0, (int)frame.PayloadLength));
        }

        private static List<string> Describe(DataGridView grid)
        {
            List<string> frames = new List<string>();
            for (int row = 0; row < grid.RowCount; row++)
            {
                // Each row's Tag holds its frame. The texts of columns 1 and 7 are appended so
                // that the comparison also covers what the grid shows, not just the frame's
                // fields.
                frames.Add(Describe((FrFrame)grid.Rows[row].Tag) + " " + grid[1, row].Value + " " + grid[7, row].Value);
            }
            return frames;
        }

        [Fact]
        public void SavedFramesComeBackWithEveryFieldAndSendAsBefore()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                DataGridView grid = driver.StaticGrid;
                // EngineData is added with apply, then WheelSpeeds with ok. The row added by the
                // button becomes row 2, and the following steps set several of its cells.
                driver.ImportFromDatabase("btnDatabaseStatic", "EngineData", "apply", "WheelSpeeds", "ok");
                driver.Click("btnAddRowStatic");
                driver.Type(grid, 2, 2, "9");
                driver.Pick(grid, 4, 2, "2");
                driver.Pick(grid, 3, 2, "1");
                driver.Pick(grid, 6, 2, "B");
                driver.Check(grid, 8, 2, true);
                driver.Check(grid, 9, 2, true);
                driver.Check(grid, 11, 2, false);
                // Byte 15 is the last of EngineData's 16 payload bytes, and byte 1 of the dynamic
                // Diagnosis frame is changed as well, so the payload part of both descriptions
                // holds a non-zero value.
                driver.Frame(grid, 0).GetPayload()[15] = 0xA5;
                driver.ImportFromDatabase("btnDatabaseDynamic", "Diagnosis", "ok");
                driver.Frame(driver.DynamicGrid, 0).GetPayload()[1] = 0x42;
                List<string> staticFrames = Describe(grid);
                List<string> dynamicFrames = Describe(driver.DynamicGrid);
                List<string> calls = StartCalls(driver);

                driver.Form.SaveConfiguration(mPath);
                driver.Form.OpenConfiguration(mPath);

                // Opening the configuration replaces the grid control, so the comparisons must
                // read driver.StaticGrid again rather than the old grid.
                Assert.NotSame(grid, driver.StaticGrid);
                Assert.Equal(staticFrames, Describe(driver.StaticGrid));
                Assert.Equal(dynamicFrames, Describe(driver.DynamicGrid));
                Assert.Equal(calls, StartCalls(driver));
                // WheelSpeeds has slot 20 in the sample database plus two extra timings in slots
                // 21 and 22, and all three slots appear in its description. The equality checks
                // above show they come back after reopening.
                Assert.Contains("20,21,22", staticFrames[1]);
            }
        }

        [Fact]
        public void OpeningOlderDataUpdatesLeadingColdstartOnFCC2AndMaxPayloadOnVN()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                // On FCC2 hardware, the same startup frame with InhibitLeadingColdstart set opens
                // with the flag cleared when the 1.0.0 panel saved it, and with the flag kept when
                // the current panel saved it.
                driver.Form.SetHardware(HostForm.HardwareFCC2);
                Save(driver, new OldFramePanel(driver.App), StartupFrame());
                driver.Form.OpenConfiguration(mPath);
                Assert.False(((FrFrame)driver.Panel.StaticFrames[0]).InhibitLeadingColdstart);

                Save(driver, new Vector.CANalyzer.FlexRay.FramePanel.FramePanel(driver.App), StartupFrame());
                driver.Form.OpenConfiguration(mPath);
                Assert.True(((FrFrame)driver.Panel.StaticFrames[0]).InhibitLeadingColdstart);

                // On VN hardware, LongFrame stores a payload length of 20 with a maximum of 8. The
                // current frame reopens with a maximum of 20, the same as its length, while the
                // 1.0.0 frame reopens with a maximum of 0.
                driver.Form.SetHardware(HostForm.HardwareVN);
                Vector.CANalyzer.FlexRay.FramePanel.FramePanel panel = new Vector.CANalyzer.FlexRay.FramePanel.FramePanel(driver.App);
                panel.DynamicFrames.Add(LongFrame(new FrFrame(true)));
                panel.DynamicFrames.Add(LongFrame(new OldFrame()));
                Save(driver, panel);
                driver.Form.OpenConfiguration(mPath);
                Assert.Equal(20u, ((FrFrame)driver.Panel.DynamicFrames[0]).PayloadLengthMax);
                Assert.Equal(0u, ((FrFrame)driver.Panel.DynamicFrames[1]).PayloadLengthMax);
            }
        }

        /// <summary>
        /// Saves the panel, with the static frames added, as the host does, then releases it.
        /// </summary>
        private void Save(PanelDriver driver, Vector.CANalyzer.FlexRay.FramePanel.FramePanel panel, params FrFrame[] staticFrames)
        {
            // Creates or overwrites the file at mPath, and disposes the panel only once the file
            // is closed. The VN case passes no static frames, so only its dynamic frames are
            // saved.
            panel.StaticFrames.AddRange(staticFrames);
            using (FileStream file = File.Create(mPath))
            {
                new ConfigurationSerializer(driver.App).Save(file, panel);
            }
            panel.Dispose();
        }

        private static FrFrame StartupFrame()
        {
            // Slot 5 with 16 bytes, startup and sync, and InhibitLeadingColdstart set, which is
            // the flag the FCC2 part of the test follows.
            FrFrame frame = new FrFrame(false);
            frame.FrameID = 5;
            frame.PayloadLength = 16;
            frame.Startup = true;
            frame.Sync = true;
            frame.InhibitLeadingColdstart = true;
            return frame;
        }

        private static FrFrame LongFrame(FrFrame frame)
        {
            frame.FrameID = 70;
            frame.PayloadLength = 20;
            frame.PayloadLengthMax = 8;
            return frame;
        }
        [Fact]
        public void FramesOfOlderPatchesOpenWithTheDefaultsOfTheMissingFields()
        {
            // Patch 0 data keeps the frame ID, the flags and the bytes, but not the newer fields:
            // the cluster opens as 1 instead of the stored 0, the maximum as 0 instead of 9, and
            // InitialUpdate, NF, InhibitLeadingColdstart and InCycleRepetition as their defaults.
            // The payload of 7 bytes opens as 8 bytes: byte 6 holds 6 + 1 = 7, and the added byte
            // 7 holds 0.
            FrFrame patch0 = OpenFrame(0, true, true, 7);
            Assert.Equal(8u, patch0.PayloadLength);
            Assert.Equal(new byte[] { 7, 0 }, new[] { patch0.GetPayload()[6], patch0.GetPayload()[7] });
            Assert.Equal(1u, patch0.Cluster);
            Assert.Equal(0u, patch0.PayloadLengthMax);
            Assert.True(patch0.InitialUpdate);
            Assert.False(patch0.NF);
            Assert.False(patch0.InhibitLeadingColdstart);
            Assert.False(patch0.InCycleRepetition);
            // With patch 3, a frame that is sync but not startup keeps InhibitLeadingColdstart.
            // With patch 0, the sync and startup frame above lost it, while from patch 4 on the
            // sync and startup frame keeps it.
            Assert.True(OpenFrame(3, true, false, 8).InhibitLeadingColdstart);

            // Each assertion takes the first patch whose data keeps a field: patch 1 the maximum,
            // which opens as 10 with the stored 9 and a length of 8, patch 2 InitialUpdate, patch
            // 3 NF, patch 4 InhibitLeadingColdstart and patch 5 InCycleRepetition.
            Assert.Equal(10u, OpenFrame(1, false, false, 8).PayloadLengthMax);
            Assert.False(OpenFrame(2, false, false, 8).InitialUpdate);
            Assert.True(OpenFrame(3, false, false, 8).NF);
            Assert.True(OpenFrame(4, true, true, 8).InhibitLeadingColdstart);
            Assert.True(OpenFrame(5, false, false, 8).InCycleRepetition);

            // A sync-only frame from patch 5 still opens with InitialUpdate true although the data
            // holds false; only patch 6 keeps the stored false.
            Assert.True(OpenFrame(5, true, false, 8).InitialUpdate);
            Assert.False(OpenFrame(6, true, false, 8).InitialUpdate);
        }

        /// <summary>
        /// Reads a frame from data of the given patch that holds every field of the newest patch:
        /// cluster 0, max. payload length 9, no initial update, NF, inhibited leading coldstart,
        /// in-cycle repetition, and the given flags and payload length with byte n = n + 1.
        /// </summary>
        private static FrFrame OpenFrame(int patch, bool sync, bool startup, uint length)
        {
            SerializationInfo info = new SerializationInfo(typeof(FrFrame), new FormatterConverter());
            info.AddValue("SerializationVersion", new SerializationVersion(1, 0, patch));
            info.AddValue("FrameID", 5u);
            info.AddValue("CycleOffset", 0u);
            info.AddValue("CycleRepetition", 1u);
            info.AddValue("Cluster", 0u);
            info.AddValue("ChannelMask", 1u);
            info.AddValue("PayloadLength", length);
            info.AddValue("PayloadLengthMax", 9u);
            info.AddValue("ChannelMaskString", "A");
            info.AddValue("Flags", 0u);
            info.AddValue("Sync", sync);
            info.AddValue("InhibitLeadingColdstart", true);
            info.AddValue("Startup", startup);
            info.AddValue("NF", true);
            info.AddValue("PayloadPreamble", false);
            info.AddValue("EventTriggered", false);
            info.AddValue("InitialUpdate", false);
            info.AddValue("InCycleRepetition", true);
            // Writes the payload as separate entries Byte0 to Byte(length - 1) with values 1 up to
            // length, so a length of 7 gives Byte0 = 1 up to Byte6 = 7.
            for (int i = 0; i < length; i++)
            {
                info.AddValue("Byte" + i, (byte)(i + 1));
            }
            // Looks up the non-public constructor that takes SerializationInfo and
            // StreamingContext, the one deserialization calls, so a single frame can be read
            // without writing a file.
            ConstructorInfo constructor = typeof(FrFrame).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { typeof(SerializationInfo), typeof(StreamingContext) }, null);
            return (FrFrame)constructor.Invoke(new object[] { info, new StreamingContext() });
        }
    }
}
