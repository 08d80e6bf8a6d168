/*
 * Declares the host services that the FlexRay frame panel relies on. These cover the static and
 * dynamic frame lists, database lookups through DatabaseProvider, and sending, stopping and
 * registering frames on hardware. It also covers measurement and display state, help, and
 * questions about the configuration and hardware. VDataExchangeServer and VDatabaseProvider turn
 * network names into application channels through GetApplicationChannel.
 */
using System.Collections.Generic;
using Vector.CANalyzer;
using Vector.COMdbLib;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    public interface IProvider
    {
        FrameList StaticFrames { get; }
        FrameList DynamicFrames { get; }
        void GetMessagesFromSymsel(List<SymbolSelectionItem> list);
        Vector.COMdbLib.IFlexRayFrame GetMessage(uint appChannel, uint frameID, uint cycleOffset, uint cycleRepetition, uint channelMask);
        ClusterParameter GetClusterParameter(uint appChannel);
        void SendFrame(uint frameId, uint channelMask, uint controller, uint len, uint cycleStart, uint cycleRepetition, uint flags, byte[] dataBytes);
        void StopFrame(uint frameId, uint channelMask, uint controller, uint len, uint cycleStart, uint cycleRepetition, uint flags, byte[] dataBytes);
        void RegisterFrame(uint frameId, uint channelMask, uint controller, uint len, uint cycleStart, uint cycleRepetition, uint flags);
        bool IsBlockEnabled();
        bool IsMeasurementStarted();
        bool IsMeasurementStarting();
        bool IsHexadecimalNumberDisplay();
        void ShowHelp(uint HelpId);
        void SetModified();
        int GetConfiguredChannels();
        bool IsPex();
        bool IsFibexPlus();
        bool IsFibexPlus(int appChannel);
        bool IsMinFibex30(int appChannel);

        bool IsVNHardware();
        bool IsFCC2Hardware();

        VDatabaseProvider DatabaseProvider { get; }
        /// <summary>
        /// DragData passes a frame's Cluster value in as appChannel, then feeds the returned name
        /// to GetApplicationChannel to get the channel number for the packed symbol ID.
        /// </summary>
        string GetCANoeNetworkName(int appChannel);
        ApplicationChannel GetApplicationChannel(string network);
    }
}
