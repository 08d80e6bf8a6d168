/*
 * Holds the settings of one FlexRay frame: slot ID, cycle offset and repetition, cluster, channel
 * mask, payload bytes and a word of flag bits. Each flag bit is also kept as a boolean field, and
 * the setters keep the word and the booleans in step. The frame can be serialized by name. Its
 * deserializing constructor reads the fields added at later patch levels only when the stored
 * patch is high enough, and otherwise fills in defaults. The slot ID list is either the frame ID
 * alone or the in-cycle-repetition slots taken from a database frame, and it drives the conflict
 * checks and the display strings.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;

using Vector.CANalyzer.DataExchange;
using Vector.CANalyzer.Serialization;
using Vector.CANalyzer.FlexRay;

namespace Vector.CANalyzer.FlexRay.FramePanel 
{
    /// <summary>
    /// The third argument of Versionable matches the highest patch level that the deserializing
    /// constructor checks for (6).
    /// </summary>
    [Serializable()]
    [Versionable(1, 0, 6)]
    public class FrFrame : ISerializable
    {
        /// <summary>
        /// Slot ID of the frame. When InCycleRepetition is off, it is also the only entry in
        /// mSlotIds.
        /// </summary>
        private uint mFrameID;
        private uint mCycleOffset;
        private uint mCycleRepetition;
        private uint mCluster;
        /// <summary>
        /// Value 1 means channel A, 2 means B and 3 means AB. The ChannelMask and ChannelMaskString
        /// setters keep this field and mChannelMaskString matching.
        /// </summary>
        private uint mChannelMask;
        private uint mPayloadLength;
        private uint mPayloadLengthMax;

        private String mChannelMaskString;

        /// <summary>
        /// Either just mFrameID, or the slot IDs collected by InitInCycleRepetition when
        /// InCycleRepetition is on. Rebuilt as a new list rather than cleared.
        /// </summary>
        private List<uint> mSlotIds;

        /// <summary>
        /// Bit word built from VFrameFlags. The Sync, Startup, NF, InhibitLeadingColdstart,
        /// PayloadPreamble and EventTriggered setters each set or clear their own bit, and the
        /// Flags setter copies the bits back into the booleans.
        /// </summary>
        private uint mFlags;
        private Boolean mSync;
        private Boolean mStartup;
        private Boolean mNF;
        private bool mInhibitLeadingColdstart;
        private Boolean mPayloadPreamble;
        private Boolean mEventTriggered;
        private Boolean mInitialUpdate;

        /// <summary>
        /// Both constructors allocate 254 bytes. Only the first mPayloadLength bytes are written by
        /// SetPayload, serialized or read back.
        /// </summary>
        private byte[] mPayload;

        private Boolean mOnBus;

        private Boolean mIgnored;

        private Boolean mInCycleRepetition;
        private String mName;

        /// <summary>
        /// Reset to true by both constructors. Setting it to true through Valid also empties
        /// mErrorText.
        /// </summary>
        private Boolean mValid;
        private String mErrorText;

        /// <summary>
        /// Set only by the deserializing constructor, from the stored value.
        /// </summary>
        private SerializationVersion mSerializationVersion;
        /// <summary>
        /// Writes each setting under a fixed key. The payload goes out as one entry per byte,
        /// "Byte0" up to "Byte" + (PayloadLength - 1). The keys must match the ones the
        /// deserializing constructor reads. OnBus, Ignored, Valid, ErrorText, Name and the slot
        /// list are not written, so they come back at their defaults.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("FrameID", mFrameID);
            info.AddValue("CycleOffset", mCycleOffset);
            info.AddValue("CycleRepetition", mCycleRepetition);
            info.AddValue("Cluster", mCluster);
            info.AddValue("ChannelMask", mChannelMask);
            info.AddValue("PayloadLength", mPayloadLength);
            info.AddValue("PayloadLengthMax", mPayloadLengthMax);
            info.AddValue("ChannelMaskString", mChannelMaskString);
            info.AddValue("Flags", mFlags);
            info.AddValue("Sync", mSync);
            info.AddValue("InhibitLeadingColdstart", mInhibitLeadingColdstart);
            info.AddValue("Startup", mStartup);
            info.AddValue("NF", mNF);
            info.AddValue("PayloadPreamble", mPayloadPreamble);
            info.AddValue("EventTriggered", mEventTriggered);
            info.AddValue("InitialUpdate", mInitialUpdate);
            info.AddValue("InCycleRepetition", mInCycleRepetition);

            for (int i = 0; i < mPayloadLength; i++)
            {
                info.AddValue("Byte" + i.ToString(), mPayload[i]);
            }
        } 
        
        /// <summary>
        /// Reads fields in order of the patch level that introduced them. For each later patch
        /// level, the stored value is used only if the stored patch is high enough; otherwise a
        /// default or a value derived from older fields is set. The runtime-only state is reset
        /// first.
        /// </summary>
        protected FrFrame(SerializationInfo info, StreamingContext context)
        {

            // Initialize basic settings
            mOnBus = false;
            mIgnored = false;
            mValid = true;
            mErrorText = "";
            mName = "";

            // Deserialize the object
            mSerializationVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            // Block for the fields that every patch level reads.
            if (mSerializationVersion.Patch >= 0)
            {
                mFrameID = (uint)info.GetValue("FrameID", typeof(uint));
                mCycleOffset = (uint)info.GetValue("CycleOffset", typeof(uint));
                mCycleRepetition = (uint)info.GetValue("CycleRepetition", typeof(uint));
                mCluster = (uint)info.GetValue("Cluster", typeof(uint));
                // A stored cluster of 0 is raised to 1, the same default the public constructor
                // uses.
                if (mCluster < 1) mCluster = 1;

                mChannelMask = (uint)info.GetValue("ChannelMask", typeof(uint));
                mPayloadLength = (uint)info.GetValue("PayloadLength", typeof(uint));

                mChannelMaskString = (String)info.GetValue("ChannelMaskString", typeof(String));

                mFlags = (uint)info.GetValue("Flags", typeof(uint));
                mSync = (Boolean)info.GetValue("Sync", typeof(Boolean));
                mStartup = (Boolean)info.GetValue("Startup", typeof(Boolean));
                mPayloadPreamble = (Boolean)info.GetValue("PayloadPreamble", typeof(Boolean));
                mEventTriggered = (Boolean)info.GetValue("EventTriggered", typeof(Boolean));

                // The array is new, so any byte beyond the stored length stays zero.
                mPayload = new byte[254];
                for (int i = 0; i < mPayloadLength; i++)
                {
                    mPayload[i] = (byte)info.GetValue("Byte" + i.ToString(), typeof(byte));
                }

                // The length is rounded up to even only after the bytes are read. For example, a
                // stored length of 7 reads bytes 0 to 6, the length becomes 8, and byte 7 stays
                // zero.
                if ((mPayloadLength % 2) != 0)
                {
                    mPayloadLength += 1;
                }
            }

            if (mSerializationVersion.Patch >= 1)
            {
                mPayloadLengthMax = (uint)info.GetValue("PayloadLengthMax", typeof(uint));
                if ((mPayloadLengthMax % 2) != 0)
                {
                    mPayloadLengthMax += 1;
                }
            }
            else
            {
                // Data written before patch 1 has no maximum length, so it is set to 0.
                mPayloadLengthMax = 0;
            }

            if (mSerializationVersion.Patch >= 2)
            {
                mInitialUpdate = (Boolean)info.GetValue("InitialUpdate", typeof(Boolean));
            }
            else
            {
                // Before patch 2, InitialUpdate defaults to true.
                mInitialUpdate = true;
            }

            if (mSerializationVersion.Patch >= 3)
            {
                mNF = (Boolean)info.GetValue("NF", typeof(Boolean));
            }
            else
            {
                mNF = false;
            }

            if (mSerializationVersion.Patch >= 4)
            {
                mInhibitLeadingColdstart = (Boolean)info.GetValue("InhibitLeadingColdstart", typeof(Boolean));
            }
            else
            {
                // Before patch 4, InhibitLeadingColdstart is derived from the other flags: it is
                // false only when the frame is both startup and sync. Only the boolean is set
                // here, and mFlags stays as it was read.
                if (mStartup && mSync)
                {
                    mInhibitLeadingColdstart = false;
                }
                else
                {
                    mInhibitLeadingColdstart = true;
                }
            }

            if (mSerializationVersion.Patch >= 5)
            {
                mInCycleRepetition = (Boolean)info.GetValue("InCycleRepetition", typeof(Boolean));
            }
            else
            {
                mInCycleRepetition = false;
            }

            // For data older than patch 6, a sync frame is forced to InitialUpdate true,
            // overriding a false value read at patches 2 to 5.
            if (mSerializationVersion.Patch < 6)
            {
                if (mSync)
                {
                    mInitialUpdate = true;
                }
            }

            // After loading, the list holds only the frame ID even when InCycleRepetition was read
            // as true, until InitInCycleRepetition or UseInCycleRepetition rebuilds it.
            mSlotIds = new List<uint>();

            mSlotIds.Add(mFrameID);
        }


        /// <summary>
        /// Creates a frame with defaults: slot 0, offset 0, repetition 1, cluster 1, channel A and
        /// an empty payload. The argument only sets mEventTriggered.
        /// </summary>
        public FrFrame(bool dynamicFrame)
        {
            // Initialize variables
            mOnBus = false;
            mIgnored = false;
            mValid = true;
            mErrorText = "";
            mInCycleRepetition = false;
            mName = "";

            mFrameID = 0;
            mCycleOffset = 0;
            mCycleRepetition = 1;
            mCluster = 1;
            mPayloadLength = 0;
            mPayloadLengthMax = 0;
            mFlags = 0;
            mSync = false;
            mStartup = false;
            mNF = false;
            mPayloadPreamble = false;
            // Only the field is set here. The matching kEventTriggered bit in mFlags is set only
            // through the EventTriggered or Flags setters.
            mEventTriggered = dynamicFrame;
            mInitialUpdate = true;
            mChannelMask = 1;
            mChannelMaskString = "A";
            mInhibitLeadingColdstart = true;

            // Fixed size of 254 bytes, matching the deserializing constructor. PayloadLength is
            // not limited to this size by its setter.
            mPayload = new byte[254];

            mSlotIds = new List<uint>();

            mSlotIds.Add(mFrameID);
        }

        /// <summary>
        /// Copies the first PayloadLength bytes into the frame's own array. If the source is
        /// shorter than PayloadLength, nothing is copied and the call returns silently.
        /// </summary>
        public void SetPayload(byte[] payload)
        {
            if (payload.Length >= mPayloadLength)
            {
                for (int i = 0; i < mPayloadLength; i++)
                {
                    mPayload[i] = payload[i];
                }
            }
        } 
        
        /// <summary>
        /// Looks for a shared slot ID, then compares the cycle patterns. When the repetitions
        /// differ, the frame with the longer repetition has its offset reduced modulo the shorter
        /// one, and that result is compared with the shorter one's offset. For example, this frame
        /// has repetition 4 and offset 2, and the other has repetition 2 and offset 0: 2 % 2 = 0
        /// equals 0, so this returns true. Equal repetitions conflict only if the offsets are
        /// equal. The first shared slot that conflicts returns true.
        /// </summary>
        public bool HasCycleMuxConflict(FrFrame compFrame)
        {
            foreach (uint slotId in SlotIds)
            {
                foreach (uint ssId in compFrame.SlotIds)
                {
                    if (slotId == ssId)
                    {
                        if (compFrame.CycleRepetition < CycleRepetition)
                        {
                            if ((CycleOffset % compFrame.CycleRepetition) == compFrame.CycleOffset)
                            {
                                return true;
                            }
                        }
                        else if (compFrame.CycleRepetition > CycleRepetition)
                        {
                            if ((compFrame.CycleOffset % CycleRepetition) == CycleOffset)
                            {
                                return true;
                            }
                        }
                        else if ((compFrame.CycleRepetition == CycleRepetition) && (compFrame.CycleOffset == CycleOffset))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// True if the frames share a slot ID and have both the same repetition and the same
        /// offset.
        /// </summary>
        public bool IsCycleMuxEqual(FrFrame compFrame)
        {
            foreach (uint slotId in SlotIds)
            {
                foreach (uint ssId in compFrame.SlotIds)
                {
                    if (slotId == ssId)
                    {
                        if ((compFrame.CycleRepetition == CycleRepetition) && (compFrame.CycleOffset == CycleOffset))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The result is decided by the first shared slot ID found. Only the pair of channel A only
        /// (1) and channel B only (2) is free of conflict. Any other combination, including AB
        /// against A, counts as a conflict. With no shared slot, the result is false.
        /// </summary>
        public bool HasChannelMaskConflict(FrFrame compFrame)
        {
            foreach (uint slotId in SlotIds)
            {
                foreach (uint ssId in compFrame.SlotIds)
                {
                    if (slotId == ssId)
                    {
                        if ( ((compFrame.ChannelMask == 1) && (this.ChannelMask == 2)) || ((compFrame.ChannelMask == 2) && (this.ChannelMask == 1)))
                        {
                            // No conflict, use in-cycle-repetition
                            return false;
                        }
                        else
                        {
                            // Conflict detected as both frames are in channel A, B or AB
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Compares only the channel masks, not the slot IDs.
        /// </summary>
        public bool IsChannelMaskEqual(FrFrame compFrame)
        {
            if (compFrame.ChannelMask == this.ChannelMask)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// With a database frame and useInCycleRep set, FrameID is first set from the frame's ID,
        /// then InitInCycleRepetition overwrites it with the frame's SlotID and rebuilds the slot
        /// list. Without useInCycleRep, the list is reset to the current frame ID. In both cases
        /// the name comes from the database frame. A null frame clears the name.
        /// </summary>
        public void UseInCycleRepetition(COMdbLib.IFlexRayFrame dbMessage, bool useInCycleRep)
        {
            if (dbMessage != null)
            {
                if (useInCycleRep)
                {
                    FrameID = dbMessage.ID;
                    InitInCycleRepetition(dbMessage);
                }
                else
                {
                    InCycleRepetition = false;
                    mSlotIds = new List<uint>();
                    mSlotIds.Add(mFrameID);
                }

                Name = dbMessage.Name;
            }
            else
            {
                InCycleRepetition = false;
                mSlotIds = new List<uint>();
                mSlotIds.Add(mFrameID);
                Name = "";
            }
        }

        /// <summary>
        /// Returns the frame's own list, not a copy, so changes by a caller affect the conflict
        /// checks and display strings.
        /// </summary>
        public List<uint> SlotIds { get { return mSlotIds; } }

        public String Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }

        /// <summary>
        /// With in-cycle repetition, the name is followed by the slot IDs in parentheses. For
        /// example, name "Msg" with slots 5 and 7 gives "Msg(5,7)". TrimEnd removes the trailing
        /// comma.
        /// </summary>
        public String DisplayName
        {
            get 
            {
                if (InCycleRepetition)
                {
                    String localString = Name;
                    localString += "(";
                    foreach (uint slotId in mSlotIds)
                    {
                        localString += slotId.ToString();
                        localString += ",";
                    }
                    localString = localString.TrimEnd(new char[] { ',' });
                    localString += ")";

                    return localString;
                }
                else
                {
                    return Name;
                } 
            }
        }

        /// <summary>
        /// Gives the comma-separated slot IDs when in-cycle repetition is on, for example "5,7".
        /// Otherwise it gives the frame ID alone.
        /// </summary>
        public String DisplayId
        {
            get
            {
                if (InCycleRepetition)
                {
                    String localString = "";
                    foreach (uint slotId in mSlotIds)
                    {
                        localString += slotId.ToString();
                        localString += ",";
                    }
                    return localString.TrimEnd(new char[] { ',' });
                }
                else
                {
                    return mFrameID.ToString();
                }
            }
        }

        /// <summary>
        /// Always starts from a new empty list, then fills it. It does not change Name when a frame
        /// is given, only when the frame is null.
        /// </summary>
        public void InitInCycleRepetition(COMdbLib.IFlexRayFrame frame)
        {
            mSlotIds = new List<uint>();
            if (frame != null)
            {
                mFrameID = (uint)frame.SlotID;
                // In-cycle repetition is assumed only when the database frame has more than one
                // absolute timing.
                InCycleRepetition = frame.AbsolutelyScheduledTimings.Count > 1;

                if (InCycleRepetition)
                {
                    foreach (COMdbLib.IAbsolutelyScheduledTiming timing in frame.AbsolutelyScheduledTimings)
                    {
                        // Only timings that start at base cycle 0 and repeat every cycle
                        // contribute their slot IDs.
                        if ((timing.BaseCycle == 0) && (timing.CycleRepetition == 1))
                        {
                            mSlotIds.Add((uint)timing.SlotID);
                        }
                    }

                    // If no timing qualified, the frame falls back to a single slot and in-cycle
                    // repetition is switched off.
                    if (mSlotIds.Count == 0)
                    {
                        InCycleRepetition = false;
                        mSlotIds.Add(mFrameID);
                    }
                }
                else
                {
                    mSlotIds.Add(mFrameID);
                }
            }
            else
            {
                InCycleRepetition = false;
                mSlotIds.Add(mFrameID);
                Name = "";
            }
        }

        public Boolean InCycleRepetition
        {
            get
            {
                return mInCycleRepetition;
            }
            set
            {
                mInCycleRepetition = value;
            }
        }

        /// <summary>
        /// Returns the internal 254-byte array itself, so writes by a caller change the frame's
        /// payload directly.
        /// </summary>
        public byte[] GetPayload()
        {
            return mPayload;
        }

        public Boolean Ignored
        {
            get
            {
                return mIgnored;
            }
            set
            {
                mIgnored = value;
            }
        }


        /// <summary>
        /// Setting false keeps any existing ErrorText. Setting true clears it.
        /// </summary>
        public Boolean Valid
        {
            get
            {
                return mValid;
            }
            set
            {
                mValid = value;
                if (mValid) mErrorText = "";
            }
        }

        public String ErrorText
        {
            get
            {
                return mErrorText;
            }
            set
            {
                mErrorText = value;
            }
        }


        public Boolean OnBus
        {
            get
            {
                return mOnBus;
            }
            set
            {
                mOnBus = value;
            }
        }

        /// <summary>
        /// Odd values are rounded up to the next even number. For example, 7 becomes 8 and 8 stays
        /// 8.
        /// </summary>
        public uint PayloadLength
        {
            get
            {
                return mPayloadLength;
            }
            set
            {
                if ((value % 2) != 0)
                {
                    mPayloadLength = value + 1;
                }
                else
                {
                    mPayloadLength = value;
                }
            }
        }


        /// <summary>
        /// Uses the same even rounding as PayloadLength. For example, 253 becomes 254.
        /// </summary>
        public uint PayloadLengthMax
        {
            get
            {
                return mPayloadLengthMax;
            }
            set
            {
                if ((value % 2) != 0)
                {
                    mPayloadLengthMax = value + 1;
                }
                else
                {
                    mPayloadLengthMax = value;
                }
            }
        }


        public uint FrameID
        {
            get
            {
                return mFrameID;
            }
            set
            {
                mFrameID = value;
            }
        }

        public uint CycleOffset
        {
            get
            {
                return mCycleOffset;
            }
            set
            {
                mCycleOffset = value;
            }
        }

        public uint CycleRepetition
        {
            get
            {
                return mCycleRepetition;
            }
            set
            {
                mCycleRepetition = value;
            }
        }

        public uint Cluster
        {
            get
            {
                return mCluster;
            }
            set
            {
                mCluster = value;
            }
        }

        /// <summary>
        /// Only the low two bits are kept, and a result of 0 falls back to channel A. For example,
        /// 6 &amp; 3 = 2 gives "B", while 4 &amp; 3 = 0 gives mask 1 and "A". The string is updated
        /// to match.
        /// </summary>
        public uint ChannelMask
        {
            get
            {
                return mChannelMask;
            }
            set
            {
                mChannelMask = value;
                mChannelMask &= 3;

                if (mChannelMask == 1)
                {
                    mChannelMaskString = "A";
                }
                else if (mChannelMask == 2)
                {
                    mChannelMaskString = "B";
                }
                else if (mChannelMask == 3)
                {
                    mChannelMaskString = "AB";
                }
                else
                {
                    mChannelMask = 1;
                    mChannelMaskString = "A";
                }
            }
        }

        /// <summary>
        /// Accepts "A", "B" or "AB" and sets the mask to match. Any other string, including null,
        /// resets both to mask 1 and "A".
        /// </summary>
        public string ChannelMaskString
        {
            get
            {
                return mChannelMaskString;
            }
            set
            {
                mChannelMaskString = value;

                if (mChannelMaskString == "A")
                {
                    mChannelMask = 1;
                }
                else if (mChannelMaskString == "B")
                {
                    mChannelMask = 2;
                }
                else if (mChannelMaskString == "AB")
                {
                    mChannelMask = 3;
                }
                else
                {
                    mChannelMask = 1;
                    mChannelMaskString = "A";
                }
            }
        }

        /// <summary>
        /// Stores the whole word first, then updates the booleans from its bits. Sync and Startup
        /// go through their setters, which set or clear only the bit they just read, so the stored
        /// word is unchanged. The other four booleans are set directly.
        /// </summary>
        public uint Flags
        {
            get
            {
                return mFlags;
            }
            set
            {
                mFlags = value;

                if ((mFlags & (uint)VFrameFlags.kSync) == 0)
                {
                    Sync = false;
                }
                else
                {
                    Sync = true;
                }

                if ((mFlags & (uint)VFrameFlags.kStartup) == 0)
                {
                    Startup = false;
                }
                else
                {
                    Startup = true;
                }

                if ((mFlags & (uint)VFrameFlags.kInhibitLeadingColdstart) == 0)
                {
                    mInhibitLeadingColdstart = false;
                }
                else
                {
                    mInhibitLeadingColdstart = true;
                }

                if ((mFlags & (uint)VFrameFlags.kNullframe) == 0)
                {
                    mNF = false;
                }
                else
                {
                    mNF = true;
                }

                if ((mFlags & (uint)VFrameFlags.kEventTriggered) == 0)
                {
                    mEventTriggered = false;
                }
                else
                {
                    mEventTriggered = true;
                }

                if ((mFlags & (uint)VFrameFlags.kPayloadPreamble) == 0)
                {
                    mPayloadPreamble = false;
                }
                else
                {
                    mPayloadPreamble = true;
                }
            }
        }

        /// <summary>
        /// Sets or clears the kSync bit in mFlags to match the new value.
        /// </summary>
        public Boolean Sync
        {
            get
            {
                return mSync;
            }
            set
            {
                mSync = value;

                if (mSync)
                {
                    mFlags |= (uint)VFrameFlags.kSync;
                }
                else
                {
                    // Clears only the sync bit. The other setters below clear only their own bit.
                    mFlags &= ~(uint)VFrameFlags.kSync;
                }
            }
        }

        public Boolean NF
        {
            get
            {
                return mNF;
            }
            set
            {
                mNF = value;

                if (mNF)
                {
                    mFlags |= (uint)VFrameFlags.kNullframe;
                }
                else
                {
                    mFlags &= ~(uint)VFrameFlags.kNullframe;
                }
            }
        }

        public bool InhibitLeadingColdstart
        {
            get
            {
                return mInhibitLeadingColdstart;
            }
            set
            {
                mInhibitLeadingColdstart = value;

                if (mInhibitLeadingColdstart)
                {
                    mFlags |= (uint)VFrameFlags.kInhibitLeadingColdstart;
                }
                else
                {
                    mFlags &= ~(uint)VFrameFlags.kInhibitLeadingColdstart;
                }
            }
        }

        public Boolean Startup
        {
            get
            {
                return mStartup;
            }
            set
            {
                mStartup = value;

                if (mStartup)
                {
                    mFlags |= (uint)VFrameFlags.kStartup;
                }
                else
                {
                    mFlags &= ~(uint)VFrameFlags.kStartup;
                }
            }
        }

        public Boolean PayloadPreamble
        {
            get
            {
                return mPayloadPreamble;
            }
            set
            {
                mPayloadPreamble = value;

                if (mPayloadPreamble)
                {
                    mFlags |= (uint)VFrameFlags.kPayloadPreamble;
                }
                else
                {
                    mFlags &= ~(uint)VFrameFlags.kPayloadPreamble;
                }
            }
        }

        /// <summary>
        /// Changes only the kEventTriggered bit. The public constructor sets mEventTriggered
        /// without this bit, so the two match only after this setter or Flags has run.
        /// </summary>
        public Boolean EventTriggered
        {
            get
            {
                return mEventTriggered;
            }
            set
            {
                mEventTriggered = value;

                if (mEventTriggered)
                {
                    mFlags |= (uint)VFrameFlags.kEventTriggered;
                }
                else
                {
                    mFlags &= ~(uint)VFrameFlags.kEventTriggered;
                }
            }
        }

        /// <summary>
        /// Has no bit in mFlags, so Flags does not affect it.
        /// </summary>
        public Boolean InitialUpdate
        {
            get
            {
                return mInitialUpdate;
            }
            set
            {
                mInitialUpdate = value;
            }
        }

        /// <summary>
        /// Gives the patch level the frame was read with.
        /// </summary>
        public SerializationVersion SerializationVersion
        {
            get
            {
                return mSerializationVersion;
            }
        }
    }
}
