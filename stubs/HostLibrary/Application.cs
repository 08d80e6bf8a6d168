// Stand-in for the host measurement application's plug-in interfaces (a host part): what the
// frame panel reads from the application, and the interfaces through which the host drives the
// panel. The host program implements the application side.
using System;
using System.Windows.Forms;

namespace Vector.CANalyzer
{
    public enum BusType
    {
        BUS_FLEXRAY = 7,
        FlexRay = BUS_FLEXRAY
    }

    public enum SymbolItemType
    {
        Message
    }

    public class ApplicationChannel
    {
        public ApplicationChannel(uint channelNumber, BusType busType)
        {
            ChannelNumber = channelNumber;
            BusType = busType;
        }

        public uint ChannelNumber { get; private set; }
        public BusType BusType { get; private set; }
    }

    /// <summary>
    /// A symbol picked in the symbol selection dialog or carried by drag and drop. For a FlexRay
    /// message, ID is the frame's packed timing.
    /// </summary>
    public class SymbolSelectionItem
    {
        public int ID { get; set; }
        public SymbolItemType ItemType { get; set; }
        public BusType BusType { get; set; }
        public string DatabaseName { get; set; }
        public string NetworkName { get; set; }
        public string MessageName { get; set; }
        public string NodeName { get; set; }
        public string EnvVarName { get; set; }
    }

    public interface IOptions
    {
        bool HexadecimalNumberDisplay { get; }
        bool IsOnline { get; }
        event EventHandler OptionsChanged;
    }

    public interface IConfiguration
    {
        int GetChannels(BusType busType);
        string GetNetworkName(ApplicationChannel channel);
        /// <summary>
        /// The channel of the named network; a network on no channel gives the broadcast channel
        /// 65535.
        /// </summary>
        ApplicationChannel GetApplicationChannel(string network);
        void SetModified();
        event EventHandler ConfigurationOpened;
    }

    public interface IApplication
    {
        IOptions Options { get; }
        IConfiguration Configuration { get; }
        Vector.CANalyzer.Database.IDatabase Database { get; }
        Vector.CANalyzer.FlexRay.IFlexRayHardware FlexRayHardware { get; }
        void KeyDown(object sender, KeyEventArgs e);
        void KeyUp(object sender, KeyEventArgs e);
        void ShowHelp(uint helpId);
        /// <summary>
        /// The application's symbol selection dialog, or null when there is none.
        /// </summary>
        object GetSymbolSelectionDialog();
    }

    /// <summary>
    /// A component that the host shows in a window.
    /// </summary>
    public interface IControlProvider
    {
        Control Control { get; }
    }

    public interface IComponent
    {
        /// <summary>
        /// F1 in the host's window of the component; true when the component showed help.
        /// </summary>
        bool HelpRequested();
    }

    /// <summary>
    /// Measurement start: InitMeasurement, then StartMeasurement. Stop: StopMeasurement, then
    /// EndMeasurement.
    /// </summary>
    public interface IMeasurementClient
    {
        void InitMeasurement();
        void StartMeasurement();
        void StopMeasurement();
        void EndMeasurement();
    }
}

namespace Vector.CANoe
{
    /// <summary>
    /// The application interface of the host's larger edition.
    /// </summary>
    public interface IApplication : Vector.CANalyzer.IApplication
    {
        bool IsCANoePex { get; }
    }
}
