/*
 * Holds two lists of FlexRay frames, static and dynamic, and at measurement init registers them
 * and may send each one's initial payload. Its Windows Forms control is built lazily the first
 * time Control is read. InitializeComponents subscribes to the host's options, configuration and
 * database events, and Dispose removes those same handlers. InitMeasurement, StartMeasurement and
 * StopMeasurement set state flags that SetModified reads, so edits made while a measurement is
 * being set up do not mark the configuration as modified. Serialization writes the application and
 * both frame lists as a count plus numbered entries, and the protected constructor reads them back
 * under the same keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Vector.COMdbLib;
using Vector.CANalyzer;
using Vector.CANalyzer.Serialization;
using Vector.CANalyzer.Database;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    [Serializable]
    [Versionable(1, 0, 1)]
    public partial class FramePanel : IProvider, Vector.CANalyzer.IControlProvider, Vector.CANalyzer.IComponent, IDisposable, IFlexRayFramePanel, Vector.CANalyzer.IMeasurementClient, ISerializable
    {
        /// <summary>
        /// Host application, set by both constructors; its Options, Configuration and Database
        /// supply the settings and events used throughout, mostly without a null check.
        /// </summary>
        private Vector.CANalyzer.IApplication mApp;
        /// <summary>
        /// Stays null until Control is first read, so every forward to the GUI checks it first.
        /// </summary>
        private VMainApplication mMainApp;
        /// <summary>
        /// Hardware-type flags: VN selects a different registration path in InitMeasurement and
        /// enables the dynamic-frame length upgrade in OnConfigurationOpened, while FCC2 enables
        /// the coldstart upgrade there.
        /// </summary>
        private bool mVNHardwareUsed;
        private bool mFCC2HardwareUsed;
        /// <summary>
        /// Measurement state flags that only SetModified reads, to suppress configuration-modified
        /// marks during setup.
        /// </summary>
        private bool mMeasurementInitializing;
        private bool mMeasurementStarted;
        private bool mMeasurementStarting;
        /// <summary>
        /// Last seen hex-display option, so OnGlobalOptionsChanged forwards only real changes.
        /// </summary>
        private bool mHex;
        /// <summary>
        /// Collects symbol selection items during a single GetMessagesFromSymsel call, from both
        /// Apply clicks and OK.
        /// </summary>
        private ArrayList mMessageBuffer = new System.Collections.ArrayList();
        /// <summary>
        /// Defaults to true; when false, InitMeasurement does nothing and IsBlockEnabled returns
        /// false.
        /// </summary>
        private bool mActivated = true;
        private VDatabaseProvider mDatabaseProvider;

        [NonSerialized]
        private Vector.CANalyzer.Serialization.SerializationVersion mSerializationVersion;

        /// <summary>
        /// Each list gets a validator bound to this panel; Validate is run on it before its frames
        /// are registered.
        /// </summary>
        private FrameList mStaticFrames;
        private FrameList mDynamicFrames;

        public FrameList StaticFrames
        {
            get
            {
                return mStaticFrames;
            }
        }

        public FrameList DynamicFrames
        {
            get
            {
                return mDynamicFrames;
            }
        }

        public bool Activated
        {
            get
            {
                return mActivated;
            }
            set
            {
                mActivated = value;
            }
        }

        /// <summary>
        /// True only when the host also implements the CANoe IApplication interface and reports
        /// IsCANoePex; any other host gives false.
        /// </summary>
        public bool IsPex()
        {
            Vector.CANoe.IApplication app = mApp as Vector.CANoe.IApplication;
            if (app != null)
            {
                if (app.IsCANoePex)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The setter notifies the GUI through OnChipFlexRayCfgChanged, so changing the hardware
        /// type refreshes the chip configuration view.
        /// </summary>
        public bool VNHardware
        {
            get
            {
                return mVNHardwareUsed;
            }
            set
            {
                mVNHardwareUsed = value;
                OnChipFlexRayCfgChanged();
            }
        }

        public bool FCC2Hardware
        {
            get
            {
                return mFCC2HardwareUsed;
            }
            set
            {
                mFCC2HardwareUsed = value;
                OnChipFlexRayCfgChanged();
            }
        }

        /// <summary>
        /// Also used as the handler for the database's DatabaseChanged event; it does nothing until
        /// the GUI exists.
        /// </summary>
        void OnDatabaseChanged()
        {
            if (mMainApp != null)
            {
                mMainApp.OnDatabaseChanged();
            }
        }

        public void OnChipFlexRayCfgChanged()
        {
            if (mMainApp != null)
            {
                mMainApp.OnChipFlexRayCfgChanged();
            }
        }

        public void OnFlexRayChannelNumberChanged()
        {
            if (mMainApp != null)
            {
                mMainApp.OnFlexRayChannelNumberChanged();
            }
        }

        /// <summary>
        /// The first read builds the GUI and pushes the current state into it; later reads return
        /// the same control.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get
            {
                InitializeGUI();
                return mMainApp;
            }
        }

        /// <summary>
        /// Removes the three handlers added by InitializeComponents; new delegate instances still
        /// match because delegates compare equal by target and method.
        /// </summary>
        public void Dispose()
        {
            if (mApp != null)
            {
                mApp.Options.OptionsChanged -= new System.EventHandler(this.OnGlobalOptionsChanged);
                mApp.Configuration.ConfigurationOpened -= new System.EventHandler(this.OnConfigurationOpened);
                mApp.Database.DatabaseChanged -= new DatabaseChangedEventHandler(this.OnDatabaseChanged);
            }

            if (mDatabaseProvider != null)
            {
                mDatabaseProvider.Dispose();
            }
        }

        public void EndMeasurement()
        {

        }

        /// <summary>
        /// Registers every valid frame with the driver and, depending on hardware and the frame's
        /// InitialUpdate flag, sends its initial payload.
        /// </summary>
        public void InitMeasurement()
        {
            // Prevent execution for inactive channels
            if (!mActivated || !mApp.Options.IsOnline)
                return;

            // Set first so that SetModified ignores changes caused by the edit commit, view
            // refresh and validation below.
            mMeasurementInitializing = true;
            if (mMainApp != null)
            {
                // Commits pending grid edits so the lists validated next hold the values the user
                // typed.
                mMainApp.EndEdit();
                mMainApp.RefreshViews();
            }

            // 1. Static Frames
            StaticFrames.Validate();
            // Validate runs first, and the frames it leaves with Valid false are skipped.
            ArrayList list = StaticFrames.GetRegisterFrameList();
            for (int i = 0; i < list.Count; i++)
            {
                FrFrame frame = (FrFrame)list[i];
                if (frame.Valid == false)
                {
                    continue;
                }

                // On VN hardware a frame without InitialUpdate is neither registered nor sent;
                // otherwise every valid frame is registered and only those with InitialUpdate are
                // sent.
                if (IsVNHardware())
                {
                    if (frame.InitialUpdate)
                    {
                        RegisterFrame(frame.FrameID,
                                      frame.ChannelMask,
                                      frame.Cluster,
                                      frame.PayloadLength,
                                      frame.CycleOffset,
                                      frame.CycleRepetition,
                                      frame.Flags);

                        // On VN hardware a static frame with NF set is registered but gets no
                        // initial payload; dynamic frames below have no such check.
                        if (frame.NF == false)
                        {
                            SendFrame(frame.FrameID,
                                      frame.ChannelMask,
                                      frame.Cluster,
                                      frame.PayloadLength,
                                      frame.CycleOffset,
                                      frame.CycleRepetition,
                                      frame.Flags,
                                      frame.GetPayload());
                        }
                    }
                }
                else
                {
                    RegisterFrame(frame.FrameID,
                                  frame.ChannelMask,
                                  frame.Cluster,
                                  frame.PayloadLength,
                                  frame.CycleOffset,
                                  frame.CycleRepetition,
                                  frame.Flags);
                    if (frame.InitialUpdate)
                    {
                        SendFrame(frame.FrameID,
                                  frame.ChannelMask,
                                  frame.Cluster,
                                  frame.PayloadLength,
                                  frame.CycleOffset,
                                  frame.CycleRepetition,
                                  frame.Flags,
                                  frame.GetPayload());
                    }
                }
            }

            // 2. Dynamic Frames
            DynamicFrames.Validate();
            // Same steps for dynamic frames, except that registration uses PayloadLengthMax.
            ArrayList dynamicList = DynamicFrames.GetRegisterFrameList();
            for (int i = 0; i < dynamicList.Count; i++)
            {
                FrFrame frame = (FrFrame)dynamicList[i];
                if (frame.Valid == false)
                {
                    continue;
                }

                if (IsVNHardware())
                {
                    if (frame.InitialUpdate)
                    {
                        // Registered with PayloadLengthMax but sent with the current
                        // PayloadLength, for example registered with 32 and sent with 16 when the
                        // frame holds 16 bytes.
                        RegisterFrame(frame.FrameID,
                                      frame.ChannelMask,
                                      frame.Cluster,
                                      frame.PayloadLengthMax,
                                      frame.CycleOffset,
                                      frame.CycleRepetition,
                                      frame.Flags);
                        SendFrame(frame.FrameID,
                                  frame.ChannelMask,
                                  frame.Cluster,
                                  frame.PayloadLength,
                                  frame.CycleOffset,
                                  frame.CycleRepetition,
                                  frame.Flags,
                                  frame.GetPayload());
                    }
                }
                else
                {
                    RegisterFrame(frame.FrameID,
                                  frame.ChannelMask,
                                  frame.Cluster,
                                  frame.PayloadLengthMax,
                                  frame.CycleOffset,
                                  frame.CycleRepetition,
                                  frame.Flags);
                    if (frame.InitialUpdate)
                    {
                        SendFrame(frame.FrameID,
                                  frame.ChannelMask,
                                  frame.Cluster,
                                  frame.PayloadLength,
                                  frame.CycleOffset,
                                  frame.CycleRepetition,
                                  frame.Flags,
                                  frame.GetPayload());
                    }
                }
            }
            // Cleared only after both lists are processed, so SetModified stays suppressed for the
            // whole registration.
            mMeasurementInitializing = false;
        }

        /// <summary>
        /// Starting is set before InitGUI(true) and Started after it, so SetModified ignores
        /// changes made while the GUI switches into measurement mode.
        /// </summary>
        public void StartMeasurement()
        {
            mMeasurementStarting = true;
            if (mMainApp != null)
            {
                mMainApp.InitGUI(true);
            }
            mMeasurementStarted = true;
        }

        /// <summary>
        /// Both flags are cleared before InitGUI(false), so edits made from then on mark the
        /// configuration modified again.
        /// </summary>
        public void StopMeasurement()
        {
            mMeasurementStarted = false;
            mMeasurementStarting = false;
            if (mMainApp != null)
            {
                mMainApp.InitGUI(false);
            }
        }

        /// <summary>
        /// Opens a fixed help topic and reports the request as handled.
        /// </summary>
        public bool HelpRequested()
        {
            ShowHelp(13746);
            return true;
        }

        /// <summary>
        /// Writes the application, then for each list a length and entries named StaticFrame0,
        /// StaticFrame1 and so on; the deserializing constructor must use the same key names.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            ArrayList list = null;

            info.AddValue("Application", mApp);

            list = StaticFrames;
            info.AddValue("StaticFrameListLength", list.Count);
            // An empty list writes only its length of 0.
            if (list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    info.AddValue("StaticFrame" + i.ToString(), list[i]);
                }
            }

            list = DynamicFrames;
            info.AddValue("DynamicFrameListLength", list.Count);
            if (list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    info.AddValue("DynamicFrame" + i.ToString(), list[i]);
                }
            }
        }

        public VDatabaseProvider DatabaseProvider
        {
            get
            {
                return mDatabaseProvider;
            }
        }

        /// <summary>
        /// The frame lists are created here, the event handlers are subscribed, and the GUI is
        /// deferred until Control is read.
        /// </summary>
        public FramePanel(Vector.CANalyzer.IApplication app)
        {
            mApp = app;
            mDatabaseProvider = new VDatabaseProvider(mApp.Database, this);
            mHex = mApp.Options.HexadecimalNumberDisplay;
            mStaticFrames = new FrameList(new StaticFrameValidator(this));
            mDynamicFrames = new FrameList(new DynamicFrameValidator(this));
            InitializeComponents();
        }
        
        /// <summary>
        /// Returns at once if the GUI exists; otherwise it builds the GUI, hooks its key events and
        /// pushes measurement state, colour, database, chip config and channel number into it.
        /// </summary>
        private void InitializeGUI()
        {
            if (mMainApp != null)
            {
                return;
            }
            mMainApp = new VMainApplication(this);
            mMainApp.ControlKeyUpHandler += new VMainApplication.ControlKeyHandler(this.OnControlKeyUpEventHandler);
            mMainApp.ControlKeyDownHandler += new VMainApplication.ControlKeyHandler(this.OnControlKeyDownEventHandler);

            // Passes the current state, so a control created during a running measurement opens in
            // measurement mode.
            mMainApp.InitGUI(mMeasurementStarted);
            mMainApp.UpdateColor();
            OnDatabaseChanged();
            OnChipFlexRayCfgChanged();
            OnFlexRayChannelNumberChanged();
        }
        
        /// <summary>
        /// Rebuilds the panel from GetObjectData output and also reads a SerializationVersion
        /// entry, which OnConfigurationOpened uses later.
        /// </summary>
        protected FramePanel(SerializationInfo info, StreamingContext context)
        {
            mSerializationVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            mApp = (Vector.CANalyzer.IApplication)info.GetValue("Application", typeof(Vector.CANalyzer.IApplication));
            mDatabaseProvider = new VDatabaseProvider(mApp.Database, this);
            mHex = mApp.Options.HexadecimalNumberDisplay;
            InitializeComponents();

            // Get static frame list
            mStaticFrames = new FrameList(new StaticFrameValidator(this));
            // A length of 2 reads StaticFrame0 and StaticFrame1; a length of 0 leaves the new list
            // empty.
            int staticLength = (int)info.GetValue("StaticFrameListLength", typeof(int));
            if (staticLength > 0)
            {
                ArrayList list = new ArrayList();
                for (int i = 0; i < staticLength; i++)
                {
                    list.Add((FrFrame)info.GetValue("StaticFrame" + i.ToString(), typeof(FrFrame)));
                }
                mStaticFrames.Clear();
                mStaticFrames.AddRange(list);
            }

            // Get dynamic frame list
            mDynamicFrames = new FrameList(new DynamicFrameValidator(this));
            // Same reading loop for dynamic frames, under the DynamicFrame keys.
            int dynamicLength = (int)info.GetValue("DynamicFrameListLength", typeof(int));
            if (dynamicLength > 0)
            {
                ArrayList list = new ArrayList();
                for (int i = 0; i < dynamicLength; i++)
                {
                    list.Add((FrFrame)info.GetValue("DynamicFrame" + i.ToString(), typeof(FrFrame)));
                }
                mDynamicFrames.Clear();
                mDynamicFrames.AddRange(list);
            }
        }

        /// <summary>
        /// Subscribes to the three host events; Dispose must unsubscribe the same handlers.
        /// </summary>
        protected void InitializeComponents()
        {
            mApp.Options.OptionsChanged += new System.EventHandler(this.OnGlobalOptionsChanged);
            mApp.Configuration.ConfigurationOpened += new System.EventHandler(this.OnConfigurationOpened);
            mApp.Database.DatabaseChanged += new Vector.CANalyzer.Database.DatabaseChangedEventHandler(this.OnDatabaseChanged);
        }

        /// <summary>
        /// Forwards key events from the GUI to the host with the panel as sender, so host shortcuts
        /// work while the panel has focus.
        /// </summary>
        protected void OnControlKeyUpEventHandler(object sender, KeyEventArgs e)
        {
            if (mApp != null)
            {
                mApp.KeyUp(this, e);
            }
        }

        protected void OnControlKeyDownEventHandler(object sender, KeyEventArgs e)
        {
            if (mApp != null)
            {
                mApp.KeyDown(this, e);
            }
        }

        /// <summary>
        /// Adjusts loaded frame data after a configuration opens, then reloads the hex setting and
        /// FlexRay config into the GUI.
        /// </summary>
        private void OnConfigurationOpened(object sender, System.EventArgs e)
        {
            // For data saved below version 1.0.1 on FCC2 hardware, static frames that are both
            // startup and sync get InhibitLeadingColdstart cleared, and the GUI activates LCS.
            if (mSerializationVersion.IsGreaterOrEqualTo(1, 0, 1) == false)
            {
                if (IsFCC2Hardware())
                {
                    foreach (FrFrame frame in mStaticFrames)
                    {
                        if (frame.Startup && frame.Sync)
                        {
                            frame.InhibitLeadingColdstart = false;
                        }
                    }

                    if (mMainApp != null)
                    {
                        mMainApp.ActivateLCS();
                    }
                }
            }

            // On VN hardware, a dynamic frame with Patch of 1 or more, PayloadLengthMax 16 and
            // PayloadLength 32 ends with PayloadLengthMax 32, so registration in InitMeasurement
            // covers the stored payload.
            if (IsVNHardware())
            {
                foreach (FrFrame frame in mDynamicFrames)
                {
                    SerializationVersion frameVersion = frame.SerializationVersion;

                    // Bei altem File-Format (Version 1.0.1 oder alter)
                    // ist die Frame-Länge beim letzten Dynamic Frame immer noch
                    // der alte Wert.
                    if (frameVersion.Patch >= 1 && frame.PayloadLengthMax < frame.PayloadLength)
                    {
                        frame.PayloadLengthMax = frame.PayloadLength;
                    }
                }
            }

            // Re-read here because the opened configuration may carry a different hex setting.
            mHex = mApp.Options.HexadecimalNumberDisplay;
            if (mMainApp != null)
            {
                mMainApp.InitHexDisplay(mApp.Options.HexadecimalNumberDisplay);

                mMainApp.InitFlexRayConfig();
            }
        }

        /// <summary>
        /// Updates the cached value and notifies the GUI only when the hex option actually differs
        /// from the last value seen.
        /// </summary>
        private void OnGlobalOptionsChanged(object sender, System.EventArgs e)
        {
            if (mHex != mApp.Options.HexadecimalNumberDisplay)
            {
                mHex = mApp.Options.HexadecimalNumberDisplay;
                
                if (mMainApp != null)
                {
                    mMainApp.OnGlobalOptionsChanged(mApp.Options.HexadecimalNumberDisplay);
                }
            }
        }

        /// <summary>
        /// Looks up a frame in the database only when it is not Fibex Plus; debug builds assert on
        /// a Fibex Plus call, and release builds return null.
        /// </summary>
        public IFlexRayFrame GetMessage(Vector.CANalyzer.SymbolSelectionItem messageInfo)
        {
            Debug.Assert(false == IsFibexPlus());
            if (false == IsFibexPlus())
            {
                return mDatabaseProvider.GetMessage(messageInfo);
            }
            return null;
        }

        /// <summary>
        /// Per-channel variant: the Fibex Plus check uses the channel cast to int, and the lookup
        /// receives the original unsigned values.
        /// </summary>
        public IFlexRayFrame GetMessage(uint appChannel, uint frameID, uint cycleOffset, uint cycleRepetition, uint channelMask)
        {
            Debug.Assert(false == IsFibexPlus((int)appChannel));
            if (false == IsFibexPlus((int)appChannel))
            {
                return mDatabaseProvider.GetMessage(appChannel, frameID, cycleOffset, cycleRepetition, channelMask);
            }
            return null;
        }

        /// <summary>
        /// Called on each Apply click while the modal dialog is open, so applied items are buffered
        /// before the dialog closes.
        /// </summary>
        private void SymbolSelectionDialog_DialogApplied(object sender, Vector.SymbolSelection.Controls.DialogAppliedEventArgs e)
        {
            Vector.SymbolSelection.Controls.SymbolSelectionDialog dialog = sender as Vector.SymbolSelection.Controls.SymbolSelectionDialog;
            if (dialog == null)
                return;

            OnSelectionApplied(dialog.SelectedItems);
        }

        /// <summary>
        /// Each item is cast to SymbolSelectionItem; an element of another type throws
        /// InvalidCastException.
        /// </summary>
        private void OnSelectionApplied(System.Collections.IEnumerable list)
        {
            foreach (Vector.CANalyzer.SymbolSelectionItem item in list)
                mMessageBuffer.Add(item);
        }

        /// <summary>
        /// Shows the host's symbol selection dialog for messages with multi-select and appends to
        /// the caller's list the items gathered from Apply clicks and OK; after a cancel, already
        /// applied items are still returned.
        /// </summary>
        public void GetMessagesFromSymsel(List<Vector.CANalyzer.SymbolSelectionItem> list)
        {
            mMessageBuffer.Clear();
            Vector.SymbolSelection.Controls.SymbolSelectionDialog selectionDialog = mApp.GetSymbolSelectionDialog() as Vector.SymbolSelection.Controls.SymbolSelectionDialog;
            // If the host offers no dialog of this type, the method returns early and the caller's
            // list is unchanged.
            if (null == selectionDialog)
                return;
            selectionDialog.SelectableSymbolTypes = Vector.SymbolSelection.Controls.SymbolTypes.Message;
            selectionDialog.Options.MultiSelect = true;
            selectionDialog.Options.Hexadecimal = IsHexadecimalNumberDisplay();
            selectionDialog.DialogApplied += new Vector.SymbolSelection.Controls.DialogAppliedEventHandler(SymbolSelectionDialog_DialogApplied);
            if (DialogResult.OK == selectionDialog.ShowDialog())
                OnSelectionApplied(selectionDialog.SelectedItems);
            // Unhooks the handler so a later use of the same dialog does not feed this panel's
            // buffer.
            selectionDialog.DialogApplied -= new Vector.SymbolSelection.Controls.DialogAppliedEventHandler(SymbolSelectionDialog_DialogApplied);
            foreach (Vector.CANalyzer.SymbolSelectionItem item in mMessageBuffer)
                list.Add(item);
        }

        /// <summary>
        /// Uses the same condition that InitMeasurement checks before it does any work.
        /// </summary>
        public bool IsBlockEnabled()
        {
            return mActivated && mApp.Options.IsOnline;
        }

        public bool IsFibexPlus(int appChannel)
        {
            return mDatabaseProvider.IsFibexPlus(appChannel);
        }

        public bool IsMinFibex30(int appChannel)
        {
            return mDatabaseProvider.IsMinFibex30(appChannel);
        }

        public bool IsFibexPlus()
        {
            return mDatabaseProvider.IsFibexPlus();
        }

        public bool IsVNHardware()
        {
            return VNHardware;
        }

        public bool IsFCC2Hardware()
        {
            return FCC2Hardware;
        }

        public bool IsMeasurementStarted()
        {
            return mMeasurementStarted;
        }

        public bool IsMeasurementStarting()
        {
            return mMeasurementStarting;
        }

        public bool IsMeasurementInitializing()
        {
            return mMeasurementInitializing;
        }

        public bool IsHexadecimalNumberDisplay()
        {
            return mApp.Options.HexadecimalNumberDisplay;
        }

        public void ShowHelp(uint HelpId)
        {
            mApp.ShowHelp(HelpId);
        }

        public void SetModified()
        {
            // Skips the mark during InitMeasurement and during the short span inside
            // StartMeasurement when Starting is set and Started is not yet set.
            if (IsMeasurementInitializing() || ((IsMeasurementStarting() == true) && (IsMeasurementStarted() == false)))
                return;
            mApp.Configuration.SetModified();
        }

        /// <summary>
        /// Number of FlexRay channels in the host configuration.
        /// </summary>
        public int GetConfiguredChannels()
        {
            // BusType.BUS_FLEXRAY == 7
            return mApp.Configuration.GetChannels(BusType.BUS_FLEXRAY);
        }

        /// <summary>
        /// Wraps the number as a FlexRay application channel and asks the configuration for that
        /// channel's network name.
        /// </summary>
        public string GetCANoeNetworkName(int appChannel)
        {
            ApplicationChannel channel = new ApplicationChannel((uint)appChannel, BusType.BUS_FLEXRAY);
            
            return mApp.Configuration.GetNetworkName(channel);
        }

        /// <summary>
        /// Reverse lookup from a network name to its application channel, answered by the
        /// configuration.
        /// </summary>
        public ApplicationChannel GetApplicationChannel(string network)
        {
            return mApp.Configuration.GetApplicationChannel(network);
        }
    }
}
