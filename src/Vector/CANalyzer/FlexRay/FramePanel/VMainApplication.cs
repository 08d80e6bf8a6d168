/*
 * Hosts a frame editor with two parallel halves, one for static frames and one for dynamic frames.
 * Each half has a frame grid, a raw payload grid and a signal grid, and each grid is wrapped by a
 * view object built in the constructor around the grid that InitializeComponent created. The
 * control mostly forwards calls to these six views, both from the host and from its own buttons,
 * tabs and key events, and it keeps the per-channel cluster configuration read from the provider.
 * The frame grid drives the lower panel: refreshes that depend on the selection read the row index
 * of the first selected cell and pass it to the payload or signal view. InitializeComponent must
 * run before the views are built, because the views receive grid fields that it fills in.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using DataGridViewSplitIconButtonControl;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    public partial class VMainApplication : UserControl
    {
        // A DataGridView with DoubleBuffered property
        public class DoubleBufferedGrid : DataGridView
        {
            /// <summary>
            /// Double buffering paints the grid off-screen first, which reduces flicker when many
            /// cells repaint at once.
            /// </summary>
            public DoubleBufferedGrid()
            {
                this.DoubleBuffered = true;
            }
        }

        // A ToolStrip with DoubleBuffered property
        private class DoubleBufferedToolStrip : ToolStrip
        {
            public DoubleBufferedToolStrip()
            {
                this.DoubleBuffered = true;
            }
        }

        // A TabPage with DoubleBuffered property
        private class DoubleBufferedTabPage : TabPage
        {
            public DoubleBufferedTabPage()
            {
                this.DoubleBuffered = true;
            }
        }

        /// <summary>
        /// Signature for the two events that re-raise tabMain's key events with this control as the
        /// sender.
        /// </summary>
        public delegate void ControlKeyHandler(object sender, KeyEventArgs e);

        public event ControlKeyHandler ControlKeyDownHandler;
        public event ControlKeyHandler ControlKeyUpHandler;

        /// <summary>
        /// Public colour fields. mColorNew is a fixed light grey at RGB 220, 220, 220 and
        /// mColorError is fixed red. The others follow system colours, so they change with the
        /// user's theme.
        /// </summary>
        public Color mColorNew = Color.FromArgb(220, 220, 220);
        public Color mColorStandard = SystemColors.ControlLightLight;
        public Color mColorDisabled = SystemColors.Control;
        public Color mColorError = Color.Red;
        public Color mColorButton = SystemColors.Control;

        /// <summary>
        /// Holds one entry per configured channel, and index 0 holds channel 1. An entry is null
        /// when the provider returns no parameter for that channel, so readers must check each
        /// entry.
        /// </summary>
        private List<ClusterParameter> mClusterParameterList = new List<ClusterParameter>();

        /// <summary>
        /// The six views are created once in the constructor and never reassigned, so every public
        /// method dereferences them without a null check.
        /// </summary>
        VStaticFrameView mStaticFrameView = null;
        VStaticSignalView mStaticSignalView = null;
        VStaticPayloadView mStaticPayloadView = null;
        VDynamicFrameView mDynamicFrameView = null;
        VDynamicSignalView mDynamicSignalView = null;
        VDynamicPayloadView mDynamicPayloadView = null;

        IProvider mProvider;

        /// <summary>
        /// Holds the largest static payload length over the non-null cluster parameters, recomputed
        /// by InitFlexRayConfig. It stays 0 when no channel is configured or every lookup returns
        /// null.
        /// </summary>
        int mMaxCfgPayloadLengthStatic;
        int mConfiguredChannels;
        public int ConfiguredChannels { get { return mConfiguredChannels; } }
        public List<ClusterParameter> ClusterParameterList { get { return mClusterParameterList; } }

        public VMainApplication(IProvider provider)
        {
            // Must come first, since it creates the grids that are handed to the views below.
            InitializeComponent();

            mStaticFrameView = new VStaticFrameView(provider, mGridStatic, this);
            mStaticSignalView = new VStaticSignalView(provider, mGridStaticSignal, this);
            mStaticPayloadView = new VStaticPayloadView(provider, mGridStaticPayload, this);
            mDynamicFrameView = new VDynamicFrameView(provider, mGridDynamic, this);
            mDynamicSignalView = new VDynamicSignalView(provider, mGridDynamicSignal, this);
            mDynamicPayloadView = new VDynamicPayloadView(provider, mGridDynamicPayload, this);
            
            // InitStrings runs before mProvider is assigned; it only touches controls and Strings,
            // and the views were already given the provider directly.
            InitStrings();
            mProvider = provider;

            // Frames are loaded before row 0's payload and signals are shown, so the lower panels
            // are filled before the user selects anything.
            AddStaticFrames(mProvider.StaticFrames);
            UpdateStaticPayloadView(0);
            UpdateStaticSignalView(0);

            AddDynamicFrames(mProvider.DynamicFrames);
            UpdateDynamicPayloadView(0);
            UpdateDynamicSignalView(0);

            InitHexDisplay(mProvider.IsHexadecimalNumberDisplay());
            // This also runs again in OnLoad, so the cluster data is read twice during startup.
            InitFlexRayConfig();
        }

// -------------------------------------------------------- public Methods -------------------------------------------------------

        public void InitFlexRayConfig()
        {
            // The maximum and the list are reset first, so a rebuild reflects only the current
            // configuration and does not append to old entries.
            mMaxCfgPayloadLengthStatic = 0;
            mConfiguredChannels = mProvider.GetConfiguredChannels();
            mClusterParameterList.Clear();
            // Channels are numbered from 1 to mConfiguredChannels inclusive; with 2 channels, i
            // takes 1 and 2 and the list gets two entries. With 0 the loop does not run, and the
            // same holds for a negative count because uint and int compare as long.
            for (uint i = 1; i<mConfiguredChannels+1 ;i++)
            {
                ClusterParameter clusterParam = mProvider.GetClusterParameter(i);

                if (clusterParam != null)
                {
                    if (clusterParam.payloadLengthStatic > mMaxCfgPayloadLengthStatic)
                    {
                        mMaxCfgPayloadLengthStatic = clusterParam.payloadLengthStatic;
                    }
                }
                // Null results are added as well, which keeps each list index equal to the channel
                // number minus one.
                mClusterParameterList.Add(clusterParam); 
            }
        }

        /// <summary>
        /// Only the two frame views are refreshed here; the payload and signal views change only
        /// through the Update methods that take a row index.
        /// </summary>
        public void RefreshViews()
        {
            mStaticFrameView.Refresh();
            mDynamicFrameView.Refresh();
        }

        public void OnDatabaseChanged()
        {
            // The database buttons of both halves are disabled when the provider reports
            // IsFibexPlus and are enabled otherwise.
            if (mProvider.IsFibexPlus()){
                this.btnDatabaseStatic.Enabled = false;
                this.btnDatabaseDynamic.Enabled = false;
            }
            else{
                this.btnDatabaseStatic.Enabled = true;
                this.btnDatabaseDynamic.Enabled = true;
            }
                
            UpdateMessageNamesInGrids();
        }

        public void OnChipFlexRayCfgChanged()
        {
            if (mProvider.IsFibexPlus()){
                this.btnDatabaseStatic.Enabled = false;
                this.btnDatabaseDynamic.Enabled = false;
            }
            else{
                this.btnDatabaseStatic.Enabled = true;
                this.btnDatabaseDynamic.Enabled = true;
            }
                

            // The configuration is re-read before UpdateClusterColumns and the view calls, so they
            // see the new channel count and cluster list.
            InitFlexRayConfig();
            UpdateClusterColumns();
            mStaticFrameView.OnChipFlexRayCfgChanged();
            mStaticFrameView.Refresh();
            mDynamicFrameView.OnChipFlexRayCfgChanged();
            mDynamicFrameView.Refresh();
        }

        public void OnFlexRayChannelNumberChanged()
        {
            // Follows the same order as OnChipFlexRayCfgChanged, but it leaves the database
            // buttons alone and skips the views' own configuration hook.
            InitFlexRayConfig();
            UpdateClusterColumns();
            mStaticFrameView.Refresh();
            mDynamicFrameView.Refresh();
        }

        public void SetWindowText(string sCaption)
        {
            Text = sCaption;
        }

        public void UpdateMessageNamesInGrids()
        {
            mStaticFrameView.UpdateMessageNames();
            mDynamicFrameView.UpdateMessageNames();

            // After renaming, the signal view of the selected row is rebuilt. With no selected
            // cell, nothing is re-shown.
            if (mGridStatic.SelectedCells.Count > 0)
            {
                UpdateStaticSignalView(mGridStatic.SelectedCells[0].RowIndex);
            }
            if (mGridDynamic.SelectedCells.Count > 0)
            {
                UpdateDynamicSignalView(mGridDynamic.SelectedCells[0].RowIndex);
            }
        }

        public void UpdateColor()
        {
            mStaticFrameView.UpdateColorNewRow();
            mDynamicFrameView.UpdateColorNewRow();
        }

        public void EnableGridButtons(bool bEnable)
        {
            mStaticFrameView.EnableGridButtons(bEnable);
            // The dynamic view exposes this operation under its own method name.
            mDynamicFrameView.EnableGridButtonsDynamic(bEnable);
        }

        public void InitGUI(bool bMeasurementStart)
        {
            // bMeasurementStart true means a measurement is running. Frame states are set first,
            // then buttons, then sorting, which is turned off while running, and finally the grid
            // setup.
            InitFrameStates(bMeasurementStart);
            mStaticFrameView.InitButtons(bMeasurementStart);
            mDynamicFrameView.InitButtons(bMeasurementStart);
            mStaticFrameView.EnableSorting(!bMeasurementStart);
            mDynamicFrameView.EnableSorting(!bMeasurementStart);
            
            mStaticFrameView.InitGrid(bMeasurementStart);
            mDynamicFrameView.InitGrid(bMeasurementStart);

            // Bugfix 953504: else case sets all buttons to true when Add new row Button is set to false
            if (!mProvider.IsBlockEnabled() && (true == bMeasurementStart))
            {
                // Truth table: running with the block disabled disables the buttons, running with
                // the block enabled enables them, and not running passes false, which disables
                // them too.
                EnableGridButtons(false);
            }
            else
            {
                EnableGridButtons(bMeasurementStart);
            }
            
            // The frame views are refreshed only on the not-running path.
            if (!bMeasurementStart)
            {
                mStaticFrameView.Refresh();
                mDynamicFrameView.Refresh();
            }
        }

        public void EndEdit()
        {
            // Commits pending cell edits in all six grids, static views first.
            mStaticFrameView.EndEdit();
            mStaticPayloadView.EndEdit();
            mStaticSignalView.EndEdit();
            mDynamicFrameView.EndEdit();
            mDynamicPayloadView.EndEdit();
            mDynamicSignalView.EndEdit();
        }

        public void AddStaticFrames(ArrayList list)
        {
            mStaticFrameView.AddFrames(list);
        }

        public void AddDynamicFrames(ArrayList list)
        {
            mDynamicFrameView.AddFrames(list);
        }

// -------------------------------------------------------- private Methods -------------------------------------------------------

        private void InitFrameStates(bool bMeasurementStart)
        {
            // Bugfix 953504: bIgnore Parameter for Frames 
            if (bMeasurementStart)
            {
                // While a measurement runs, both frame states follow IsBlockEnabled; otherwise
                // both are reset with false.
                InitIgnoreFrames(mProvider.IsBlockEnabled());
                InitFramesOnBus(mProvider.IsBlockEnabled());
            }
            else
            {
                InitIgnoreFrames(false);
                InitFramesOnBus(false);
            }
        }

        private void InitIgnoreFrames(bool bIgnore)
        {
            // Only the static view has an ignore state; the dynamic view is not touched.
            mStaticFrameView.InitIgnoreFrames(bIgnore);
        }

        private void InitFramesOnBus(bool bEnable)
        {
            mStaticFrameView.InitFramesOnBus(bEnable);
            mDynamicFrameView.InitFramesOnBus(bEnable);
        }

        public bool UpdateStaticPayload(int iMaxPayload, int iPayloadByteNr, byte iValue)
        {
            // The arguments go to the frame view unchanged, and its result is returned as is.
            return mStaticFrameView.UpdatePayload(iMaxPayload, iPayloadByteNr, iValue);
        }

        public bool UpdateDynamicPayload(int iMaxPayload, int iPayloadByteNr, byte iValue)
        {
            return mDynamicFrameView.UpdatePayload(iMaxPayload, iPayloadByteNr, iValue);
        }

        public void UpdateStaticPayloadView(int iRowIndex)
        {
            // The row index is resolved to a frame by the frame view, and the payload view then
            // displays that frame.
            mStaticPayloadView.Update(mStaticFrameView.GetFrame(iRowIndex));
        }

        public void UpdateDynamicPayloadView(int iRowIndex)
        {
            mDynamicPayloadView.Update(mDynamicFrameView.GetFrame(iRowIndex));
        }

        public void UpdateStaticSignalView(int iRowIndex)
        {
            mStaticSignalView.Update(mStaticFrameView.GetFrame(iRowIndex));
        }

        public void UpdateDynamicSignalView(int iRowIndex)
        {
            mDynamicSignalView.Update(mDynamicFrameView.GetFrame(iRowIndex));
        }

        public FrFrame GetStaticFrame()
        {
            // The parameterless GetFrame overload decides which frame is returned; this method
            // adds no selection logic.
            return mStaticFrameView.GetFrame();
        }

        public FrFrame GetDynamicFrame()
        {
            return mDynamicFrameView.GetFrame();
        }

        public void InitHexDisplay(bool bHex)
        {
            // Only the status-bar label changes here. The grids are converted by
            // OnGlobalOptionsChanged.
            if (true == bHex)
            {
                lblFormat.Text = Strings.STR_HEX;
            }
            else
            {
                lblFormat.Text = Strings.STR_DEC;
            }
        }

        public void ActivateLCS()
        {
            mStaticFrameView.ActivateLCS();
        }

        public void UpdateClusterColumns()
        {
            mStaticFrameView.UpdateClusterColumn();
            mDynamicFrameView.UpdateClusterColumn();
        }

        public void OnGlobalOptionsChanged(bool bHex)
        {
            InitHexDisplay(bHex);
            // The payload grids are converted in place, and then the signal views of the selected
            // rows are rebuilt, because their values are also shown in the new format.
            mStaticPayloadView.ConvertValues(bHex);
            mDynamicPayloadView.ConvertValues(bHex);

            if (mGridStatic.SelectedCells.Count > 0)
            {
                UpdateStaticSignalView(mGridStatic.SelectedCells[0].RowIndex);
            }
            if (mGridDynamic.SelectedCells.Count > 0)
            {
                UpdateDynamicSignalView(mGridDynamic.SelectedCells[0].RowIndex);
            }
        }

        private void InitStrings()
        {
            // The designer's combo items are overwritten by index, so their order must stay
            // time-triggered first and event-triggered second in both frame grids.
            this.colTransmissionFlag.Items[0] = Strings.STR_TIMETRIGGERED;
            this.colTransmissionFlag.Items[1] = Strings.STR_EVENTTRIGGERED;
            this.lblStaticFrames.Text = Strings.STR_STATICFRAMES;
            this.lblStaticPayload.Text = Strings.STR_PAYLOADVIEW;
            this.btnDatabaseStatic.Text = Strings.STR_DATABASE;
            // An empty NullValue makes action cells without a value show blank text.
            this.colAction.DefaultCellStyle.NullValue = "";
            this.tabStatic.Text = Strings.STR_STATICFRAMES;
            // The byte-number label starts as the localized text followed by a dash.
            this.lblStaticByteNr.Text = Strings.STR_BYTENR + " -";
            this.btnAddRowStatic.Text = Strings.STR_ADDROW;
            this.btnDeleteRowStatic.Text = Strings.STR_DELETEROW;
            this.btnHelpStatic.Text = Strings.STR_HELP;
            this.btnHelpDynamic.Text = Strings.STR_HELP;

            this.colTransmissionFlagDyn.Items[0] = Strings.STR_TIMETRIGGERED;
            this.colTransmissionFlagDyn.Items[1] = Strings.STR_EVENTTRIGGERED;
            this.lblDynamicFrames.Text = Strings.STR_DYNAMICFRAMES;
            this.lblDynamicPayload.Text = Strings.STR_PAYLOADVIEW;
            this.btnDatabaseDynamic.Text = Strings.STR_DATABASE;
            this.colActionDyn.DefaultCellStyle.NullValue = "";
            this.tabDynamic.Text = Strings.STR_DYNAMICFRAMES;
            this.lblDynamicByteNr.Text = Strings.STR_BYTENR + " -";
            this.btnAddRowDynamic.Text = Strings.STR_ADDROW;
            this.btnDeleteRowDynamic.Text = Strings.STR_DELETEROW;

            this.tabStaticRaw.Text = Strings.STR_RAW_VIEW;
            this.tabStaticSignal.Text = Strings.STR_SIG_VIEW;
            this.tabDynamicRaw.Text = Strings.STR_RAW_VIEW;
            this.tabDynamicSignal.Text = Strings.STR_SIG_VIEW;

            // The signal name column keeps its header from the resources.
            this.mGridStaticSignal.Columns[(int)VSignalColumns.colRawValue].HeaderText = Strings.STR_RAW_VALUE;
            // Columns are located by casting VSignalColumns values, so the enum order must match
            // the designer's column order: name, raw, physical value, unit.
            this.mGridStaticSignal.Columns[(int)VSignalColumns.colPhysValue].HeaderText = Strings.STR_PHYS_VALUE;
            this.mGridStaticSignal.Columns[(int)VSignalColumns.colUnit].HeaderText = Strings.STR_UNIT;

            this.mGridDynamicSignal.Columns[(int)VSignalColumns.colRawValue].HeaderText = Strings.STR_RAW_VALUE;
            this.mGridDynamicSignal.Columns[(int)VSignalColumns.colPhysValue].HeaderText = Strings.STR_PHYS_VALUE;
            this.mGridDynamicSignal.Columns[(int)VSignalColumns.colUnit].HeaderText = Strings.STR_UNIT;

            // Column 0 is the range column in both payload grids; the byte columns follow it.
            this.mGridStaticPayload.Columns[0].HeaderText = Strings.STR_RANGE;
            this.mGridDynamicPayload.Columns[0].HeaderText = Strings.STR_RANGE;

        }
// -------------------------------------------------------- Event Handling -------------------------------------------------------

        private void OnLoad(object sender, System.EventArgs e)
        {
            // The cluster data is read again on load. The frame grids are refreshed only when the
            // provider reports that no measurement has started.
            InitFlexRayConfig();
            if (!mProvider.IsMeasurementStarted())
            {
                mStaticFrameView.Refresh();
                mDynamicFrameView.Refresh();
            }
        }
        private void OnAddRowStatic(object sender, System.EventArgs e)
        {
            mStaticFrameView.AddRow();
        }

        private void OnAddRowDynamic(object sender, System.EventArgs e)
        {
            mDynamicFrameView.AddRow();
        }

        private void OnDeleteRowDynamic(object sender, System.EventArgs e)
        {
            mDynamicFrameView.DeleteRow();
        }

        private void OnDeleteRowStatic(object sender, System.EventArgs e)
        {
            mStaticFrameView.DeleteRow();
        }

        private void OnControlKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The null check skips raising the event when nobody has subscribed; subscribers get
            // this control as the sender, not tabMain.
            if (ControlKeyDownHandler != null)
            {
                ControlKeyDownHandler(this, e);
            }
        }
        private void OnControlKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (ControlKeyUpHandler != null)
            {
                ControlKeyUpHandler(this, e);
            }
        }

        private void OnHelp(object sender, EventArgs e)
        {
            // Both help buttons share this handler and open the same help topic number as
            // OnHelpRequested.
            mProvider.ShowHelp(13746); // IDH_POPUP_FR_FRAMEEDITOR
        }

        private void OnTabStaticPayloadChanged(object sender, EventArgs e)
        {
            // Without a selected frame row, nothing happens, and the payload panel keeps its
            // earlier content.
            if (mGridStatic.SelectedCells.Count > 0)
            {
                if (tabStaticData.SelectedTab == tabStaticRaw)
                {
                    // On the raw tab the byte-number label is shown and the payload is rebuilt; on
                    // the signal tab the label is hidden and the signals are rebuilt.
                    lblStaticByteNr.Visible = true;
                    if (mGridStatic.SelectedCells.Count > 0)
                    {
                        UpdateStaticPayloadView(mGridStatic.SelectedCells[0].RowIndex);
                    }
                    return;
                }
                if (tabStaticData.SelectedTab == tabStaticSignal)
                {
                    lblStaticByteNr.Visible = false;
                    UpdateStaticSignalView(mGridStatic.SelectedCells[0].RowIndex);
                }
            }
        }

        private void OnTabDynamicPayloadChanged(object sender, EventArgs e)
        {
            // Mirrors the static handler for the dynamic half, with the same selection requirement
            // and label handling.
            if (mGridDynamic.SelectedCells.Count > 0)
            {
                if (tabDynamicData.SelectedTab == tabDynamicRaw)
                {
                    lblDynamicByteNr.Visible = true;
                    if (mGridDynamic.SelectedCells.Count > 0)
                    {
                        UpdateDynamicPayloadView(mGridDynamic.SelectedCells[0].RowIndex);
                    }
                    return;
                }
                if (tabDynamicData.SelectedTab == tabDynamicSignal)
                {
                    lblDynamicByteNr.Visible = false;
                    UpdateDynamicSignalView(mGridDynamic.SelectedCells[0].RowIndex);
                }
            }
        }

        private void OnHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Handles the control's help request with the same topic number as the help buttons.
            mProvider.ShowHelp(13746); // IDH_POPUP_FR_FRAMEEDITOR
        }
    }
}
