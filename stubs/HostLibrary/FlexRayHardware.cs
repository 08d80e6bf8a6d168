// Stand-in for the host's FlexRay bus hardware layer (a device, not rebuilt): it holds each
// application channel's cluster parameters and records every register, send and stop call
// instead of putting frames on a bus. Also the interface through which the host drives a FlexRay
// panel.
using System;
using System.Collections.Generic;

namespace Vector.CANalyzer.FlexRay
{
    /// <summary>
    /// Cluster settings of one application channel; -1 or 0 mean "not configured".
    /// </summary>
    public class ClusterParameter
    {
        public int numberStaticSlots = -1;
        public int payloadLengthStatic = 0;
    }

    public interface IFlexRayHardware
    {
        /// <summary>
        /// The cluster parameters of the application channel, or null for an unknown channel.
        /// </summary>
        ClusterParameter GetClusterParameter(uint appChannel);
        void RegisterFrame(uint frameId, uint channelMask, uint appChannel, uint len, uint cycleStart, uint cycleRepetition, uint flags);
        void SendFrame(uint frameId, uint channelMask, uint appChannel, uint len, uint cycleStart, uint cycleRepetition, uint flags, byte[] dataBytes);
        void StopFrame(uint frameId, uint channelMask, uint appChannel, uint len, uint cycleStart, uint cycleRepetition, uint flags, byte[] dataBytes);
    }

    public interface IFlexRayFramePanel
    {
        bool VNHardware { get; set; }
        bool FCC2Hardware { get; set; }
        bool Activated { get; set; }
        void OnChipFlexRayCfgChanged();
        void OnFlexRayChannelNumberChanged();
    }

    /// <summary>
    /// One call made to the hardware layer, with all its arguments.
    /// </summary>
    public class FrameCall
    {
        public string Kind;
        public uint FrameId;
        public uint ChannelMask;
        public uint AppChannel;
        public uint Length;
        public uint CycleStart;
        public uint CycleRepetition;
        public uint Flags;
        public byte[] Data;

        public override string ToString()
        {
            string text = String.Format("{0} slot {1} channel {2} mask {3} length {4} cycle {5}/{6} flags 0x{7:X}",
                Kind, FrameId, AppChannel, ChannelMask, Length, CycleStart, CycleRepetition, Flags);
            if (Data != null)
            {
                text += " data " + BitConverter.ToString(Data, 0, (int)Math.Min(Length, (uint)Data.Length));
            }
            return text;
        }
    }

    public class FlexRayHardware : IFlexRayHardware
    {
        private Dictionary<uint, ClusterParameter> mClusters = new Dictionary<uint, ClusterParameter>();
        private List<FrameCall> mCalls = new List<FrameCall>();

        public event Action<FrameCall> CallMade;

        public IList<FrameCall> Calls { get { return mCalls; } }

        public void SetClusterParameter(uint appChannel, ClusterParameter parameter)
        {
            mClusters[appChannel] = parameter;
        }

        public ClusterParameter GetClusterParameter(uint appChannel)
        {
            ClusterParameter parameter;
            return mClusters.TryGetValue(appChannel, out parameter) ? parameter : null;
        }

        public void RegisterFrame(uint frameId, uint channelMask, uint appChannel, uint len, uint cycleStart, uint cycleRepetition, uint flags)
        {
            Record("Register", frameId, channelMask, appChannel, len, cycleStart, cycleRepetition, flags, null);
        }

        public void SendFrame(uint frameId, uint channelMask, uint appChannel, uint len, uint cycleStart, uint cycleRepetition, uint flags, byte[] dataBytes)
        {
            Record("Send", frameId, channelMask, appChannel, len, cycleStart, cycleRepetition, flags, dataBytes);
        }

        public void StopFrame(uint frameId, uint channelMask, uint appChannel, uint len, uint cycleStart, uint cycleRepetition, uint flags, byte[] dataBytes)
        {
            Record("Stop", frameId, channelMask, appChannel, len, cycleStart, cycleRepetition, flags, dataBytes);
        }

        private void Record(string kind, uint frameId, uint channelMask, uint appChannel, uint len, uint cycleStart, uint cycleRepetition, uint flags, byte[] data)
        {
            FrameCall call = new FrameCall();
            call.Kind = kind;
            call.FrameId = frameId;
            call.ChannelMask = channelMask;
            call.AppChannel = appChannel;
            call.Length = len;
            call.CycleStart = cycleStart;
            call.CycleRepetition = cycleRepetition;
            call.Flags = flags;
            // The panel passes its own payload buffer, so the bytes sent are copied.
            call.Data = data == null ? null : (byte[])data.Clone();
            mCalls.Add(call);
            if (CallMade != null)
            {
                CallMade(call);
            }
        }
    }
}
