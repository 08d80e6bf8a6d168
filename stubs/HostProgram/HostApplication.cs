// Stand-in for the host measurement application (not rebuilt): the application object that a
// plug-in component gets, with its options, configuration, databases and FlexRay hardware. What
// the panel asks of it is written to the log.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Vector.CANalyzer;
using Vector.CANalyzer.Database;
using Vector.CANalyzer.FlexRay;
using Vector.SymbolSelection.Controls;

namespace HostProgram
{
    public class HostApplication : Vector.CANoe.IApplication, IOptions, IConfiguration
    {
        private bool mHexadecimal;
        private bool mOnline = true;
        private List<string> mNetworks = new List<string>();
        private ApplicationDatabase mDatabase = new ApplicationDatabase();
        private FlexRayHardware mHardware = new FlexRayHardware();

        public event EventHandler OptionsChanged;
        public event EventHandler ConfigurationOpened;
        public event Action<string> Logged;

        public HostApplication()
        {
            mHardware.CallMade += delegate(FrameCall call) { Log(call.ToString()); };
        }

        public IOptions Options { get { return this; } }
        public IConfiguration Configuration { get { return this; } }
        public IDatabase Database { get { return mDatabase; } }
        public ApplicationDatabase Databases { get { return mDatabase; } }
        public IFlexRayHardware FlexRayHardware { get { return mHardware; } }
        public FlexRayHardware Hardware { get { return mHardware; } }
        public bool IsCANoePex { get; set; }

        /// <summary>
        /// The FlexRay networks, the first on application channel 1.
        /// </summary>
        public IList<string> Networks { get { return mNetworks; } }

        public bool HexadecimalNumberDisplay
        {
            get { return mHexadecimal; }
            set { mHexadecimal = value; RaiseOptionsChanged(); }
        }

        public bool IsOnline
        {
            get { return mOnline; }
            set { mOnline = value; RaiseOptionsChanged(); }
        }

        public int GetChannels(BusType busType)
        {
            return busType == BusType.BUS_FLEXRAY ? mNetworks.Count : 0;
        }

        public string GetNetworkName(ApplicationChannel channel)
        {
            int index = (int)channel.ChannelNumber - 1;
            return (index >= 0 && index < mNetworks.Count) ? mNetworks[index] : "";
        }

        public ApplicationChannel GetApplicationChannel(string network)
        {
            int index = mNetworks.IndexOf(network);
            return new ApplicationChannel(index >= 0 ? (uint)index + 1 : 65535u, BusType.BUS_FLEXRAY);
        }

        public void SetModified()
        {
            Log("Configuration modified");
        }

        public void KeyDown(object sender, KeyEventArgs e)
        {
            Log("Key down: " + e.KeyData);
        }

        public void KeyUp(object sender, KeyEventArgs e)
        {
            Log("Key up: " + e.KeyData);
        }

        public void ShowHelp(uint helpId)
        {
            Log("Help topic " + helpId);
        }

        public object GetSymbolSelectionDialog()
        {
            return new SymbolSelectionDialog(mDatabase, this);
        }

        public void RaiseConfigurationOpened()
        {
            if (ConfigurationOpened != null)
            {
                ConfigurationOpened(this, EventArgs.Empty);
            }
        }

        public void Log(string text)
        {
            if (Logged != null)
            {
                Logged(text);
            }
        }

        private void RaiseOptionsChanged()
        {
            if (OptionsChanged != null)
            {
                OptionsChanged(this, EventArgs.Empty);
            }
        }
    }
}
