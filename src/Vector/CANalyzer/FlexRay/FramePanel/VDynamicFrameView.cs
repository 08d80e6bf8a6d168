/*
 * Shows and edits the FlexRay dynamic frames in a WinForms DataGridView and keeps them in step
 * with mProvider.DynamicFrames. Each row's Tag holds the FrFrame it displays. A cell edit flows
 * through CellValueChanged into UpdateFrameFromGUI, which parses the cells back into that frame
 * through the Get* helpers. Refresh then validates the whole collection and repaints every row.
 * The hardware kind decides which payload-length column is shown and read, and whether the action
 * column shows a split send/stop button. Frames arrive from AddRow, the symbol selection,
 * AddFrames or drag and drop, and measurement state controls editability, button enablement and
 * the on-bus flag.
 */
namespace Vector.CANalyzer.FlexRay.FramePanel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Vector.COMdbLib;
    using DataGridViewSplitIconButtonControl;
    using Vector.CANalyzer;
    using Vector.CANalyzer.DataExchange;

    /// <summary>
    /// Wraps a grid passed in by the caller and takes no ownership of it; all behaviour is wired
    /// through the grid events subscribed in Init, so the object lives as long as those
    /// subscriptions do.
    /// </summary>
    internal class VDynamicFrameView
    {
        #region Member Variables
            /// <summary>
            /// Columns are addressed by casting VDynamicColumns values to int, so the enum order
            /// must match the grid's column order; every row's Tag is expected to be an FrFrame or
            /// null.
            /// </summary>
            private DataGridView      mGrid;
            /// <summary>
            /// Source of hardware kind, measurement state, database lookups, send/stop calls and
            /// the DynamicFrames collection that mirrors the grid rows.
            /// </summary>
            private IProvider  mProvider;
            private VMainApplication  mMain;
            /// <summary>
            /// Formatted text of the cell captured when editing begins; OnCellEndEdit compares
            /// against it so an edit that leaves the text unchanged neither marks the configuration
            /// modified nor triggers a refresh.
            /// </summary>
            private string            mOldCellValue;

            /// <summary>
            /// Receives dropped symbols: IsFrameDropData fills its DropedSymbols during the
            /// drag-over check and OnDragDrop reads the same list, so a drop depends on that
            /// earlier check having run.
            /// </summary>
            private VDataExchangeClient mDataExchangeClient;

            /// <summary>
            /// Row index where a possible drag started; -1 means no drag candidate, which
            /// OnMouseMove checks before starting a drag.
            /// </summary>
            private int               mDragRowIndex;
            /// <summary>
            /// Mouse position at the press, compared in OnMouseMove so a simple click without
            /// movement does not start a drag.
            /// </summary>
            private Point             mMouseDownLocation;

            /// <summary>
            /// Latch that makes only the first DragOver of each pass parse the drag data; it is
            /// cleared on mouse down, drag start, drag leave and drop.
            /// </summary>
            private bool              mIsDragOver;
            /// <summary>
            /// Starts outgoing drags of a row's frame and is handed to the client, so both share
            /// one exchange channel.
            /// </summary>
            private VDataExchangeServer  mDataExchangeServer;
        #endregion
        
        #region Constructor
        
        /// <summary>
        /// The server is created before the client because the client takes it as an argument; Init
        /// runs last because it subscribes to grid events and touches columns that the fields above
        /// must already reference.
        /// </summary>
        public VDynamicFrameView(IProvider provider, DataGridView control,VMainApplication main)
        {
            mIsDragOver = false;
            // init member variables
            mGrid     = control;
            mProvider = provider;
            mMain     = main;
            mDataExchangeServer = new VDataExchangeServer();
            mDataExchangeClient = new VDataExchangeClient(mProvider, mDataExchangeServer);
            // No drag candidate until a left press lands on a data cell.
            mDragRowIndex = -1;

            Init();
        }
        #endregion

        #region helper methods
        /// <summary>
        /// Reads a cell as an int with two different fallbacks: a null cell gives 0, while text
        /// that does not parse gives -1. Callers treat a negative result as invalid and substitute
        /// the frame's stored value; for example "abc" gives -1 and "12" gives 12. Negative text
        /// such as "-3" parses and also comes back negative.
        /// </summary>
        private int GetIntValue(int iColIndex, int iRowIndex)
        {
            int iVal = 0;
            if (mGrid[iColIndex, iRowIndex].Value != null)
            {
                if (!int.TryParse(mGrid[iColIndex, iRowIndex].Value.ToString(), out iVal))
                {
                    return -1;
                }
            }

            return iVal;
        }

        /// <summary>
        /// Returns false for a null cell or for text bool.TryParse does not accept; "True" and
        /// "false" parse regardless of case.
        /// </summary>
        private bool GetBoolValue(int iColIndex, int iRowIndex)
        {
            bool val = false;
            if (mGrid[iColIndex, iRowIndex].Value != null)
            {
                bool.TryParse(mGrid[iColIndex, iRowIndex].Value.ToString(), out val);
            }

            return val;
        }

        /// <summary>
        /// Null cells come back as an empty string, so callers can compare the result without a
        /// null check.
        /// </summary>
        private string GetStringValue(int iColIndex, int iRowIndex)
        {
            string val = "";
            if (mGrid[iColIndex, iRowIndex].Value != null)
            {
                val = mGrid[iColIndex, iRowIndex].Value.ToString();
            }

            return val;
        }

        /// <summary>
        /// Unlike the other readers it bounds-checks the indices and returns 0 for out-of-range
        /// cells, null cells or text outside the byte range, such as "300".
        /// </summary>
        private byte GetByteValue(int iColIndex, int iRowIndex)
        {
            byte val = 0;
            if ((iColIndex < mGrid.ColumnCount) && (iRowIndex < mGrid.RowCount))
            {
                if (mGrid[iColIndex, iRowIndex].Value != null)
                {
                    byte.TryParse(mGrid[iColIndex, iRowIndex].Value.ToString(), out val);
                }
            }

            return val;
        }

        /// <summary>
        /// Reads the display name column as text.
        /// </summary>
        private string GetName(int iRowIndex)
        {
            int nameIndex = (int)VDynamicColumns.colName;
            return GetStringValue(nameIndex, iRowIndex);
        }

        /// <summary>
        /// A negative result from GetIntValue (unparsable or negative text) falls back to the
        /// frame's current FrameID, or to 0 for a row without a frame; e.g. "x" on a frame with ID
        /// 70 yields 70.
        /// </summary>
        private int GetFrameID(int iRowIndex)
        {
            FrFrame frame = mGrid.Rows[iRowIndex].Tag as FrFrame;
            int iFrameIDIndex = (int)VDynamicColumns.colFrameID;

            int iFrameID = GetIntValue(iFrameIDIndex, iRowIndex);
            if (iFrameID < 0)
            {
                iFrameID = (frame!=null) ? (int)frame.FrameID : 0;
            }

            return iFrameID;
        }

        /// <summary>
        /// Passed straight through, so a null cell yields 0 and unparsable text yields -1.
        /// </summary>
        private int GetCycleOffset(int iRowIndex)
        {
            int iCycleOffsetIndex = (int)VDynamicColumns.colCycleOffset;
            return GetIntValue(iCycleOffsetIndex, iRowIndex);
        }

        /// <summary>
        /// A 0 result, which includes an empty (null) cell, is turned into 1, so this never returns
        /// 0; UpdateRow relies on that when it takes the cycle offset modulo this value.
        /// </summary>
        private int GetCycleRepetition(int iRowIndex)
        {
            int iCycleRepetitionIndex = (int)VDynamicColumns.colCycleRepetition;

            int iValue =  GetIntValue(iCycleRepetitionIndex, iRowIndex);
            if (iValue == 0)
            {
                return 1;
            }
            return iValue;
        }

        /// <summary>
        /// Returns GetIntValue unchanged, so an unparsable cluster becomes -1 and a null cell
        /// becomes 0.
        /// </summary>
        private int GetCluster(int iRowIndex)
        {
            int iClusterIndex = (int)VDynamicColumns.colCluster;
            // in GetCluster we use a special value (-1) when value is not valid
            int iCluster = GetIntValue(iClusterIndex, iRowIndex);
            return iCluster;
        }

        /// <summary>
        /// Channel mask, send flag and the two flags below are read raw; their meaning is decided
        /// by the caller, e.g. UpdateFrameFromGUI compares the send flag with STR_EVENTTRIGGERED.
        /// </summary>
        private string GetChannelMask(int iRowIndex)
        {
            int iChannelMaskIndex = (int)VDynamicColumns.colChannelMask;
            return GetStringValue(iChannelMaskIndex, iRowIndex);
        }

        private bool GetPayloadPreamble(int iRowIndex)
        {
            int payloadPreambleIndex = (int)VDynamicColumns.colPayloadPreamble;
            return GetBoolValue(payloadPreambleIndex, iRowIndex);
        }

        private bool GetInitialUpdate(int iRowIndex)
        {
            int initialUpdateIndex = (int)VDynamicColumns.colInitialUpdate;
            return GetBoolValue(initialUpdateIndex, iRowIndex);
        }

        private string GetSendFlag(int iRowIndex)
        {
            int iSendFlagIndex = (int)VDynamicColumns.colSendFlag;
            return GetStringValue(iSendFlagIndex, iRowIndex);
        }

        /// <summary>
        /// Example traces: cell "7" gives 8 after rounding up; "300" exceeds 254 and falls back to
        /// the frame's PayloadLength, or to 254 without a frame; "x" gives -1 and falls back to the
        /// frame's PayloadLength. Any fallback value is also rounded up to even.
        /// </summary>
        private int GetPayloadLength(int iRowIndex)
        {
            int iPayloadLengthIndex = 0;
            FrFrame frame = mGrid.Rows[iRowIndex].Tag as FrFrame;
            // The payload length lives in colPayloadLength for VN hardware and in
            // colCurPayloadLength otherwise, matching the column visibility set in Init and
            // OnChipFlexRayCfgChanged.
            if (!mProvider.IsVNHardware())
            {
                iPayloadLengthIndex = (int)VDynamicColumns.colCurPayloadLength;
            }
            else
            {
                iPayloadLengthIndex = (int)VDynamicColumns.colPayloadLength;
            }

            int iPayloadLength = GetIntValue(iPayloadLengthIndex, iRowIndex);
            // Negative means unparsable or negative text, so the stored frame length is used
            // instead.
            if (iPayloadLength < 0)
            {
                iPayloadLength = (frame!=null) ? (int)frame.PayloadLength : 0;
            }
            // The PayloadLength is the number of bytes in the payload.
            // It shall be an even number and the numbering convention is that the first two bytes are numbered 0 and 1. 
            else if (iPayloadLength > 254)  // Maximum PayloadLength
            {
                iPayloadLength = (frame != null) ? (int)frame.PayloadLength : 254;  // Maximum PayloadLength
            }

            // adjust for even but rounding up
            if (iPayloadLength % 2 != 0)
            {
                iPayloadLength++;
            }

            return iPayloadLength;
        }

        /// <summary>
        /// Same cleaning as GetPayloadLength, but any value out of range (negative or above 254)
        /// falls back to the hardware-specific default rather than to 254. Example on non-VN
        /// hardware: cell "255" gives frame.PayloadLengthMax, and "9" gives 10.
        /// </summary>
        private int GetPayloadLengthMax(int iRowIndex)
        {
            FrFrame frame = mGrid.Rows[iRowIndex].Tag as FrFrame;
            int iPayloadLengthMaxIndex;
            int iDefaultPayloadLength = 0;
            // For non-VN hardware the maximum comes from colMaxPayloadLength and defaults to the
            // frame's PayloadLengthMax; for VN both the cell and the default are the plain payload
            // length, so the maximum equals the length.
            if (!mProvider.IsVNHardware())
            {
                iPayloadLengthMaxIndex = (int)VDynamicColumns.colMaxPayloadLength;
                iDefaultPayloadLength = (frame != null) ? (int)frame.PayloadLengthMax : 0;
            }
            else
            {
                iPayloadLengthMaxIndex = (int)VDynamicColumns.colPayloadLength;
                iDefaultPayloadLength = (frame != null) ? (int)frame.PayloadLength : 0;
            }

            int iPayloadLength = GetIntValue(iPayloadLengthMaxIndex, iRowIndex);
            if (iPayloadLength < 0)
            {
                iPayloadLength = iDefaultPayloadLength;
            }
            // The PayloadLength is the number of bytes in the payload.
            // It shall be an even number and the numbering convention is that the first two bytes are numbered 0 and 1. 
            else if (iPayloadLength > 254)  // Maximum PayloadLength
            {
                iPayloadLength = iDefaultPayloadLength;
            }

            if (iPayloadLength % 2 != 0)
            {
                iPayloadLength++;
            }

            return iPayloadLength;
        }
        #endregion

        #region methods
            /// <summary>
            /// Subscribes every grid handler and the database button handler, then sets column
            /// visibility and localized headers. It is called only from the constructor; a second
            /// call would subscribe each handler again and every event would run twice.
            /// </summary>
            private void Init()
            {
                // button
                mMain.btnDatabaseDynamic.Click += new EventHandler(OnDatabaseDynamic);

                // events
                mGrid.UserDeletedRow +=     new DataGridViewRowEventHandler(OnRowDeleted);
                // RowsAdded also fires for rows added in code (AddRow, AddFrame), so OnRowsAdded
                // runs for those rows too.
                mGrid.RowsAdded +=          new DataGridViewRowsAddedEventHandler(OnRowsAdded);
                // Begin and end edit work as a pair through mOldCellValue to detect real changes.
                mGrid.CellBeginEdit +=      new DataGridViewCellCancelEventHandler(OnCellBeginEdit);
                mGrid.CellEndEdit +=        new DataGridViewCellEventHandler(OnCellEndEdit);
                mGrid.DefaultValuesNeeded+= new DataGridViewRowEventHandler(OnDefaultValuesNeeded);
                mGrid.SelectionChanged +=   new EventHandler(OnSelectionChanged);
                mGrid.UserDeletingRow +=    new DataGridViewRowCancelEventHandler(OnRowDeleting);
                mGrid.SortCompare +=        new DataGridViewSortCompareEventHandler(SortCompare);
                mGrid.Sorted+=              new EventHandler(Sorted);
                // Needed so checkbox and combobox cells commit on a single click rather than only
                // when the cell is left.
                mGrid.CurrentCellDirtyStateChanged += new EventHandler(OnCurrentCellDirtyStateChanged);
                // drop
                mGrid.MouseMove += new MouseEventHandler(OnMouseMove);
                mGrid.MouseDown += new MouseEventHandler(OnMouseDown);
                mGrid.DragLeave += new EventHandler(OnDragLeave);
                mGrid.DragOver += new DragEventHandler(OnDragOver);
                mGrid.DragDrop += new DragEventHandler(OnDragDrop);

                // switch columns for hardware
                // PayloadLength: visible only for XL
                // MaxPayloadLength: not visible for VN                
                if (mProvider.IsVNHardware())
                {
                    // The same three-way visibility is applied in OnChipFlexRayCfgChanged, and
                    // GetPayloadLength and GetPayloadLengthMax read whichever column is visible
                    // here, so all four places must stay in step. FCC2 and all other non-VN
                    // hardware get the same layout.
                    mGrid.Columns[(int)VDynamicColumns.colPayloadLength].Visible = true;
                    mGrid.Columns[(int)VDynamicColumns.colCurPayloadLength].Visible = false;
                    mGrid.Columns[(int)VDynamicColumns.colMaxPayloadLength].Visible = false;
                }
                else if (mProvider.IsFCC2Hardware())
                {
                    mGrid.Columns[(int)VDynamicColumns.colPayloadLength].Visible = false;
                    mGrid.Columns[(int)VDynamicColumns.colCurPayloadLength].Visible = true;
                    mGrid.Columns[(int)VDynamicColumns.colMaxPayloadLength].Visible = true;
                }
                else
                {
                    mGrid.Columns[(int)VDynamicColumns.colPayloadLength].Visible = false;
                    mGrid.Columns[(int)VDynamicColumns.colCurPayloadLength].Visible = true;
                    mGrid.Columns[(int)VDynamicColumns.colMaxPayloadLength].Visible = true;
                }

                // Headers are assigned in code from Strings so they follow the current language
                // instead of values stored with the form.
                mGrid.Columns[(int)VDynamicColumns.colAction].HeaderText = Strings.STR_ACTION;

                // Set Column names here, since thiese are local depending. NOT SAVE TO RESOURCE!!!
                mGrid.Columns[(int)VDynamicColumns.colName].HeaderText = Strings.STR_NAME;
                mGrid.Columns[(int)VDynamicColumns.colFrameID].HeaderText = Strings.STR_FRAMEID;
                mGrid.Columns[(int)VDynamicColumns.colCycleOffset].HeaderText = Strings.STR_CYCLEOFFSET;
                mGrid.Columns[(int)VDynamicColumns.colCycleRepetition].HeaderText = Strings.STR_CYCLEREP;
                mGrid.Columns[(int)VDynamicColumns.colCluster].HeaderText = Strings.STR_CLUSTER;
                mGrid.Columns[(int)VDynamicColumns.colChannelMask].HeaderText = Strings.STR_CHANMASK;
                mGrid.Columns[(int)VDynamicColumns.colPayloadPreamble].HeaderText = Strings.STR_PAYLOADPREAMBLE;
                mGrid.Columns[(int)VDynamicColumns.colSendFlag].HeaderText = Strings.STR_TRANSMISSIONFLAG;
                mGrid.Columns[(int)VDynamicColumns.colInitialUpdate].HeaderText = Strings.STR_INITUPDATE;
                mGrid.Columns[(int)VDynamicColumns.colPayloadLength].HeaderText = Strings.STR_PAYLOADLENGTH;
                mGrid.Columns[(int)VDynamicColumns.colMaxPayloadLength].HeaderText = Strings.STR_MAXPAYLOAD;
                mGrid.Columns[(int)VDynamicColumns.colCurPayloadLength].HeaderText = Strings.STR_CURPAYLOAD;

                // Use transmit mode
                ((DataGridViewSplitIconButtonColumn)mGrid.Columns[(int)VDynamicColumns.colAction]).ButtonClicked += new DataGridViewSplitIconButtonColumn.SplitIconButtonEventHandler(ButtonClick);
                ((DataGridViewSplitIconButtonColumn)mGrid.Columns[(int)VDynamicColumns.colAction]).ImageListEnabled = mMain.imageListEnabled;
                ((DataGridViewSplitIconButtonColumn)mGrid.Columns[(int)VDynamicColumns.colAction]).ImageListDisabled = mMain.imageListDisabled;
            }

            /// <summary>
            /// Order matters: Rows.Add fires OnRowsAdded, which tags the new row with a fresh
            /// FrFrame; InsertDefaultValues then reuses that frame, adds it to DynamicFrames and
            /// fills the empty cells from it. Refresh then validates the enlarged set and repaints,
            /// which also sets the new row's colors and buttons.
            /// </summary>
            public void AddRow()
            {
                mProvider.SetModified();

                // add the row
                mGrid.Rows.Add();
                InsertDefaultValues(mGrid.Rows[(mGrid.RowCount - 1)]);
                // by adding the row the OnRowAdded() function is called (updates the buttons)
                // refresh the Framepanel (do not create frame objects...)
                Refresh();

                // When the grid has just gained its first row, the payload and signal views are
                // pointed at the selected row, if any.
                if (mGrid.Rows.Count == 1)
                {
                    if (mGrid.SelectedCells.Count > 0)
                    {
                        mMain.UpdateDynamicPayloadView(mGrid.SelectedCells[0].RowIndex);
                        mMain.UpdateDynamicSignalView(mGrid.SelectedCells[0].RowIndex);
                    }
                }
            }

            /// <summary>
            /// Deletes the first selected row and its frame. While a measurement runs, a frame that
            /// is on the bus is left in place and the call does nothing. The frame is taken out of
            /// DynamicFrames before the row is removed, and Refresh re-validates what remains,
            /// which can clear errors caused by duplicates.
            /// </summary>
            public void DeleteRow()
            {
                if (mGrid.SelectedRows.Count > 0)
                {
                    int iSelRow = mGrid.SelectedRows[0].Index;

                    if (mProvider.IsMeasurementStarted())
                    {
                        if (IsFrameOnBus(mGrid.SelectedRows[0]))
                        {
                            return;
                        }
                    }
                    // The Tag must be read before RemoveAt, since the row object is gone from the
                    // grid afterwards.
                    FrFrame Frame = mGrid.Rows[iSelRow].Tag as FrFrame;
                    mProvider.DynamicFrames.Remove(Frame);
                    mProvider.SetModified();
                    mGrid.Rows.RemoveAt(iSelRow);
                    // refresh the Framepanel (do not create frame objects...)
                    Refresh();
                }
            }

            /// <summary>
            /// Fires after the user has already deleted a row, for example with the Delete key, so
            /// only the model side is left to update. OnRowDeleting has already cancelled the
            /// deletion of on-bus frames during a measurement.
            /// </summary>
            private void OnRowDeleted(object sender, DataGridViewRowEventArgs e)
            {
                    FrFrame Frame = e.Row.Tag as FrFrame;
                    mProvider.DynamicFrames.Remove(Frame);
                    mProvider.SetModified();

                    // refresh the Framepanel (do not create frame objects...)
                    Refresh();
            }

            /// <summary>
            /// A row without an FrFrame counts as not on the bus, so callers can allow actions on
            /// it.
            /// </summary>
            private bool IsFrameOnBus(DataGridViewRow row)
            {
                FrFrame Frame = row.Tag as FrFrame;
                if (Frame == null)
                {
                    return false;
                }
                return Frame.OnBus;
            }

            /// <summary>
            /// Does nothing for rows without a frame.
            /// </summary>
            private void SetFrameOnBus(DataGridViewRow row, bool bEnable)
            {
                FrFrame Frame = row.Tag as FrFrame;
                if (Frame == null)
                {
                    return;
                }
                Frame.OnBus = bEnable;
            }

            /// <summary>
            /// Rebuilds each row's cluster choices, e.g. after the number of configured channels
            /// changed.
            /// </summary>
            public void UpdateClusterColumn()
            {
                for (int i = 0; i < mGrid.RowCount; i++)
                {
                    UpdateClusterCell(i);
                }
            }

            /// <summary>
            /// The cluster cell must be a DataGridViewComboBoxCell, or the cast throws. If the cell
            /// is being edited, it is replaced by a new combobox cell that carries the current
            /// value. The choices are then rebuilt as 1..ConfiguredChannels.
            /// </summary>
            private void UpdateClusterCell(int iRow)
            {
                const int c = (int)VDynamicColumns.colCluster;
                int iCluster = GetCluster(iRow);
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)mGrid[c, iRow];

                if (mGrid[c, iRow].IsInEditMode)
                {
                    cell.Dispose();
                    cell = new DataGridViewComboBoxCell();
                    cell.Value = iCluster.ToString();
                    mGrid[c, iRow] = cell;
                }
                cell.Items.Clear();
                // A cluster number above the configured channel count is kept as an extra first
                // item so the cell can still show it; e.g. ConfiguredChannels 2 with cluster 3
                // gives the items "3", "1", "2".
                if (mMain.ConfiguredChannels < iCluster)
                {
                    cell.Items.Add(iCluster.ToString());
                    mGrid[c, iRow].Value = iCluster.ToString();
                }
                for (int i = 1; i < mMain.ConfiguredChannels+1; i++)
                {
                    cell.Items.Add(i.ToString());
                }
                // Pushes the rebuilt items and value into any active editing control.
                mGrid.RefreshEdit();
            }

            /// <summary>
            /// Fills only cells that are still null, so values already entered or set by AddFrame
            /// win over the frame defaults. The frame is added to DynamicFrames on every call, so
            /// this should run once per new row: AddRow calls it directly and OnDefaultValuesNeeded
            /// calls it for rows the user starts.
            /// </summary>
            private void InsertDefaultValues(DataGridViewRow row)
            {
                FrFrame aframe = row.Tag as FrFrame;
                if (aframe == null)
                {
                    aframe = new FrFrame(true);
                    row.Tag = aframe;
                }
                mProvider.DynamicFrames.Add(aframe);
                ((DataGridViewSplitIconButtonCell)row.Cells[(int)VDynamicColumns.colAction]).SplitMode = false;  
                if (row.Cells[(int)VDynamicColumns.colCycleOffset].Value == null)
                    row.Cells[(int)VDynamicColumns.colCycleOffset].Value = aframe.CycleOffset.ToString();
                if (row.Cells[(int)VDynamicColumns.colCycleRepetition].Value == null)
                    row.Cells[(int)VDynamicColumns.colCycleRepetition].Value = aframe.CycleRepetition.ToString();
                if (row.Cells[(int)VDynamicColumns.colCluster].Value == null)
                    row.Cells[(int)VDynamicColumns.colCluster].Value = aframe.Cluster.ToString();
                if (row.Cells[(int)VDynamicColumns.colChannelMask].Value == null)
                    row.Cells[(int)VDynamicColumns.colChannelMask].Value = aframe.ChannelMaskString;
                if (row.Cells[(int)VDynamicColumns.colPayloadPreamble].Value == null)
                    row.Cells[(int)VDynamicColumns.colPayloadPreamble].Value = aframe.PayloadPreamble;
                // The send flag text is derived from EventTriggered, and UpdateFrameFromGUI turns
                // the text back into that flag.
                if (row.Cells[(int)VDynamicColumns.colSendFlag].Value == null)
                    row.Cells[(int)VDynamicColumns.colSendFlag].Value = (aframe.EventTriggered) ? Strings.STR_EVENTTRIGGERED : Strings.STR_TIMETRIGGERED;  
                if (row.Cells[(int)VDynamicColumns.colInitialUpdate].Value == null)
                    row.Cells[(int)VDynamicColumns.colInitialUpdate].Value = aframe.InitialUpdate;
                // Both payload-length columns are filled whatever the hardware, so switching
                // hardware later still finds a value in the column that becomes visible.
                if (row.Cells[(int)VDynamicColumns.colPayloadLength].Value == null)
                    row.Cells[(int)VDynamicColumns.colPayloadLength].Value = aframe.PayloadLength.ToString();
                if (row.Cells[(int)VDynamicColumns.colMaxPayloadLength].Value == null)
                    row.Cells[(int)VDynamicColumns.colMaxPayloadLength].Value = aframe.PayloadLengthMax.ToString();
                if (row.Cells[(int)VDynamicColumns.colCurPayloadLength].Value == null)
                    row.Cells[(int)VDynamicColumns.colCurPayloadLength].Value = aframe.PayloadLength.ToString();
                   
            }

            /// <summary>
            /// Rebuilds every row's name. The name is cleared first, so rows without a frame end up
            /// blank. For the others, the database frame matching cluster, ID, cycle offset,
            /// repetition and channel mask is handed to UseInCycleRepetition with the frame's
            /// current mode kept, and the resulting DisplayName is shown.
            /// </summary>
            public void UpdateMessageNames()
            {
                for (int i = 0; i < mGrid.Rows.Count; i++)
                {
                    mGrid[(int)VDynamicColumns.colName, i].Value = "";
                    FrFrame theFrame = GetFrame(i);
                    if (theFrame != null)
                    {
                        IFlexRayFrame dbFrame = mProvider.GetMessage(theFrame.Cluster, theFrame.FrameID, theFrame.CycleOffset, theFrame.CycleRepetition, theFrame.ChannelMask);
                        theFrame.UseInCycleRepetition(dbFrame, theFrame.InCycleRepetition);

                        mGrid[(int)VDynamicColumns.colName, i].Value = theFrame.DisplayName;
                    }
                }
            }

            /// <summary>
            /// Only the last row is styled: standard background, button color for the action cell
            /// and disabled color for the name cell. Earlier rows keep whatever RepaintRow gave
            /// them.
            /// </summary>
            public void UpdateColorNewRow()
            {
                // mark last row always as "insert new row" mode
				if (mGrid.Rows.Count > 0)
				{
                    mGrid.Rows[mGrid.Rows.Count - 1].DefaultCellStyle.BackColor = mMain.mColorStandard;
                    mGrid.Rows[mGrid.Rows.Count - 1].Cells[(int)VDynamicColumns.colAction].Style.BackColor = mMain.mColorButton;
                    mGrid.Rows[mGrid.Rows.Count - 1].Cells[(int)VDynamicColumns.colName].Style.BackColor = mMain.mColorDisabled;
				}
            }
           
            /// <summary>
            /// When disabling, every action button is switched off. When enabling, each row is
            /// decided separately: a missing or invalid frame stays off; a time-triggered frame
            /// already on the bus gets its whole cell enabled; any other frame with both send flag
            /// and initial update set gets send (0) on and stop (1) off. Rows where either of those
            /// cells is null are fully enabled.
            /// </summary>
            public void EnableGridButtonsDynamic(bool bEnable)
            {
                if (!bEnable)
                {
                    for (int i = 0; i < mGrid.Rows.Count; i++)
                    {
                        DataGridViewSplitIconButtonCell cell = (DataGridViewSplitIconButtonCell)(mGrid.Rows[i].Cells[(int)VDynamicColumns.colAction]);
                        cell.Enabled = false;

                    }
                    // The column is invalidated once after the loop so the cells repaint with
                    // their new enabled state.
                    mGrid.InvalidateColumn((int)VDynamicColumns.colAction);
                }
                else
                {
                    for (int i = 0; i < mGrid.Rows.Count; i++)
                    {
                        FrFrame theFrame = GetFrame(i);
                        DataGridViewSplitIconButtonCell cell = (DataGridViewSplitIconButtonCell)(mGrid.Rows[i].Cells[(int)VDynamicColumns.colAction]);
                        if ((theFrame == null) || (!theFrame.Valid))
                        {
                            cell.Enabled = false;
                        }
                        else if (mGrid[(int)VDynamicColumns.colSendFlag, i].Value != null && mGrid[(int)VDynamicColumns.colInitialUpdate, i].Value != null)
                        {
                            if ((GetSendFlag(i) == Strings.STR_TIMETRIGGERED) && (IsFrameOnBus(mGrid.Rows[i])))
                            {
                                cell.Enabled = bEnable;
                            }
                            else
                            {
                                cell.Enable(0, true);
                                cell.Enable(1, false);
                            }
                        }
                        else
                        {
                            cell.Enabled = bEnable;
                        }
                    }
                    mGrid.InvalidateColumn((int)VDynamicColumns.colAction);
                }

            }
           

            /// <summary>
            /// Sets grid permissions and the three panel buttons from hardware and measurement
            /// state, returning at the first case that decides everything. Pex disables everything.
            /// With the block disabled, a running measurement disables everything too. Adding rows
            /// directly in the grid is never allowed here; rows come only from the add button, the
            /// database and drops.
            /// </summary>
            public void InitButtons(bool bMeasurementStart)
            {
                //disable dynamicpanel when there is no Measurementsetup active only for PC
                if (mProvider.IsPex())
                {
                    mGrid.AllowUserToDeleteRows = false;
                    mGrid.AllowUserToAddRows = false;
                    mMain.btnAddRowDynamic.Enabled = false;
                    mMain.btnDeleteRowDynamic.Enabled = false;
                    mMain.btnDatabaseDynamic.Enabled = false;
                    return;
                }

                else if (!mProvider.IsBlockEnabled()) 
                {
                    if (bMeasurementStart)
                    {
                        mGrid.AllowUserToDeleteRows = false;
                        mGrid.AllowUserToAddRows = false;
                        mMain.btnAddRowDynamic.Enabled = false;
                        mMain.btnDeleteRowDynamic.Enabled = false;
                        mMain.btnDatabaseDynamic.Enabled = false;
                        return;
                    }
                }

                //For XL and VN editable variable dynamic cells
                if (!mProvider.IsVNHardware())
                {
                    mGrid.AllowUserToDeleteRows = !bMeasurementStart;
                    mGrid.AllowUserToAddRows = false;
                    mMain.btnAddRowDynamic.Enabled = !bMeasurementStart;
                    mMain.btnDeleteRowDynamic.Enabled = !bMeasurementStart;
                    
                }
                else //FOR VN
                {
                    // New in VN mode - always enabled
                    if (!bMeasurementStart)
                    {
                        mGrid.AllowUserToDeleteRows = true;
                        mGrid.AllowUserToAddRows = false;
                        mMain.btnAddRowDynamic.Enabled = true;
                        mMain.btnDeleteRowDynamic.Enabled = true;
                    }
                    else
                    {
                        mMain.btnAddRowDynamic.Enabled = true;
                        //enable delete frame in FlexRay panel and Graphical view for not on bus frames
                        if (mGrid.SelectedRows.Count > 0) 
                        {
                            if (!IsFrameOnBus(mGrid.SelectedRows[0]))
                            {
                                mMain.btnDeleteRowDynamic.Enabled = true;
                            }
                            else
                            {
                                mMain.btnDeleteRowDynamic.Enabled = false;
                            }
                        }
                        else
                        {
                            mMain.btnDeleteRowDynamic.Enabled = false;
                        }

                    }

                }
                // The database button is off for FibexPlus in every case. While stopped it is
                // otherwise on; while running it is on only for VN hardware.
                if (!bMeasurementStart)
                {
                    if (this.mProvider.IsFibexPlus())
                    {
                        mMain.btnDatabaseDynamic.Enabled = false;
                        return;
                    }
                    mMain.btnDatabaseDynamic.Enabled = true;
                    return;
                }
                else 
                {
                    //Enable of symsel button only in VN
                    if (mProvider.IsVNHardware())
                    {
                        if (this.mProvider.IsFibexPlus())
                        {
                            mMain.btnDatabaseDynamic.Enabled = false;
                            return;
                        }
                        mMain.btnDatabaseDynamic.Enabled = true;
                        return;
                    }
                    else
                    {
                        mMain.btnDatabaseDynamic.Enabled = false;
                        return;
                    }
                }
            }

            /// <summary>
            /// On enable, a frame is put on the bus only if it is valid, time-triggered and has
            /// InitialUpdate set, so such frames are treated as sent from the start. Every other
            /// frame, and every frame on disable, is taken off the bus. Rows without a frame are
            /// skipped.
            /// </summary>
            public void InitFramesOnBus(bool bEnable)
            {
                foreach (DataGridViewRow row in mGrid.Rows)
                {
                    FrFrame theFrame = (FrFrame)row.Tag;
                    if (theFrame != null)
                    {
                        if (bEnable)
                        {
                            if (!theFrame.Valid)
                            {
                                this.SetFrameOnBus(row, false);
                            }
                            else if ((GetSendFlag(row.Index) == Strings.STR_TIMETRIGGERED) && (theFrame.InitialUpdate))
                            {
                                SetFrameOnBus(row, true);
                            }
                            else
                            {
                                SetFrameOnBus(row, false);
                            }
                        }
                        else
                        {
                            SetFrameOnBus(row, false);
                        }
                    }
                }
            }

            /// <summary>
            /// Sets ReadOnly only; colors come from RepaintRow, which greys read-only cells, so
            /// this must run before RepaintRow for the colors to match. Pex forces every
            /// configuration column read-only. While a measurement runs, initial update is locked
            /// and the current payload length is locked only for rows in error, apart from Pex. The
            /// plain payload length column is read-only only on Pex.
            /// </summary>
            private void MakeRowEditable(bool bEditable, DataGridViewRow row, bool bMeasurementRunning, bool bError)
            {
                //make everything non-editable for PC
                if (mProvider.IsPex())
                {
                    bEditable = false;
                }

                row.Cells[(int)VDynamicColumns.colFrameID].ReadOnly = !bEditable; //FrameID
                row.Cells[(int)VDynamicColumns.colCycleOffset].ReadOnly = !bEditable; //CycOffset
                row.Cells[(int)VDynamicColumns.colCycleRepetition].ReadOnly = !bEditable; //CycRep
                row.Cells[(int)VDynamicColumns.colCluster].ReadOnly = !bEditable; //Cluster
                row.Cells[(int)VDynamicColumns.colChannelMask].ReadOnly = !bEditable; //ChanMask
                row.Cells[(int)VDynamicColumns.colPayloadPreamble].ReadOnly = !bEditable; //Payloadpreamble
                row.Cells[(int)VDynamicColumns.colSendFlag].ReadOnly = !bEditable; //SendFlag
                if (bMeasurementRunning)
                {
                    row.Cells[(int)VDynamicColumns.colInitialUpdate].ReadOnly = true; //InitUpdate
                    if (bError)
                    {
                        row.Cells[(int)VDynamicColumns.colCurPayloadLength].ReadOnly = true;  //PlayloadLength
                    }
                    else
                    {
                        row.Cells[(int)VDynamicColumns.colCurPayloadLength].ReadOnly = mProvider.IsPex();  //PlayloadLength
                    }
                }
                else
                {
                    row.Cells[(int)VDynamicColumns.colInitialUpdate].ReadOnly = !bEditable; //InitUpdate
                    row.Cells[(int)VDynamicColumns.colCurPayloadLength].ReadOnly = mProvider.IsPex();//PlayloadLength
                }
                row.Cells[(int)VDynamicColumns.colPayloadLength].ReadOnly = mProvider.IsPex(); //PlayloadLength
                row.Cells[(int)VDynamicColumns.colMaxPayloadLength].ReadOnly = !bEditable; //MaxPlayload
            }

            /// <summary>
            /// Sets a row to match a send (bSend true) or stop. A time-triggered frame that was
            /// sent is locked and marked on the bus; an event-triggered one stays editable and is
            /// not marked. On stop, only send stays enabled, the frame leaves the bus and the row
            /// becomes editable again. Every call assumes a running measurement.
            /// </summary>
            private void UpdateRow(FrFrame frame, int iRowIndex, bool bSend)
            {
                DataGridViewRow row = mGrid.Rows[iRowIndex];
                DataGridViewSplitIconButtonCell cell = (DataGridViewSplitIconButtonCell)(row.Cells[(int)VDynamicColumns.colAction]);
                if (bSend)
                {
                    cell.Enabled = true;

                    if (!frame.EventTriggered)
                    {
                        MakeRowEditable(false, row, true, false);
                        RepaintRow(iRowIndex, false, "");
                        SetFrameOnBus(row,true);
                    }
                    else
                    {
                        MakeRowEditable(true, row, true, false);
                        RepaintRow(iRowIndex, false, "");
                    }
                }
                else
                {
                    cell.Enable(0, true);
                    cell.Enable(1, false);
                    SetFrameOnBus(row, false);
                    MakeRowEditable(true, row, true, false);
                    RepaintRow(iRowIndex, false, "");
                }
            }

            /// <summary>
            /// Appends a row showing every property of theFrame. Rows.Add fires OnRowsAdded, which
            /// tags the row with a throwaway FrFrame that the next lines replace. add2Model
            /// controls whether the frame is also added to DynamicFrames; AddFrames passes false,
            /// while database and drop imports pass true.
            /// </summary>
            private void AddFrame(FrFrame theFrame, bool add2Model)
            {
                mGrid.Rows.Add();
                int row = mGrid.Rows.Count - 1;
                mGrid.Rows[row].Tag = theFrame;
                mGrid.Rows[row].Cells[(int)VDynamicColumns.colName].Value = theFrame.DisplayName;
                // If ArbId not ok then it will be calculated by COM layer
                mGrid.Rows[row].Cells[(int)VDynamicColumns.colFrameID].Value = theFrame.DisplayId;
                mGrid.Rows[row].Cells[(int)VDynamicColumns.colCycleOffset].Value = theFrame.CycleOffset.ToString();
                mGrid.Rows[row].Cells[(int)VDynamicColumns.colCycleRepetition].Value = theFrame.CycleRepetition.ToString();
                mGrid.Rows[row].Cells[(int)VDynamicColumns.colCluster].Value = theFrame.Cluster.ToString();
                // Channel mask 3 (A and B) is shown as "AB" in the mask column.
                if (theFrame.ChannelMask != 3)
                {
                    mGrid.Rows[row].Cells[(int)VDynamicColumns.colChannelMask].Value = theFrame.ChannelMaskString.ToString();  
                }
                else
                {
                    mGrid.Rows[row].Cells[(int)VDynamicColumns.colChannelMask].Value = "AB";  
                }
                mGrid.Rows[row].Cells[(int)VDynamicColumns.colPayloadPreamble].Value = theFrame.PayloadPreamble;
                mGrid.Rows[row].Cells[(int)VDynamicColumns.colInitialUpdate].Value = theFrame.InitialUpdate;
                if (theFrame.EventTriggered)
                {
                    mGrid.Rows[row].Cells[(int)VDynamicColumns.colSendFlag].Value = Strings.STR_EVENTTRIGGERED;
                }
                else
                {
                    mGrid.Rows[row].Cells[(int)VDynamicColumns.colSendFlag].Value = Strings.STR_TIMETRIGGERED;
                }
                mGrid.Rows[row].Cells[(int)VDynamicColumns.colMaxPayloadLength].Value = theFrame.PayloadLengthMax.ToString();
                // For VN Hardware Payload must not be invalid
                mGrid.Rows[row].Cells[(int)VDynamicColumns.colCurPayloadLength].Value = theFrame.PayloadLength.ToString();  

                mGrid.Rows[row].Cells[(int)VDynamicColumns.colPayloadLength].Value = theFrame.PayloadLength.ToString();

                if (add2Model)
                {
                    mProvider.DynamicFrames.Add(theFrame);
                }
            }

            /// <summary>
            /// Copies every editable cell into the row's frame through the Get* helpers, so their
            /// fallbacks apply. An unparsable frame ID or payload length keeps the frame's previous
            /// value, a zero repetition becomes 1, and odd lengths round up. Any send flag text
            /// other than STR_EVENTTRIGGERED makes the frame time-triggered. Rows without a frame
            /// are ignored.
            /// </summary>
            private void UpdateFrameFromGUI(int iRow)
            {
                FrFrame frame = mGrid.Rows[iRow].Tag as FrFrame;
                if (frame == null)
                    return;

                // In Gui we use cluster number starting with 1
                frame.FrameID       = (uint)GetFrameID(iRow);       // frame id
                frame.CycleOffset   = (uint)GetCycleOffset(iRow);   // static frame cycle offset
                frame.CycleRepetition = (uint)GetCycleRepetition(iRow); // static frame cycle repetition
                frame.Cluster       = (uint)GetCluster(iRow);       // the cluster number (1 - n)  
                frame.ChannelMaskString = GetChannelMask(iRow);     // frame channel mask (A | B)
                frame.PayloadPreamble = GetPayloadPreamble(iRow); // payload preamble flag
                frame.InitialUpdate = GetInitialUpdate(iRow);       // initial update flag
                if (GetSendFlag(iRow) == Strings.STR_EVENTTRIGGERED)
                {
                    frame.EventTriggered = true;
                }
                else
                {
                    frame.EventTriggered = false;
                }
                frame.PayloadLength = (uint)GetPayloadLength(iRow);
                frame.PayloadLengthMax = (uint)GetPayloadLengthMax(iRow);
            }

            // returns the FlexRay frame object of the selected row
            public FrFrame GetFrame()
            {
                // The row of the first selected cell decides; null when nothing is selected.
                return (mGrid.SelectedCells.Count > 0) ? GetFrame(mGrid.SelectedCells[0].RowIndex) : null;
            }

            // returns the FlexRay frame object of the given row
            public FrFrame GetFrame(int iRow)
            {
                // Null for an index past the last row or for a row whose Tag is not an FrFrame.
                return (mGrid.Rows.Count > iRow) ? mGrid.Rows[iRow].Tag as FrFrame : null;
            }

            /// <summary>
            /// Gives a new untagged last row its own FrFrame, keeps its action button disabled
            /// until validation has run, and restyles the last row. During a measurement the new
            /// row is made editable so it can be configured while the bus runs.
            /// </summary>
            private void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
            {
                if (mGrid.Rows.Count > 0 && mGrid.Rows[mGrid.Rows.Count - 1].Tag == null)
                {
                    mGrid.Rows[mGrid.Rows.Count - 1].Tag = new FrFrame(true);
                }
                EnableGridButton(false, e.RowIndex);
                UpdateColorNewRow();
                if (mProvider.IsMeasurementStarted())
                {
                    MakeRowEditable(true, mGrid.Rows[e.RowIndex], true, false);
                }
            }

            /// <summary>
            /// Only VN hardware with a time-triggered frame uses the split button (send and stop);
            /// all other cases show a single send button. The colSendFlag value must not be null
            /// here on VN hardware.
            /// </summary>
            private void UpdateGridButtonMode(int iRow, bool bIsVNHardware)
            {
                // Every branch labels the button STR_SEND; only SplitMode differs. Rows without a
                // frame are left untouched.
                DataGridViewSplitIconButtonCell cell = (DataGridViewSplitIconButtonCell)(mGrid[(int)VDynamicColumns.colAction, iRow]);
                FrFrame theFrame = GetFrame(iRow);
                if (theFrame == null)
                {
                    return;
                }
                if (bIsVNHardware)
                {
                    if (mGrid[(int)VDynamicColumns.colSendFlag, iRow].Value.ToString() == Strings.STR_TIMETRIGGERED)
                    {
                        cell.Value = Strings.STR_SEND;
                        cell.SplitMode = true;
                    }
                    else
                    {
                        // V7.1 No button available for static frames for VN hardware
                        cell.Value = Strings.STR_SEND; 
                        cell.SplitMode = false;
                    }
                }
                else   // XL and future cards
                {
                    cell.Value = Strings.STR_SEND;
                    cell.SplitMode = false;	
                }    		
            }

            /// <summary>
            /// A row without a frame counts as not ignored.
            /// </summary>
            private bool IsFrameIgnored(DataGridViewRow row)
            {
                FrFrame frame = row.Tag as FrFrame;
                if (frame == null)
                {
                    return false;
                }
                return frame.Ignored;
            }

            /// <summary>
            /// Does nothing for rows without a frame.
            /// </summary>
            private void SetIgnoreFrame(DataGridViewRow row, bool bIgnore)
            {
                FrFrame frame = row.Tag as FrFrame;
                if (frame == null)
                {
                    return;
                }

                frame.Ignored = bIgnore;
            }
            /// <summary>
            /// Sets each row's editability and colors at measurement start or stop. With the block
            /// disabled during a measurement, rows are locked and both payload-length columns are
            /// greyed explicitly, because RepaintRow resets colCurPayloadLength to the standard
            /// color. Otherwise Ignored flags are cleared, and rows are styled by hardware,
            /// validity and on-bus state; invalid rows stay editable but are painted as errors.
            /// </summary>
            public void InitGrid(bool bMeasurementStart)
            {
                bool update = false;
                foreach (DataGridViewRow row in mGrid.Rows)
                {
                    // The payload columns are set after RepaintRow so its colors do not overwrite
                    // these settings.
                    if ((!mProvider.IsBlockEnabled()) && (bMeasurementStart != false))
                    {
                        MakeRowEditable(false, row, true, false);
                        RepaintRow(row.Index, false, "");
                        row.Cells[(int)VDynamicColumns.colCurPayloadLength].ReadOnly = true;
                        row.Cells[(int)VDynamicColumns.colCurPayloadLength].Style.BackColor = mMain.mColorDisabled;
                        row.Cells[(int)VDynamicColumns.colPayloadLength].ReadOnly = true;
                        row.Cells[(int)VDynamicColumns.colPayloadLength].Style.BackColor = mMain.mColorDisabled;
                    }
                    else
                    {
                        // reset Ignore flag: fixes a bug that ignore frame is not updated because no action happened
                        if (IsFrameIgnored(row))
                        {
                            SetIgnoreFrame(row, false);
                            update = true;
                        }

                        FrFrame theFrame = (FrFrame)row.Tag;
                        if (mProvider.IsVNHardware())
                        {
                            // On VN hardware an invalid row stays editable so it can be corrected
                            // during the measurement.
                            if ((theFrame == null) || (!theFrame.Valid))
                            {
                                MakeRowEditable(true, row, bMeasurementStart, true);
                                RepaintRow(row.Index, true, "");
                            }
                            else if (IsFrameOnBus(row))
                            {
                                // An on-bus frame is locked. Then every other valid,
                                // time-triggered row not on the bus with the same frame ID, cycle
                                // offset and repetition is also shown as sent through UpdateRow.
                                MakeRowEditable(false, row, bMeasurementStart, false);
                                RepaintRow(row.Index, false, "");

                                FrFrame frameSend = GetFrame(row.Index);  //row properties of frame which send call
                                if (frameSend != null)
                                {
                                    for (int i = 0; i < mGrid.RowCount; i++)
                                    {
                                        if (row.Index != i)
                                        {
                                            if (!IsFrameOnBus(mGrid.Rows[i]))  
                                            {
                                                FrFrame otherFrame = GetFrame(i);
                                                if (otherFrame != null && frameSend.FrameID == otherFrame.FrameID && (otherFrame.Valid) &&
                                                    (otherFrame.CycleOffset == frameSend.CycleOffset) && (otherFrame.CycleRepetition == frameSend.CycleRepetition) &&
                                                    (!otherFrame.EventTriggered) && (!frameSend.EventTriggered)) //All parameters equal
                                                {
                                                    UpdateRow(otherFrame, i, true);
                                                } 
                                           }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                MakeRowEditable(true, row, bMeasurementStart, false);
                                RepaintRow(row.Index, false, "");
                            }
                        }
                        else // XL hardware
                        {
                            if ((theFrame == null) || (!theFrame.Valid))
                            {
                                // On other hardware rows are editable only while no measurement is
                                // starting; errors are painted the same way.
                                MakeRowEditable(!bMeasurementStart, row, bMeasurementStart, true);
                                RepaintRow(row.Index, true, "");
                            }
                            else
                            {
                                MakeRowEditable(!bMeasurementStart, row, bMeasurementStart, false);
                                RepaintRow(row.Index, false, "");
                            }
                        }
                    
                    }
                    // XL / VN send buttons element updated by OnChipFlexRayCfgChanged() after this was called..
                }

                // reset Payloadview if there are no frames
                if (bMeasurementStart)
                {
                    // With no rows, the payload grid is emptied so it does not keep showing a
                    // removed frame.
                    if (mGrid.RowCount == 0)
                    {
                        mMain.mGridDynamicPayload.Rows.Clear();
                    }

                    // redraw: 
                    if (mProvider.IsVNHardware())
                    {
                        if (update)
                        {
                            Refresh();
                        }
                    }
                }
            }
            
            /// <summary>
            /// Switches sorting for every column from colName up to but not including colLast. The
            /// chained assignment also sets colCycleOffsetDyn on the main form on each pass.
            /// </summary>
            public void EnableSorting(bool bEnable)
            {
                for (int i = (int)VDynamicColumns.colName; i < (int)VDynamicColumns.colLast; i++)
                {
                    if(!bEnable)
                    {
                        mGrid.Columns[i].SortMode = mMain.colCycleOffsetDyn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    else
                    {
                        mGrid.Columns[i].SortMode = mMain.colCycleOffsetDyn.SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                }
            }

            // builds a validation list out of the framelist. if a frame has more than one Slot ID the Slot ID gets added more than one.
            // the framelist must be built once, otherwise the Slot ID column will be destroyed
            private void BuildValidationList(VMultiMap<uint, uint> dupMap, int iRowCount)
            {
                // search for duplicate Slot IDs and mark them in the duplicate list
                SortedList SIDList = new SortedList();
                // Records every slot ID used by more than one row. SIDList maps a slot ID to the
                // first row that used it. Example: rows 0 and 2 both use slot 10; at row 2, (2,10)
                // is added and so is (0,10); a further row 4 with slot 10 adds (4,10), while the
                // check prevents a second (0,10). On VN hardware, while a measurement is starting,
                // ignored rows are skipped.
                for (uint i = 0; i < iRowCount; i++)
                {
                    // For VN on Hardware frame on bus will be ignored
                    if (mProvider.IsVNHardware())
                    {
                        if (mProvider.IsMeasurementStarting())
                        {
                            if (IsFrameIgnored(mGrid.Rows[(int)i]))
                            {
                                continue;  // Only for on bus check all frames!
                            }
                        }
                    }
                    FrFrame theFrame = this.GetFrame((int)i);
                    if (theFrame != null)
                    {
                        foreach (uint SID in theFrame.SlotIds)
                        {
                            if (!SIDList.Contains(SID))
                            {
                                SIDList.Add(SID, i);
                            }
                            else
                            {
                                dupMap.Add(i, SID);
                                // The stored value was boxed as uint in SIDList.Add, so unboxing
                                // to uint matches.
                                uint firstOwner = (uint)SIDList[SID];
                                if (!(dupMap.ContainsKey(firstOwner) && dupMap[firstOwner].Contains(SID)))
                                {
                                    dupMap.Add(firstOwner, SID);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// For each row: resets colors, lets UpdateRow normalize the cell values and style the
            /// row, then applies the validity styling again. Invalid rows not on the bus get the
            /// error color with ErrorText as tooltip and, during a measurement, a disabled button.
            /// Valid rows not on the bus get send enabled and stop disabled during a measurement.
            /// On-bus rows keep their current buttons.
            /// </summary>
            private void RepaintGrid()
            {
                for (int i = 0; i < this.mGrid.RowCount; i++)
                {
                    RepaintRow(i, false, "");
                    UpdateRow(i);
                    FrFrame frame = this.GetFrame(i);

                    if (frame != null)
                    {
                        if (!frame.Valid)
                        {
                            if (!IsFrameOnBus(mGrid.Rows[i])) 
                            {
                                RepaintRow(i, true, frame.ErrorText);
                                if (mProvider.IsMeasurementStarted()) // no buttons at all
                                {
                                    if (!IsFrameOnBus(mGrid.Rows[i]))
                                    {
                                        EnableGridButton(false, i);
                                    }
                                }
                            }
                        }
                        else // Valid
                        {
                            RepaintRow(i, false, "");
                            if (mProvider.IsMeasurementStarted())
                            {
                                if (!IsFrameOnBus(mGrid.Rows[i]))
                                {
                                    EnableGridButton(true, i, 0);
                                    EnableGridButton(false, i, 1);
                                }
                            }
                        }
                    }

                }
            }

            /// <summary>
            /// Validation over all DynamicFrames runs before the repaint because RepaintGrid and
            /// UpdateRow choose colors, tooltips and buttons from each frame's Valid and ErrorText.
            /// </summary>
            public void Refresh()
            {
                mProvider.DynamicFrames.Validate();  
                RepaintGrid();
            }

            /// <summary>
            /// Columns colFrameID to colMaxPayloadLength are greyed when read-only and not in error;
            /// colCurPayloadLength is always standard or error coloured and gets no tooltip.
            /// </summary>
            private void RepaintRow(int row, bool bError, string tooltip)
            {
                // paint row
                for (int i = (int)VDynamicColumns.colFrameID; i < (int)VDynamicColumns.colCurPayloadLength; i++)
                {
                    // Example: bError false on a read-only cell gives the disabled color; bError
                    // true gives the error color even on a read-only cell. The tooltip is written
                    // to every cell in the range, so passing "" clears an earlier error text.
                    Color backColor = (bError) ? mMain.mColorError : mMain.mColorStandard;
                    if (backColor == mMain.mColorStandard)
                    {
                        if (mGrid.Rows[row].Cells[i].ReadOnly)
                        {
                            backColor = mMain.mColorDisabled;
                        }
                    }

                    mGrid.Rows[row].Cells[i].Style.BackColor = backColor;
                    mGrid.Rows[row].Cells[i].ToolTipText = tooltip;
                }

                // colCurPayloadLength lies just past the loop range and is colored here without
                // the read-only grey.
                if (bError)
                {
                    mGrid.Rows[row].Cells[(int)VDynamicColumns.colCurPayloadLength].Style.BackColor = mMain.mColorError;
                }
                else
                {
                    mGrid.Rows[row].Cells[(int)VDynamicColumns.colCurPayloadLength].Style.BackColor = mMain.mColorStandard;
                }
            }

            /// <summary>
            /// Update GUI of row with errors if in use
            /// </summary>
            /// <param name="iRow"></param>
            private void UpdateRow(int iRow)
            {
                FrFrame frame = this.GetFrame(iRow);
                if (frame == null)
                {
                    return;
                }
                // Cluster choices are rebuilt first so the normalized cluster value is in the
                // combobox list.
                this.UpdateClusterCell(iRow);

                if ((frame != null) && frame.InCycleRepetition)
                {
                    // Frames in in-cycle-repetition mode show DisplayId instead of the plain
                    // numeric frame ID.
                    mGrid[(int)VDynamicColumns.colFrameID, iRow].Value = frame.DisplayId;
                }
                else
                {
                    mGrid[(int)VDynamicColumns.colFrameID, iRow].Value = frame.FrameID.ToString();
                }

                uint cycOffset = (uint)this.GetCycleOffset(iRow);
                uint cycRepetition = (uint)this.GetCycleRepetition(iRow);

                // The offset is reduced into 0..repetition-1; GetCycleRepetition never returns 0,
                // so the modulo has a nonzero divisor.
                cycOffset %= cycRepetition;

                mGrid[(int)VDynamicColumns.colCycleOffset, iRow].Value = cycOffset.ToString();

                // On VN hardware this reads colPayloadLength, so the hidden maximum column mirrors
                // the length.
                uint PayloadLengthMax = (uint)this.GetPayloadLengthMax(iRow);   //not VN
                mGrid[(int)VDynamicColumns.colMaxPayloadLength, iRow].Value = PayloadLengthMax.ToString();

                uint PayloadLength = (uint)this.GetPayloadLength(iRow); //XL uint
                mGrid[(int)VDynamicColumns.colCurPayloadLength, iRow].Value = PayloadLength.ToString();
                mGrid[(int)VDynamicColumns.colPayloadLength, iRow].Value = PayloadLength.ToString();  // VN uint, 1-254

                // Before a measurement, invalid rows are always painted as errors; during a
                // measurement, only rows not on the bus are, and their buttons are disabled too.
                if (!frame.Valid)
                {
                    if (!mProvider.IsMeasurementStarted())
                    {
                        RepaintRow(iRow, true, frame.ErrorText);
                    }
                    else
                    {
                        if (!IsFrameOnBus(mGrid.Rows[iRow]))
                        {
                            EnableGridButton(false, iRow);
                            RepaintRow(iRow, true, frame.ErrorText);
                        }
                    }
                }
                else
                {
                    RepaintRow(iRow, false, "");
                    if (mProvider.IsMeasurementStarted())
                    {
                        if (!IsFrameOnBus(mGrid.Rows[iRow]))
                        {
                            EnableGridButton(true, iRow, 0);
                            EnableGridButton(false, iRow, 1);
                        }
                    }
                }
                
            }

            /// <summary>
            /// Largest cleaned (evened, capped) payload length over all rows; 0 for an empty grid.
            /// </summary>
            private int GetMaxPayloadLength()
            {
                int iMax = 0;
                for (int i = 0; i < this.mGrid.RowCount; i++)
                {
                    int iPL = this.GetPayloadLength(i);
                    if (iPL > iMax)
                    {
                        iMax = iPL;
                    }
                }

                return iMax;
            }

            /// <summary>
            /// colAction holds the send button, so presses there or on headers (index -1) do not
            /// start a drag.
            /// </summary>
            private void OnMouseDown(object sender, MouseEventArgs e)
            {
                // only start drag if left button and not on header
                if (e.Button == MouseButtons.Left)
                {
                    // not over dragover :)
                    mIsDragOver = false;

                    // The hit test turns the press point into cell coordinates; header rows report
                    // index -1 and are rejected below.
                    DataGridView.HitTestInfo ht = mGrid.HitTest(e.X, e.Y);
                    // valid information
                    if (ht.ColumnIndex > (int)VDynamicColumns.colAction && ht.RowIndex >= 0)
                    {
                        // Both the row and the point are stored; OnMouseMove needs the point to
                        // tell a click from a drag.
                        mDragRowIndex = ht.RowIndex;
                        mMouseDownLocation = e.Location;
                    }
                    else
                        mDragRowIndex = -1;
                }
                else
                    mDragRowIndex = -1;
            }

            // we use mouse move instead of cell content click because of bigger drag area
            // only cell content click does not work for us
            private void OnMouseMove(object sender, MouseEventArgs e)
            {
                // Any movement with the left button held after a press on a data cell starts a
                // drag of that row's frame. A move without the left button clears the candidate,
                // so a new press is needed before the next drag.
                if (e.Button == MouseButtons.Left && mDragRowIndex != -1)
                {
                    // check if the mouse moved since the button was pressed
                    if (mMouseDownLocation != e.Location)
                    {
                        FrFrame frame = this.GetFrame(mDragRowIndex);
                        if (frame != null)
                        {
                            // not overdrag over yet
                            mIsDragOver = false;

                            // The drag flag is cleared first so a drop back onto this grid gets a
                            // fresh validity check in OnDragOver.
                            mDataExchangeServer.DragData(frame, mProvider);
                        }
                    }
                }
                else
                    mDragRowIndex = -1;
            }
            
            // called when dragging left this control
            private void OnDragLeave(object sender, EventArgs e)
            {
                // Clearing the latch lets the next entry into the grid check the drag data again.
                mIsDragOver = false;
            }

            private void OnDragOver(object sender, DragEventArgs e)
            {
                // Only the first DragOver of a pass parses the data; later events return before
                // changing the effect.
                if (mIsDragOver)
                    return;
                mIsDragOver = true;

                // check if we are internally dragging, this is not stopped by previous validation ...
                IDataObject data = e.Data as DataObject;
                // IsFrameDropData also fills DropedSymbols, which OnDragDrop later reads.
                if (this.IsFrameDropData(data))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }

            /// <summary>
            /// Adds one row for each symbol collected by the drag-over check. A symbol found in the
            /// database is imported with its full properties; one that is not is built from the
            /// symbol's slot, base cycle, repetition, channel mask and channel, with payload length
            /// 0. Any added row sets the modified flag, updates the payload and signal views for
            /// the selection, and triggers a refresh.
            /// </summary>
            private void OnDragDrop(object sender, DragEventArgs e)
            {
                mIsDragOver = false;

                bool change = false;
                foreach (VSymbolID symId in mDataExchangeClient.DropedSymbols)
                {
                    // check if this frame / pdu is on internal database
                    IFlexRayFrame frame = mProvider.DatabaseProvider.GetMessage(symId.DatabaseName, symId.MessageName, symId.NodeName, symId.Network);
                    if (frame != null)
                    {
                        AddFrame(frame, symId.Network);
                        change = true;
                    }
                    else // we have a valid but without informations frame (CGUI, import, ...)
                    {
                        FrFrame f = new FrFrame(true);
                        f.FrameID = symId.SlotId;
                        f.CycleOffset = symId.BaseCycle;
                        f.CycleRepetition = symId.Repetition;
                        f.ChannelMask = (uint)symId.ChannelMask;
                        f.Cluster = symId.Channel;
                        f.PayloadLength = 0;
                        this.AddFrame(f, true);
                        change = true;
                    }
                }

                // set VT modified only if one valid frame was added
                if (change)
                {
                    mProvider.SetModified();

                    if (mGrid.SelectedCells.Count > 0)
                    {
                        mMain.UpdateDynamicPayloadView(mGrid.SelectedCells[0].RowIndex);
                        mMain.UpdateDynamicSignalView(mGrid.SelectedCells[0].RowIndex);
                    }
                    this.Refresh();
                }
            }

            // verification for internal VTedit drag and drop
            // returns true, if frames from symsel or frame view could be dropped
            private bool IsFrameDropData(IDataObject data)
            {
                // Accepts only frame symbols whose slot lies beyond the cluster's static
                // slots, i.e. dynamic segment slots; any other symbol rejects the whole drop.
                int dataFormat = DragAndDrop.ExtractTransferFormat(data);
                // drag from symsel or internally from graphical view
                if (((dataFormat == 0) || (dataFormat == TransferFormat.LIST)))
                {
                    DragAndDrop.Drop(data, mDataExchangeClient);
                    if (mDataExchangeClient.DropedSymbols.Count == 0)
                    {
                        return false;
                    }

                    foreach (VSymbolID mySymId in mDataExchangeClient.DropedSymbols)
                    {
                        //Nogo for functionbus symbols and static slot IDs white dynamic segment
                        if (mySymId.Type != VSymbolType.stFrame)
                        {
                            return false;
                        }

                        ClusterParameter netParam = mProvider.GetClusterParameter(mySymId.Channel);

                        // The cluster parameters come from the symbol's own channel, so each
                        // symbol is checked against its own static slot count.
                        if (mySymId.SlotId <= netParam.numberStaticSlots)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return false;
            }
        #endregion

        #region events
        /// <summary>
        /// Stores the formatted text so OnCellEndEdit can compare the text after editing with the
        /// text before it.
        /// </summary>
        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell cell = mGrid[e.ColumnIndex, e.RowIndex];
            if (cell != null)
            {
                mOldCellValue = cell.FormattedValue.ToString();
            }
        }

        private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = mGrid[e.ColumnIndex, e.RowIndex];
            // Unchanged text ends the edit without touching the model.
            if(cell != null && cell.FormattedValue.ToString() == mOldCellValue)
            {
                return;
            }
            CellValueChanged(e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// Applies an edited cell to the model. The modified flag is set and the whole row is
        /// copied into its frame. During a measurement a payload length above the maximum is
        /// clamped. The button mode follows a send-flag change. The database name lookup is redone,
        /// and Refresh repaints the grid. Rows without a frame stop after the copy step.
        /// </summary>
        private void CellValueChanged(int ColumnIndex, int RowIndex)
        {
            mProvider.SetModified();

            UpdateFrameFromGUI(RowIndex);

            // get Frame from row
            FrFrame frame = this.GetFrame(RowIndex);
            if (frame == null)
            {
                return;
            }

            // set payload in case a column has changed (for arbitrary static frames)
            // test if payloadlength is to big
            if (ColumnIndex == (int)VDynamicColumns.colCurPayloadLength || ColumnIndex == (int)VDynamicColumns.colPayloadLength)
            {
                int iPayloadLength = (int)frame.PayloadLength;

                if (mProvider.IsMeasurementStarted())
                {
                    int iPayLoadLengthMax = (int)frame.PayloadLengthMax;
                    // Example: max 16 and 20 entered gives 16, written back into
                    // colCurPayloadLength.
                    if (iPayloadLength > iPayLoadLengthMax)
                    {
                        frame.PayloadLength = (uint)iPayLoadLengthMax;
                        mGrid[(int)VDynamicColumns.colCurPayloadLength, RowIndex].Value = iPayLoadLengthMax.ToString();
                    }
                }

                if (mGrid.SelectedCells.Count > 0)
                {
                    mMain.UpdateDynamicPayloadView(mGrid.SelectedCells[0].RowIndex);
                }

                // While a measurement is starting, a payload change stops here without the name
                // lookup and refresh below.
                if (mProvider.IsMeasurementStarting()) // when measurement is running this function is called while cycle offset is processed (RepaintGrid())
                {
                    return;
                }
            }

            // update Button for Hw (static / dynamic)
            if (ColumnIndex == (int)VDynamicColumns.colSendFlag) // Trigger Mode 
            {
                UpdateGridButtonMode(RowIndex, mProvider.IsVNHardware());
            }
            
            // Any column from colFrameID onward clears the name and repeats the database lookup
            // with the new cluster, ID, timing and mask.
            if (ColumnIndex > (int)VDynamicColumns.colName && ColumnIndex < (int)VDynamicColumns.colLast)
            {
                mGrid[(int)VDynamicColumns.colName, RowIndex].Value = "";
                if (frame != null)
                {
                    // retrieve dbFrame from database
                    IFlexRayFrame dbFrame = mProvider.GetMessage(frame.Cluster, frame.FrameID, frame.CycleOffset, frame.CycleRepetition, frame.ChannelMask);

                    // A change to frame ID, cycle offset, repetition, cluster or channel mask
                    // turns in-cycle-repetition mode off; if it had been on, the button mode is
                    // refreshed to match.
                    if (ColumnIndex >= (int)VDynamicColumns.colFrameID && ColumnIndex <= (int)VDynamicColumns.colChannelMask)
                    {
                        // update frame properties from database
                        bool bIsInCycleRepetition = frame.InCycleRepetition;
                        frame.UseInCycleRepetition(dbFrame, false);
                        if (bIsInCycleRepetition)
                        {
                            UpdateGridButtonMode(RowIndex, mProvider.IsVNHardware());
                        }

                    }
                    else
                    {
                        // change interpertation how we map messages to frames
                        frame.UseInCycleRepetition(dbFrame, frame.InCycleRepetition);
                    }
                    mGrid[(int)VDynamicColumns.colName, RowIndex].Value = frame.DisplayName;
                }
                mMain.UpdateDynamicSignalView(mGrid.SelectedCells[0].RowIndex);
            }

            // redraw dynamic grid
            this.Refresh();
        }

        /// <summary>
        /// Checkbox and combobox changes are committed at once and passed straight to
        /// CellValueChanged, so a single click takes effect without leaving the cell.
        /// </summary>
        private void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // needed so checkboxes / combobox react on single mouse click 
            if (mGrid.CurrentCell != null && (mGrid.CurrentCell is DataGridViewCheckBoxCell ||
                mGrid.CurrentCell is DataGridViewComboBoxCell))
            {
                // flush change to grid selected cell
                mGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);

                // call data change listener, since valuechanged is not fired for checkbox
                CellValueChanged(mGrid.CurrentCell.ColumnIndex, mGrid.CurrentCell.RowIndex);
            }
        }

        /// <summary>
        /// Update Payload of the selected frame
        /// </summary>
        /// <param name="iMaxPayload">maximum payload length</param>
        /// <param name="iPayloadByteNr">payload byte number (starting with 1)</param>
        /// <param name="iValue">new payload byte value</param>
        public bool UpdatePayload(int iMaxPayload, int iPayloadByteNr, byte iValue)
        {
            // update only if we have an active additional value from user
            if (this.mGrid.SelectedCells.Count > 0 && mGrid.Rows[mGrid.SelectedCells[0].RowIndex].Tag != null)
            {
                FrFrame frame = (FrFrame)mGrid.Rows[mGrid.SelectedCells[0].RowIndex].Tag;
                if (frame == null)
                {
                    return false;
                }
                byte[] payload = frame.GetPayload();
                // iPayloadByteNr counts from 1, so byte 1 is written to index 0; no check against
                // the payload length is made here.
                payload[iPayloadByteNr - 1] = iValue;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Make sure all changes are current
        /// </summary>
        public void EndEdit()
        {
            // Only a cell that is currently being edited is committed; CellValueChanged then runs
            // even if the value did not change, which at least sets the modified flag.
            if (mGrid.CurrentCell != null && mGrid.CurrentCell.IsInEditMode)
            {
                // flush change to grid selected cell
                mGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);

                // call data change listener (only needed for setting modified flag)
                CellValueChanged(mGrid.CurrentCell.ColumnIndex, mGrid.CurrentCell.RowIndex);

                // Focus goes back to the grid after the commit.
                mGrid.Focus();
            }
        }

        /// <summary>
        /// Replaces all rows with the frames in list, each of which must be an FrFrame. Rows.Clear
        /// does not raise UserDeletedRow, so DynamicFrames is left untouched, and AddFrame is told
        /// not to add the frames to it. Because the grid starts empty, list index i equals the new
        /// row index passed to UpdateGridButtonMode.
        /// </summary>
        public void AddFrames(System.Collections.ArrayList list)
        {
            mGrid.Rows.Clear();

            bool bIsVNHardware = mProvider.IsVNHardware();
            for (int i = 0; i < list.Count; i++)
            {
                FrFrame frame = (FrFrame)list[i];
                this.AddFrame(frame, false);
                UpdateGridButtonMode(i, bIsVNHardware);
            }
        }

        /// <summary>
        /// Enables or disables the whole split cell, both halves together.
        /// </summary>
        private void EnableGridButton(bool bEnable, int iRow)
        {
            const int iButtonColIndex = (int)VDynamicColumns.colAction;

            DataGridViewSplitIconButtonCell cell = (DataGridViewSplitIconButtonCell)(mGrid.Rows[iRow].Cells[iButtonColIndex]);
            cell.Enabled = bEnable;
            mGrid.InvalidateColumn((int)VDynamicColumns.colAction);
        }

        /// <summary>
        /// Enables a single half of the split cell: index 0 is send and index 1 is stop, as
        /// ButtonClick interprets them.
        /// </summary>
        private void EnableGridButton(bool bEnable, int iRow, int iButtonIndex)
        {
            const int iButtonColIndex = (int)VDynamicColumns.colAction;

            DataGridViewSplitIconButtonCell cell = (DataGridViewSplitIconButtonCell)(mGrid.Rows[iRow].Cells[iButtonColIndex]);
            cell.Enable(iButtonIndex, bEnable);
            mGrid.InvalidateColumn((int)VDynamicColumns.colAction);
        }

        /// <summary>
        /// Reapplies the column layout set in Init for the current hardware, then sets the button
        /// mode of every row, because VN hardware uses split buttons for time-triggered frames.
        /// </summary>
        public void OnChipFlexRayCfgChanged()
        {
            bool bIsVNHardware = mProvider.IsVNHardware();
            bool bIsFCC2Hardware = mProvider.IsFCC2Hardware();
            if (bIsVNHardware)
            {
                mGrid.Columns[(int)VDynamicColumns.colPayloadLength].Visible = true;
                mGrid.Columns[(int)VDynamicColumns.colCurPayloadLength].Visible = false;
                mGrid.Columns[(int)VDynamicColumns.colMaxPayloadLength].Visible = false;
            }
            else if (bIsFCC2Hardware)
            {
                mGrid.Columns[(int)VDynamicColumns.colPayloadLength].Visible = false;
                mGrid.Columns[(int)VDynamicColumns.colCurPayloadLength].Visible = true;
                mGrid.Columns[(int)VDynamicColumns.colMaxPayloadLength].Visible = true;
            }
            else
            {
                mGrid.Columns[(int)VDynamicColumns.colPayloadLength].Visible = false;
                mGrid.Columns[(int)VDynamicColumns.colCurPayloadLength].Visible = true;
                mGrid.Columns[(int)VDynamicColumns.colMaxPayloadLength].Visible = true;
            }

            foreach (DataGridViewRow row in mGrid.Rows)
            {
                UpdateGridButtonMode(row.Index, bIsVNHardware);
            }
        }

        /// <summary>
        /// With a selection, the payload and signal views follow the first selected cell. On VN
        /// hardware with the block enabled during a measurement, delete is offered only when the
        /// first selected row is not on the bus. Without a selection, both views are pointed at row
        /// 0.
        /// </summary>
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if (mGrid.SelectedRows.Count > 0)
            {
                if (mGrid.SelectedCells.Count > 0)
                {
                    mMain.UpdateDynamicPayloadView(mGrid.SelectedCells[0].RowIndex);
                    mMain.UpdateDynamicSignalView(mGrid.SelectedCells[0].RowIndex);
                }
                //Delete frame possible except on bus frames
                if (mProvider.IsVNHardware() && mProvider.IsMeasurementStarted() && mProvider.IsBlockEnabled()) 
                {
                    //enable delete frame in FlexRay panel and Graphical view for not on bus frames
                    if (!IsFrameOnBus(mGrid.SelectedRows[0]))
                    {
                        mMain.btnDeleteRowDynamic.Enabled = true;
                    }
                    else
                    {
                        mMain.btnDeleteRowDynamic.Enabled = false;
                    }
                }
            }
            else
            {
                mMain.UpdateDynamicPayloadView(0);
                mMain.UpdateDynamicSignalView(0);
            }
        }

        /// <summary>
        /// Runs before a user deletion and cancels it for a frame on the bus during a measurement,
        /// the same rule DeleteRow applies to the delete button.
        /// </summary>
        private void OnRowDeleting(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (mProvider.IsMeasurementStarted())
            {
                if (IsFrameOnBus(e.Row))
                {
                    e.Cancel = true;
                }
            }

        }

        /// <summary>
        /// Fires when the user starts the grid's new row; the cells are filled from the row's
        /// frame, which also adds the frame to DynamicFrames.
        /// </summary>
        private void OnDefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            InsertDefaultValues(e.Row);
        }

        /// <summary>
        /// Sorting moves rows, and the colors, buttons and normalized values are applied by row
        /// index, so the whole grid is refreshed.
        /// </summary>
        private void Sorted(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Does nothing unless the block is enabled and a measurement is running. Index 1 stops the
        /// frame, puts the row back to editable and resets every other time-triggered row with the
        /// same ID, cycle offset, repetition, cluster and mask. Index 0 sends a valid frame;
        /// afterwards, on VN hardware, the row and its matching rows are shown as sent, or reset if
        /// the sent frame was event-triggered and the other was time-triggered.
        /// </summary>
        private void ButtonClick(object sender, SplitIconButtonEventArgs e)
        {
            if (mProvider.IsBlockEnabled())
            {
                if (mProvider.IsMeasurementStarted())
                {
                    if (e.ButtonIndex == 1) // disable event triggered, Send button
                    {
                        FrFrame frame = this.GetFrame(e.RowIndex);
                        if (frame == null)
                        {
                            return;
                        }

                        // Stop takes the same parameter set as send, including flags and payload.
                        mProvider.StopFrame(frame.FrameID, frame.ChannelMask, frame.Cluster, 
                            frame.PayloadLength, frame.CycleOffset,frame.CycleRepetition, frame.Flags, frame.GetPayload());
                        UpdateRow(frame, e.RowIndex, false);
                        // A stopped frame is off the bus, so deleting it is allowed again.
                        mMain.btnDeleteRowDynamic.Enabled = true;


                        for (int idyn = 0; idyn < mGrid.RowCount; idyn++ )
                        {
                            FrFrame otherFrame = GetFrame(idyn);
                            if ((e.RowIndex != idyn) && otherFrame != null && frame.FrameID == otherFrame.FrameID && (otherFrame.Valid) &&
                                    (otherFrame.CycleOffset == frame.CycleOffset) && (otherFrame.CycleRepetition == frame.CycleRepetition) &&
                                    (!otherFrame.EventTriggered) && (!frame.EventTriggered) && (otherFrame.Cluster == frame.Cluster) 
                                    && (otherFrame.ChannelMask == frame.ChannelMask)) //All parameters equal instead of event trigger
                            {
                                    UpdateRow(otherFrame, idyn, false);
                            }  

                        }
                        this.Refresh();   
                    }
                    else // enable event triggered, Send! button
                    {
                        FrFrame frame = this.GetFrame(e.RowIndex);
                        if (frame == null)
                        {
                            return;
                        }

                        // just use if valid
                        if (!frame.Valid)
                        {
                            return;
                        }
                        //Hardware check - if the dynamic frames are used in valid sslots XL blocked 
                        if (mProvider.IsVNHardware() && frame.InCycleRepetition && (!frame.OnBus))
                        {
                            // On VN hardware an in-cycle-repetition frame not yet on the bus is
                            // sent once for each of its slot IDs; every other case sends once with
                            // FrameID.
                            foreach (uint SID in frame.SlotIds)
                            {
                                mProvider.SendFrame(SID, frame.ChannelMask, frame.Cluster,
                                                frame.PayloadLength, frame.CycleOffset, frame.CycleRepetition, frame.Flags, frame.GetPayload());
                            }
                        }
                        else
                        {
                            mProvider.SendFrame(frame.FrameID, frame.ChannelMask, frame.Cluster,
                                                frame.PayloadLength, frame.CycleOffset, frame.CycleRepetition, frame.Flags, frame.GetPayload());
                        }
                        // Only VN hardware updates row state after a send.
                        if (mProvider.IsVNHardware()) // VN, static frames are disabled, only update dynamic frames
                        {
                            UpdateRow(frame, e.RowIndex, true);
                            if (!frame.EventTriggered)   //Remove delete possibility at dynaimc frame if time triggerd frame was send
                            {
                                mMain.btnDeleteRowDynamic.Enabled = false;
                            }

                            for (int idyn = 0; idyn < mGrid.RowCount; idyn++ )
                            {
                                FrFrame otherFrame = GetFrame(idyn);
                                if ((e.RowIndex != idyn)  && otherFrame != null && frame.FrameID == otherFrame.FrameID && (otherFrame.Valid) &&
                                        (otherFrame.CycleOffset == frame.CycleOffset) && (otherFrame.CycleRepetition == frame.CycleRepetition) &&
                                        (otherFrame.Cluster == frame.Cluster) && (otherFrame.ChannelMask == frame.ChannelMask) && otherFrame != null)
                                {
                                    if ((!frame.EventTriggered) && (!otherFrame.EventTriggered)) //All parameters equal
                                    {
                                       UpdateRow(otherFrame, idyn, true);
                                    }
                                    else if ((frame.EventTriggered) && (!otherFrame.EventTriggered))
                                    {
                                        UpdateRow(otherFrame, idyn, false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Numeric columns compare parsed ints, with unparsable or null values counting as 0.
        /// Boolean columns sort false before true. Other columns use string.Compare on the text
        /// when both values are present. Whenever the result is 0, or a value is null in a text
        /// column, Handled is set to false so the grid's own comparison decides.
        /// </summary>
        private void SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            e.Handled = true;
            if (e.Column.Index == (int)VDynamicColumns.colFrameID || e.Column.Index == (int)VDynamicColumns.colCycleOffset
                || e.Column.Index == (int)VDynamicColumns.colCycleRepetition || e.Column.Index == (int)VDynamicColumns.colCluster
                || e.Column.Index == (int)VDynamicColumns.colPayloadLength || e.Column.Index == (int)VDynamicColumns.colMaxPayloadLength
                || e.Column.Index == (int)VDynamicColumns.colCurPayloadLength)
            {
                int iCellVal1 = 0, iCellVal2 = 0;
                if (e.CellValue1 != null)
                {
                    int.TryParse(e.CellValue1.ToString(), out iCellVal1);
                }

                if (e.CellValue2 != null)
                {
                    int.TryParse(e.CellValue2.ToString(), out iCellVal2);
                }

                if (iCellVal1 < iCellVal2)
                    e.SortResult = -1;
                else if (iCellVal1 > iCellVal2)
                    e.SortResult = 1;
                else
                {
                    e.SortResult = 0;
                    // Equal numbers are handed back to the grid's default comparison instead of
                    // being declared equal.
                    e.Handled = false;
                }
            }
            else if (e.Column.Index == (int)VDynamicColumns.colPayloadPreamble || e.Column.Index == (int)VDynamicColumns.colInitialUpdate)
            {
                bool val1 = false, val2 = false;
                if (e.CellValue1 != null)
                {
                    val1 = bool.Parse(e.CellValue1.ToString());
                }

                if (e.CellValue2 != null)
                {
                    val2 = bool.Parse(e.CellValue2.ToString());
                }

                if (val1 == val2)
                {
                    e.SortResult = 0;
                    e.Handled = false;
                }
                else if (val1 && !val2)
                    e.SortResult = 1;
                else
                    e.SortResult = -1;
            }
            else if (e.CellValue1 != null && e.CellValue2 != null)
            {
                e.SortResult = string.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());

                if (e.SortResult == 0)
                    e.Handled = false;
            }
            else
                e.Handled = false;
        }
        #endregion

        #region private helper methods
            /// <summary>
            /// Builds a new event-triggered frame from a database frame and adds it to both the
            /// grid and DynamicFrames. Cycle offset and repetition come from the first
            /// AbsolutelyScheduledTimings entry, so the database frame needs at least one. The
            /// cluster is the channel number of the given network. The maximum payload length is
            /// set equal to the length. The name is set after InitInCycleRepetition.
            /// </summary>
            private void AddFrame(IFlexRayFrame dbFrame, string network)
            {
                bool isStartup;
                bool isSync;
                bool isPreamble;
                // Only the preamble flag is used; the frame is always marked as neither startup
                // nor sync.
                mProvider.DatabaseProvider.GetFrameFlags(dbFrame, out isStartup, out isSync, out isPreamble);

                FrFrame f = new FrFrame(true);
                f.FrameID = dbFrame.ID;
                f.CycleOffset = (uint)dbFrame.AbsolutelyScheduledTimings[0].BaseCycle;
				f.CycleRepetition = (uint)dbFrame.AbsolutelyScheduledTimings[0].CycleRepetition;
                f.Cluster = mProvider.GetApplicationChannel(network).ChannelNumber;
                f.ChannelMask = (uint)dbFrame.ChannelMask;
                f.Startup = false; // not startup frame
                f.Sync = false; // not sync frame
                f.InhibitLeadingColdstart = true; // not used
                f.PayloadPreamble = isPreamble;
                f.EventTriggered = true;    // dynamic frames are event triggered

                f.PayloadLength = (uint)dbFrame.PayLoadLength;
                f.PayloadLengthMax = f.PayloadLength;
                // setting Name and InCycleRepetition property will update all other values
                f.InitInCycleRepetition(dbFrame);
                f.Name = dbFrame.Name.ToString();

                // in internal format we use 0 = standard, 1 = channel A, 2 = channel B, 3 = channelAB
                // internal databases have 65535 (custom), 1 = channel A, 2 = channel B, 3 = channelAB
                // in this case there is no channel A/B relation, so we use channel A
                if (f.Cluster == 65535)
                {
                    // The custom cluster value is mapped to cluster 1, and the name is cleared.
                    f.Cluster = 1;
                    f.Name = "";
                }

                this.AddFrame(f, true);
            }

            /// <summary>
            /// Imports the frames picked in the symbol selection. Items with no database frame are
            /// skipped, but the modified flag, view update and refresh run whenever the selection
            /// returned any items.
            /// </summary>
            private void OnDatabaseDynamic(object sender, EventArgs e)
            {
                List<SymbolSelectionItem> messages = new List<SymbolSelectionItem>();
                mProvider.GetMessagesFromSymsel(messages);

                foreach (SymbolSelectionItem i in messages)
                {
                    IFlexRayFrame dbFrame = mProvider.DatabaseProvider.GetMessage(i);
                    if (dbFrame != null)
                    {
                        this.AddFrame(dbFrame, i.NetworkName);
                    }
                }

                // set VT modified only if one valid frame was added
                if (messages.Count > 0)
                {
                    mProvider.SetModified();

                    if (mGrid.SelectedCells.Count > 0)
                    {
                        mMain.UpdateDynamicPayloadView(mGrid.SelectedCells[0].RowIndex);
                        mMain.UpdateDynamicSignalView(mGrid.SelectedCells[0].RowIndex);
                    }
                    this.Refresh();
                }
            }
        #endregion
    }
}
