// Stand-in for the host's database library (outside code that cannot be had here): a small
// in-memory object model of FlexRay databases with the members the frame panel reads. Databases
// are built in code; there is no file format.
using System;
using System.Collections.Generic;

namespace Vector.COMdbLib
{
    public enum FlexRayChannel
    {
        kNone = 0,
        kAChannel = 1,
        kBChannel = 2,
        kABChannel = 3
    }

    public enum FlexRayKeySlotUsage
    {
        kNone,
        kSyncNodeFrameId,
        kStartupSyncNodeFrameId
    }

    /// <summary>
    /// Database formats in ascending order: frame-based FIBEX, XML signals, then from ftAuto
    /// upward the PDU-based formats (FIBEX 3.0 and later).
    /// </summary>
    public enum FormatVersionType
    {
        ftFibex2,
        ftXmlSignal,
        ftAuto,
        ftFibex3
    }

    public interface IStructDef
    {
        string Name { get; }
    }

    public interface IFrameOrPDU : IStructDef
    {
        uint ID { get; }
        int Bytecount { get; }
        IList<IMappedSignal> MappedSignals { get; }
    }

    public interface IFlexRayFrame : IFrameOrPDU
    {
        int SlotID { get; }
        int BaseCycle { get; }
        int CycleRepetition { get; }
        FlexRayChannel ChannelMask { get; }
        int PayLoadLength { get; }
        IList<IAbsolutelyScheduledTiming> AbsolutelyScheduledTimings { get; }
        IList<IFlexRayNode> TxFlexRayNodes { get; }
        IList<IMappedPDU> MappedPDUs { get; }
        IDBNetwork DBNetwork { get; }
    }

    public interface IFlexRayPDU : IFrameOrPDU
    {
        IList<IMappedPDU> MappedPDUs { get; }
    }

    public interface IMappedPDU
    {
        IFlexRayFrame Frame { get; }
        IFlexRayPDU PDU { get; }
        int Startbit { get; }
    }

    public interface IAbsolutelyScheduledTiming
    {
        int SlotID { get; }
        int BaseCycle { get; }
        int CycleRepetition { get; }
    }

    public interface IFlexRayNode : IStructDef
    {
        IFlexRayController FlexRayController { get; }
        FlexRayFrameList TxFlexRayFrames { get; }
    }

    public interface IFlexRayController
    {
        FlexRayKeySlotUsage KeySlotUsage { get; }
        PropertyResult GetKeySlotId(out int slotId);
    }

    public interface IFlexRayCluster
    {
        IDBDatabase Database { get; }
        FlexRayNodeList FlexRayNodes { get; }
        FlexRayFrameList FlexRayFrames { get; }
    }

    public interface IDBNetwork : IStructDef
    {
    }

    public interface IDBDatabase
    {
        IDBNetwork DBNetwork { get; }
        IFormatVersion FormatVersion { get; }
    }

    public interface IFormatVersion
    {
        FormatVersionType VersionType { get; }
    }

    public interface ISignal : IStructDef
    {
        ILinearEncodingAccess LinearEncodingAccess { get; }
        IXMLSignalSpecialValues XMLSignalSpecialValues { get; }
    }

    public interface ILinearEncodingAccess
    {
        IList<ILinearEncoding> LinearEncodings { get; }
    }

    public interface ILinearEncoding
    {
        double Factor { get; }
        double Offset { get; }
        string Unit { get; }
    }

    public interface IXMLSignalSpecialValues
    {
        bool GetDefaultValue(out long value);
    }

    public interface IMappedSignal
    {
        ISignal Signal { get; }
        IFrameOrPDU FrameOrPDU { get; }
        ISignalRuntimeValue SignalRuntimeValue { get; }
    }

    /// <summary>
    /// Reads and writes a mapped signal's value in the payload of its frame or PDU.
    /// </summary>
    public interface ISignalRuntimeValue
    {
        void SetRawValueInt64(byte[] payload, long rawValue);
        void GetRawValueInt64(byte[] payload, ref long rawValue);
        void SetPhysValue(byte[] payload, double physValue);
        void GetPhysValue(byte[] payload, ref double physValue);
    }

