/*
 * Packs a FlexRay frame's slot ID, base cycle, channel mask and cycle repetition into one 32-bit
 * BitVector32, and keeps the database, message, node and network names and the application channel
 * beside it. The first constructor packs separate timing fields. The second takes an already
 * packed word, such as the UniqueId that DragData stores in a drag item's ID, so the timing
 * properties decode it. UniqueId exposes the packed word itself.
 */
using System;
using System.Collections.Specialized;
using Vector.CANalyzer.FlexRay;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    public class VSymbolID
    {
        private VSymbolType mType;
        private uint mAppChannel;
        private BitVector32 mId;
        private BitVector32.Section mSlotId1;
        private BitVector32.Section mSlotId2;
        private BitVector32.Section mBaseCycle;
        private BitVector32.Section mChannelMask;
        private BitVector32.Section mCycleRep;


        string mMessageName = "";
        string mNodeName = "";
        string mDatabaseName = "";
        string mNetwork = "";

        public VSymbolID(VSymbolType type, uint id, uint offset, uint repetition, Vector.COMdbLib.FlexRayChannel channelMask, string database, string message, string node, string network, uint appChannel)
        {
            mId = new BitVector32(0);
            // Sections run upward from bit 0: 15 bits for the low slot part, 1 bit for slot bit
            // 15, 6 bits for base cycle (0-63), 2 bits for channel mask and 8 bits for repetition
            // (0-255), filling all 32 bits. Both constructors must create them in this same order,
            // or packed IDs will not decode.
            mSlotId1 = BitVector32.CreateSection(32767);
            mSlotId2 = BitVector32.CreateSection(1, mSlotId1);
            mBaseCycle = BitVector32.CreateSection(63, mSlotId2);
            mChannelMask = BitVector32.CreateSection(3, mBaseCycle);
            mCycleRep = BitVector32.CreateSection(255, mChannelMask);

            // The cast keeps only 16 bits, so slot IDs above 65535 are not preserved.
            SlotId = (ushort)id;
            BaseCycle = offset;
            Repetition = repetition;
            ChannelMask = channelMask;

            mType = type;
            mDatabaseName = database;
            mMessageName = message;
            mNodeName = node;
            mNetwork = network;
            mAppChannel = appChannel;
        }

        public VSymbolID(VSymbolType type, uint id, string database, string message, string node, string network, uint appChannel)
        {
            // Here id is taken as an already packed word; the timing properties read their values
            // back from it.
            mId = new BitVector32((int)id);
            mSlotId1 = BitVector32.CreateSection(32767);
            mSlotId2 = BitVector32.CreateSection(1, mSlotId1);
            mBaseCycle = BitVector32.CreateSection(63, mSlotId2);
            mChannelMask = BitVector32.CreateSection(3, mBaseCycle);
            mCycleRep = BitVector32.CreateSection(255, mChannelMask);

            mType = type;
            mDatabaseName = database;
            mMessageName = message;
            mNodeName = node;
            mNetwork = network;
            mAppChannel = appChannel;
        }

        #region properties

        public VSymbolType Type
        {
            get { return mType; }
        }

        public string Network
        {
            get { return mNetwork; }
            set { mNetwork = value; }
        }

        public string DatabaseName
        {
            get { return mDatabaseName; }
        }

        public string MessageName
        {
            get { return mMessageName; }
        }

        public string NodeName
        {
            get { return mNodeName; }
        }

        public uint UniqueId
        {
            get { return (uint)mId.Data; }
            // Replaces every packed field at once; the names and application channel are left as
            // they are.
            set { mId = new BitVector32((int)value); }
        }

        public uint SlotId
        {
            // Example: slot 40000 is stored as 1 in mSlotId2 and 7232 in mSlotId1; (1 << 15) |
            // 7232 gives 40000 again.
            get { return (ushort)((mId[mSlotId2] << 15) | mId[mSlotId1]); }
            set
            {
                // BitVector32 masks each value to its section width, so the shift leaves only slot
                // bit 15 in the one-bit section, and mSlotId1 keeps only the low 15 bits.
                mId[mSlotId2] = (int)value >> 15;
                mId[mSlotId1] = (int)value;
                
            }
        }

        public uint BaseCycle
        {
            get { return (uint)mId[mBaseCycle]; }
            set { mId[mBaseCycle] = (int)value; }
        }

        public uint Repetition
        {
            // Repetition occupies bits 24-31, so 128 or more makes the packed word negative when
            // cast to int.
            get { return (uint)mId[mCycleRep]; }
            set { mId[mCycleRep] = (int)value; }
        }

        public uint Channel
        {
            get { return mAppChannel; }
            
        }

        public Vector.COMdbLib.FlexRayChannel ChannelMask
        {
            get 
            { 
                // Encoding: 1 is B, 2 is A, 3 is A and B, and 0 is none. The setter stores 0 for
                // any other FlexRayChannel value, which then reads back as kNone.
                int val = mId[mChannelMask];
                if (val == 0x01) 
                    return Vector.COMdbLib.FlexRayChannel.kBChannel; 
                else if (val == 0x02) 
                    return Vector.COMdbLib.FlexRayChannel.kAChannel; 
                else if (val == 0x03) 
                    return Vector.COMdbLib.FlexRayChannel.kABChannel; 
                
                return Vector.COMdbLib.FlexRayChannel.kNone;
            }
            set
            {
                if (value == Vector.COMdbLib.FlexRayChannel.kBChannel) mId[mChannelMask] = 0x01;
                else if (value == Vector.COMdbLib.FlexRayChannel.kAChannel) mId[mChannelMask] = 0x02;
                else if (value == Vector.COMdbLib.FlexRayChannel.kABChannel) mId[mChannelMask] = 0x03;
                else mId[mChannelMask] = 0x00;
            }
        }
        #endregion
    }
}
