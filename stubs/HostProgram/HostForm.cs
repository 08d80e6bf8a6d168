// Stand-in host program window: shows the frame panel as the host application shows a plug-in
// component, with the host's settings that the panel depends on and a log of what the panel asks.
using System;
using System.Windows.Forms;
using Vector.CANalyzer.FlexRay.FramePanel;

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
        private ToolStripComboBox mHardware;

        public HostForm()
        {
            Text = "Host application: FlexRay frame panel";
            KeyPreview = true;
            Width = 1000;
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
            ToolStripButton hex = new ToolStripButton("Hexadecimal");
            hex.CheckOnClick = true;
            hex.CheckedChanged += delegate { mApp.HexadecimalNumberDisplay = hex.Checked; };
            ToolStripButton online = new ToolStripButton("Online");
            online.CheckOnClick = true;
            online.Checked = mApp.IsOnline;
            online.CheckedChanged += delegate { mApp.IsOnline = online.Checked; };
            mHardware = new ToolStripComboBox();
            mHardware.DropDownStyle = ComboBoxStyle.DropDownList;
            mHardware.Items.AddRange(new object[] { HardwareVN, HardwareFCC2, HardwareOther });
            mHardware.SelectedItem = HardwareVN;
            mHardware.SelectedIndexChanged += delegate { SetHardware((string)mHardware.SelectedItem); };
            ToolStripComboBox databases = new ToolStripComboBox();
            databases.DropDownStyle = ComboBoxStyle.DropDownList;
            databases.Items.AddRange(new object[] { SampleDatabase.FrameAndPduBased, SampleDatabase.XmlSignals, SampleDatabase.None });
            databases.SelectedIndex = 0;
            databases.SelectedIndexChanged += delegate { LoadDatabases((string)databases.SelectedItem); };
            tools.Items.AddRange(new ToolStripItem[] { hex, online, new ToolStripLabel("Hardware:"), mHardware,
                new ToolStripLabel("Databases:"), databases });

            // The host creates the component, tells it the hardware, then shows its control.
            mPanel = new FramePanel(mApp);
            SetHardware(HardwareVN);
            Control control = mPanel.Control;
            control.Dock = DockStyle.Fill;

            Controls.Add(control);
            Controls.Add(mLog);
            Controls.Add(tools);
        }

        public HostApplication Application { get { return mApp; } }
        public FramePanel Panel { get { return mPanel; } }
        public ListBox Log { get { return mLog; } }

        /// <summary>
        /// Tells the panel which FlexRay hardware the configuration uses.
        /// </summary>
        public void SetHardware(string kind)
        {
            if ((string)mHardware.SelectedItem != kind)
            {
                mHardware.SelectedItem = kind;
                return;
            }
            mPanel.VNHardware = kind == HardwareVN;
            mPanel.FCC2Hardware = kind == HardwareFCC2;
            mApp.Log("Hardware: " + kind);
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

        /// <summary>
        /// Changes the configuration's databases, which the host announces to its components.
        /// </summary>
        public void LoadDatabases(string kind)
        {
            SampleDatabase.Load(mApp, kind);
            mApp.Log("Databases: " + kind);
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

        [STAThread]
        public static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(new HostForm());
        }
    }
}