    public class PropertyResult
    {
        public PropertyResult(bool ok)
        {
            PropertyOK = ok;
        }

        public bool PropertyOK { get; private set; }
    }

    public class FlexRayNodeList : List<IFlexRayNode>
    {
        public IFlexRayNode GetFlexRayNodeByName(string name)
        {
            return Find(node => node.Name == name);
        }
    }

    public class FlexRayFrameList : List<IFlexRayFrame>
    {
        public IFlexRayFrame GetFlexRayFrameByName(string name)
        {
            return Find(frame => frame.Name == name);
        }

        /// <summary>
        /// The frame on the given channels that has a scheduled timing with this slot, base cycle
        /// and repetition, or null.
        /// </summary>
        public IFlexRayFrame GetFlexRayFrameByTiming(int slotId, int baseCycle, int cycleRepetition, FlexRayChannel channelMask)
        {
            foreach (IFlexRayFrame frame in this)
            {
                foreach (IAbsolutelyScheduledTiming timing in frame.AbsolutelyScheduledTimings)
                {
                    if (frame.ChannelMask == channelMask && timing.SlotID == slotId &&
                        timing.BaseCycle == baseCycle && timing.CycleRepetition == cycleRepetition)
                    {
                        return frame;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// One loaded database: its network and format, holding one FlexRay cluster.
    /// </summary>
    public class DBDatabase : IDBDatabase, IDBNetwork
    {
        public DBDatabase(string name, FormatVersionType format)
        {
            Name = name;
            FormatVersion = new FormatVersion(format);
            Cluster = new FlexRayCluster(this);
        }

        public string Name { get; private set; }
        public IFormatVersion FormatVersion { get; private set; }
        public IDBNetwork DBNetwork { get { return this; } }
        public FlexRayCluster Cluster { get; private set; }
    }

    public class FormatVersion : IFormatVersion
    {
        public FormatVersion(FormatVersionType type)
        {
            VersionType = type;
        }

        public FormatVersionType VersionType { get; private set; }
    }

    public class FlexRayCluster : IFlexRayCluster
    {
        public FlexRayCluster(DBDatabase database)
        {
            Database = database;
            FlexRayNodes = new FlexRayNodeList();
            FlexRayFrames = new FlexRayFrameList();
        }

        public IDBDatabase Database { get; private set; }
        public FlexRayNodeList FlexRayNodes { get; private set; }
        public FlexRayFrameList FlexRayFrames { get; private set; }

        public FlexRayFrame AddFrame(string name, int slotId, int baseCycle, int cycleRepetition, FlexRayChannel channelMask, int payloadLength)
        {
            FlexRayFrame frame = new FlexRayFrame(name, channelMask, payloadLength, Database.DBNetwork);
            frame.AddTiming(slotId, baseCycle, cycleRepetition);
            FlexRayFrames.Add(frame);
            return frame;
        }

        /// <summary>
        /// Adds a node that transmits the given frames; keySlotId 0 means the node has no key slot.
        /// </summary>
        public FlexRayNode AddNode(string name, int keySlotId, FlexRayKeySlotUsage usage, params FlexRayFrame[] txFrames)
        {
            FlexRayNode node = new FlexRayNode(name, new FlexRayController(keySlotId, usage));
            foreach (FlexRayFrame frame in txFrames)
            {
                node.TxFlexRayFrames.Add(frame);
                frame.TxFlexRayNodes.Add(node);
            }
            FlexRayNodes.Add(node);
            return node;
        }
    }

    public class FlexRayNode : IFlexRayNode
    {
        public FlexRayNode(string name, IFlexRayController controller)
        {
            Name = name;
            FlexRayController = controller;
            TxFlexRayFrames = new FlexRayFrameList();
        }

        public string Name { get; private set; }
        public IFlexRayController FlexRayController { get; private set; }
        public FlexRayFrameList TxFlexRayFrames { get; private set; }
    }

    public class FlexRayController : IFlexRayController
    {
        private int mKeySlotId;

        public FlexRayController(int keySlotId, FlexRayKeySlotUsage usage)
        {
            mKeySlotId = keySlotId;
            KeySlotUsage = usage;
        }

        public FlexRayKeySlotUsage KeySlotUsage { get; private set; }

        public PropertyResult GetKeySlotId(out int slotId)
        {
            slotId = mKeySlotId;
            return new PropertyResult(mKeySlotId > 0);
        }
    }

    public class AbsolutelyScheduledTiming : IAbsolutelyScheduledTiming
    {
        public AbsolutelyScheduledTiming(int slotId, int baseCycle, int cycleRepetition)
        {
            SlotID = slotId;
            BaseCycle = baseCycle;
            CycleRepetition = cycleRepetition;
        }

        public int SlotID { get; private set; }
        public int BaseCycle { get; private set; }
        public int CycleRepetition { get; private set; }
    }

    /// <summary>
    /// Common part of frames and PDUs: a name, a byte count and the signals mapped into it.
    /// </summary>
    public abstract class FrameOrPDU : IFrameOrPDU
    {
        protected FrameOrPDU(string name, int bytecount)
        {
            Name = name;
            Bytecount = bytecount;
            MappedSignals = new List<IMappedSignal>();
            MappedPDUs = new List<IMappedPDU>();
        }

        public string Name { get; private set; }
        public int Bytecount { get; private set; }
        public abstract uint ID { get; }
        public IList<IMappedSignal> MappedSignals { get; private set; }
        public IList<IMappedPDU> MappedPDUs { get; private set; }

        /// <summary>
        /// Maps a signal at the given start bit (little endian bit numbering) of this payload.
        /// </summary>
        public MappedSignal AddSignal(Signal signal, int startbit)
        {
            MappedSignal mapped = new MappedSignal(signal, this, startbit);
            MappedSignals.Add(mapped);
            return mapped;
        }
    }

    public class FlexRayFrame : FrameOrPDU, IFlexRayFrame
    {
        public FlexRayFrame(string name, FlexRayChannel channelMask, int payloadLength, IDBNetwork network)
            : base(name, payloadLength)
        {
            ChannelMask = channelMask;
            DBNetwork = network;
            AbsolutelyScheduledTimings = new List<IAbsolutelyScheduledTiming>();
            TxFlexRayNodes = new List<IFlexRayNode>();
        }

        public override uint ID { get { return (uint)SlotID; } }
        public int SlotID { get { return AbsolutelyScheduledTimings[0].SlotID; } }
        public int BaseCycle { get { return AbsolutelyScheduledTimings[0].BaseCycle; } }
        public int CycleRepetition { get { return AbsolutelyScheduledTimings[0].CycleRepetition; } }
        public FlexRayChannel ChannelMask { get; private set; }
        public int PayLoadLength { get { return Bytecount; } }
        public IList<IAbsolutelyScheduledTiming> AbsolutelyScheduledTimings { get; private set; }
        public IList<IFlexRayNode> TxFlexRayNodes { get; private set; }
        public IDBNetwork DBNetwork { get; private set; }

        public void AddTiming(int slotId, int baseCycle, int cycleRepetition)
        {
            AbsolutelyScheduledTimings.Add(new AbsolutelyScheduledTiming(slotId, baseCycle, cycleRepetition));
        }

        /// <summary>
        /// Places a PDU in this frame at the given start bit.
        /// </summary>
        public void AddPDU(FlexRayPDU pdu, int startbit)
        {
            MappedPDU mapped = new MappedPDU(this, pdu, startbit);
            MappedPDUs.Add(mapped);
            pdu.MappedPDUs.Add(mapped);
        }
    }

    public class FlexRayPDU : FrameOrPDU, IFlexRayPDU
    {
        private uint mId;

        public FlexRayPDU(string name, uint id, int bytecount)
            : base(name, bytecount)
        {
            mId = id;
        }

        public override uint ID { get { return mId; } }
    }

    public class MappedPDU : IMappedPDU
    {
        public MappedPDU(IFlexRayFrame frame, IFlexRayPDU pdu, int startbit)
        {
            Frame = frame;
            PDU = pdu;
            Startbit = startbit;
        }

        public IFlexRayFrame Frame { get; private set; }
        public IFlexRayPDU PDU { get; private set; }
        public int Startbit { get; private set; }
    }

    public class LinearEncoding : ILinearEncoding
    {
        public LinearEncoding(double factor, double offset, string unit)
        {
            Factor = factor;
            Offset = offset;
            Unit = unit;
        }

        public double Factor { get; private set; }
        public double Offset { get; private set; }
        public string Unit { get; private set; }
    }

    /// <summary>
    /// A signal of BitCount bits, signed or unsigned, with its linear encodings and default value.
    /// </summary>
    public class Signal : ISignal, ILinearEncodingAccess, IXMLSignalSpecialValues
    {
        private long mDefaultValue;

        public Signal(string name, int bitCount, bool signed, long defaultValue, params ILinearEncoding[] encodings)
        {
            Name = name;
            BitCount = bitCount;
            IsSigned = signed;
            mDefaultValue = defaultValue;
            LinearEncodings = new List<ILinearEncoding>(encodings);
        }

        public string Name { get; private set; }
        public int BitCount { get; private set; }
        public bool IsSigned { get; private set; }
        public IList<ILinearEncoding> LinearEncodings { get; private set; }
        public ILinearEncodingAccess LinearEncodingAccess { get { return this; } }
        public IXMLSignalSpecialValues XMLSignalSpecialValues { get { return this; } }

        public bool GetDefaultValue(out long value)
        {
            value = mDefaultValue;
            return true;
        }
    }

    /// <summary>
    /// A signal placed at a start bit of a frame or PDU. The value occupies BitCount bits from the
    /// start bit upward, bit n being bit n % 8 of byte n / 8 (little endian); signed values are
    /// two's complement. The physical value is raw * factor + offset of the first linear encoding.
    /// </summary>
    public class MappedSignal : IMappedSignal, ISignalRuntimeValue
    {
        private Signal mSignal;

        public MappedSignal(Signal signal, IFrameOrPDU frameOrPdu, int startbit)
        {
            mSignal = signal;
            FrameOrPDU = frameOrPdu;
            Startbit = startbit;
        }

        public ISignal Signal { get { return mSignal; } }
        public IFrameOrPDU FrameOrPDU { get; private set; }
        public int Startbit { get; private set; }
        public ISignalRuntimeValue SignalRuntimeValue { get { return this; } }

        public void SetRawValueInt64(byte[] payload, long rawValue)
        {
            for (int i = 0; i < mSignal.BitCount; i++)
            {
                int bit = Startbit + i;
                byte mask = (byte)(1 << (bit % 8));
                if (((rawValue >> i) & 1) != 0)
                {
                    payload[bit / 8] |= mask;
                }
                else
                {
                    payload[bit / 8] &= (byte)~mask;
                }
            }
        }

        public void GetRawValueInt64(byte[] payload, ref long rawValue)
        {
            long value = 0;
            for (int i = 0; i < mSignal.BitCount; i++)
            {
                int bit = Startbit + i;
                if ((payload[bit / 8] & (1 << (bit % 8))) != 0)
                {
                    value |= 1L << i;
                }
            }
            if (mSignal.IsSigned && mSignal.BitCount < 64 && (value & (1L << (mSignal.BitCount - 1))) != 0)
            {
                value -= 1L << mSignal.BitCount;
            }
            rawValue = value;
        }

        public void SetPhysValue(byte[] payload, double physValue)
        {
            ILinearEncoding encoding = Encoding();
            SetRawValueInt64(payload, (long)Math.Round((physValue - encoding.Offset) / encoding.Factor));
        }

        public void GetPhysValue(byte[] payload, ref double physValue)
        {
            long raw = 0;
            GetRawValueInt64(payload, ref raw);
            ILinearEncoding encoding = Encoding();
            physValue = raw * encoding.Factor + encoding.Offset;
        }

        private ILinearEncoding Encoding()
        {
            return mSignal.LinearEncodings.Count > 0 ? mSignal.LinearEncodings[0] : new LinearEncoding(1, 0, "");
        }
    }
}
