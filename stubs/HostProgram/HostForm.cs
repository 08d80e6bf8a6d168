// Stand-in host program window: shows the frame panel as the host application shows a plug-in
// component, with the host's settings that the panel depends on and a log of what the panel asks.
using System;
using System.IO;
using System.Windows.Forms;
using Vector.CANalyzer.FlexRay.FramePanel;
using Vector.CANalyzer.Serialization;

namespace HostProgram
{
    public class HostForm : Form
    {
        public const string HardwareVN = "VN";
        public const string HardwareFCC2 = "FCC2";
        public const string HardwareOther = "Other";

        private HostApplication mApp;
        private FramePanel mPanel;
        private ListBox mLog;
        private SymbolWindow mSymbols;
        private string mHardwareKind = HardwareVN;
        private bool mActivated = true;

        public HostForm()
        {
            Text = "Host application: FlexRay frame panel";
            KeyPreview = true;
            Width = 1300;
            Height = 820;

            mApp = new HostApplication();
            SampleDatabase.Configure(mApp);
            SampleDatabase.Load(mApp, SampleDatabase.FrameAndPduBased);

            mLog = new ListBox();
            mLog.Name = "log";
            mLog.Dock = DockStyle.Bottom;
            mLog.Height = 140;
            mApp.Logged += delegate(string text)
            {
                mLog.Items.Add(text);
                mLog.TopIndex = mLog.Items.Count - 1;
            };

            ToolStrip tools = new ToolStrip();
            AddCheck(tools, "Hexadecimal", false, delegate(bool on) { mApp.HexadecimalNumberDisplay = on; });
            AddCheck(tools, "Online", mApp.IsOnline, delegate(bool on) { mApp.IsOnline = on; });
            AddCheck(tools, "Activated", true, delegate(bool on) { mActivated = on; mPanel.Activated = on; });
            AddChoice(tools, "Hardware:", new[] { HardwareVN, HardwareFCC2, HardwareOther }, SetHardware);
            AddChoice(tools, "Channels:", new[] { "2", "1", "3" }, delegate(string count) { SetChannelCount(int.Parse(count)); });
            AddChoice(tools, "Databases:", new[] { SampleDatabase.FrameAndPduBased, SampleDatabase.XmlSignals, SampleDatabase.None }, LoadDatabases);
            tools.Items.Add(new ToolStripButton("Start", null, delegate { StartMeasurement(); }));
            tools.Items.Add(new ToolStripButton("Stop", null, delegate { StopMeasurement(); }));
            tools.Items.Add(new ToolStripButton("Save...", null, delegate { AskFile(new SaveFileDialog(), SaveConfiguration); }));
            tools.Items.Add(new ToolStripButton("Open...", null, delegate { AskFile(new OpenFileDialog(), OpenConfiguration); }));

            mSymbols = new SymbolWindow(mApp);
            mSymbols.Dock = DockStyle.Right;
            mSymbols.Width = 250;

            Controls.Add(mSymbols);
            Controls.Add(mLog);
            Controls.Add(tools);
            // The host creates the component, then shows it.
            mPanel = new FramePanel(mApp);
            ShowPanel();
        }

        public HostApplication Application { get { return mApp; } }
        public FramePanel Panel { get { return mPanel; } }
        public ListBox Log { get { return mLog; } }
        public SymbolWindow Symbols { get { return mSymbols; } }

        /// <summary>
        /// Tells the panel which FlexRay hardware the configuration uses.
        /// </summary>
        public void SetHardware(string kind)
        {
            mHardwareKind = kind;
            mPanel.VNHardware = kind == HardwareVN;
            mPanel.FCC2Hardware = kind == HardwareFCC2;
            mApp.Log("Hardware: " + kind);
        }

        /// <summary>
        /// Changes the number of FlexRay channels of the configuration and tells the panel.
        /// </summary>
        public void SetChannelCount(int count)
        {
            SampleDatabase.SetChannelCount(mApp, count);
            mSymbols.Refill();
            mPanel.OnFlexRayChannelNumberChanged();
            mApp.Log("FlexRay channels: " + count);
        }

        /// <summary>
        /// Measurement start as the host does it: InitMeasurement, then StartMeasurement.
        /// </summary>
        public void StartMeasurement()
        {
            mApp.Log("Measurement start");
            mPanel.InitMeasurement();
            mPanel.StartMeasurement();
        }

        /// <summary>
        /// Measurement stop as the host does it: StopMeasurement, then EndMeasurement.
        /// </summary>
        public void StopMeasurement()
        {
            mPanel.StopMeasurement();
            mPanel.EndMeasurement();
            mApp.Log("Measurement stop");
        }

        public void SaveConfiguration(string path)
        {
            using (FileStream file = File.Create(path))
            {
                new ConfigurationSerializer(mApp).Save(file, mPanel);
            }
            mApp.Log("Configuration saved: " + path);
        }

        /// <summary>
        /// Reads the component from the file, shows it in place of the current one, then announces
        /// the opened configuration.
        /// </summary>
        public void OpenConfiguration(string path)
        {
            FramePanel opened;
            using (FileStream file = File.OpenRead(path))
            {
                opened = (FramePanel)new ConfigurationSerializer(mApp).Open(file);
            }
            Controls.Remove(mPanel.Control);
            mPanel.Dispose();
            mPanel = opened;
            ShowPanel();
            mApp.RaiseConfigurationOpened();
            mApp.Log("Configuration opened: " + path);
        }

        /// <summary>
        /// Tells the component the hardware and its activation, then shows its control.
        /// </summary>
        private void ShowPanel()
        {
            SetHardware(mHardwareKind);
            mPanel.Activated = mActivated;
            Control control = mPanel.Control;
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            Controls.SetChildIndex(control, 0);
        }

        private static void AskFile(FileDialog dialog, Action<string> use)
        {
            dialog.Filter = "Configuration (*.cfg)|*.cfg";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                use(dialog.FileName);
            }
        }

        /// <summary>
        /// Changes the configuration's databases, which the host announces to its components.
        /// </summary>
        public void LoadDatabases(string kind)
        {
            SampleDatabase.Load(mApp, kind);
            mSymbols.Refill();
            mApp.Log("Databases: " + kind);
        }

        /// <summary>
        /// The host releases the component and takes its control out of the window; the control
        /// itself is not disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Controls.Remove(mPanel.Control);
                mPanel.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // F1 in the component's window is the host's help request to the component.
            if (e.KeyCode == Keys.F1 && mPanel.Control.ContainsFocus)
            {
                e.Handled = mPanel.HelpRequested();
            }
            base.OnKeyDown(e);
        }

        private static void AddCheck(ToolStrip tools, string text, bool on, Action<bool> changed)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.CheckOnClick = true;
            button.Checked = on;
            button.CheckedChanged += delegate { changed(button.Checked); };
            tools.Items.Add(button);
        }

        private static void AddChoice(ToolStrip tools, string label, string[] choices, Action<string> changed)
        {
            ToolStripComboBox combo = new ToolStripComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Items.AddRange(choices);
            combo.SelectedIndex = 0;
            combo.SelectedIndexChanged += delegate { changed((string)combo.SelectedItem); };
            tools.Items.Add(new ToolStripLabel(label));
            tools.Items.Add(combo);
        }

        [STAThread]
        public static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(new HostForm());
        }
    }
}
