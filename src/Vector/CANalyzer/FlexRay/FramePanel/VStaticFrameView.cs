/*
 * Binds a DataGridView of static FlexRay frames to FrFrame objects. Each grid row carries its
 * FrFrame in Row.Tag, and the provider's StaticFrames collection holds the frames added through
 * the view. Frames arrive through AddFrames on reload, the add-row button, database symbol
 * selection or drag-and-drop. User edits flow from cell events into CellValueChanged, which copies
 * the row into its frame with UpdateFrameFromGUI and then calls Refresh to validate the model and
 * repaint every row. Hardware queries on the provider (IsVNHardware, IsFCC2Hardware, IsPex) decide
 * which columns are visible, whether the sync combo offers a fourth choice, which cells stay
 * editable during a measurement and how the send/stop split button behaves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Vector.CANalyzer;
using Vector.CANalyzer.DataExchange;
using DataGridViewSplitIconButtonControl;
using System.Windows.Forms.VisualStyles;
using Vector.COMdbLib;
using Vector.SymbolSelection;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    internal class VStaticFrameView
    {
        /// <summary>
        /// Grid passed in by the caller; Init subscribes to its events, and all other members read
        /// and write its cells by GridFrameColumn index.
        /// </summary>
        private DataGridView mGrid;
        private IProvider mProvider;
        private VMainApplication mMain;
        /// <summary>
        /// Formatted cell text captured in OnCellBeginEdit and compared in OnCellEndEdit, so an
        /// edit that leaves the text unchanged does not reach CellValueChanged.
        /// </summary>
        private string mOldCellValue;
        /// <summary>
        /// Parses dropped data in IsFrameDropData and keeps the result in DropedSymbols, which
        /// OnDragDrop reads later.
        /// </summary>
        private VDataExchangeClient mDataExchangeClient;
        /// <summary>
        /// Row under the last left press outside the action column, or -1; OnMouseMove starts a
        /// drag only while this is not -1.
        /// </summary>
        private int mDragRowIndex;
        /// <summary>
        /// Press position; moving the mouse away from it while the left button is held starts the
        /// drag.
        /// </summary>
        private Point mMouseDownLocation;
        /// <summary>
        /// Set on the first DragOver of a drag so the drop data is inspected only once; DragLeave,
        /// DragDrop, a new mouse press and the start of a new drag clear it.
        /// </summary>
        private bool mIsDragOver;
        /// <summary>
        /// Source side of drag-and-drop: OnMouseMove hands it the frame being dragged. It is
        /// created before the client because the client's constructor takes it.
        /// </summary>
        private VDataExchangeServer mDataExchangeServer;

        #region Enums

        /// <summary>
        /// Each member's numeric value is used as the grid column index, so the grid's columns must
        /// be laid out in exactly this order; enLength is the last column and bounds the loops over
        /// editable columns.
        /// </summary>
        enum GridFrameColumn
        {
            enAction,
            enName,
            enFrameID,
            enCycleOffset,
            enCycleRep,
            enCluster,
            enChannelMask,
            enSync,
            enNF,
            enPayloadPreambel,
            enSendFlag,
            enInitUpdate,
            enLength
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="provider">Interface to the application.</param>
        /// <param name="control">The panel container.</param>
        public VStaticFrameView(IProvider provider, DataGridView control, VMainApplication main)
        {
            // No drag check has run yet, so the first DragOver must inspect its data.
            mIsDragOver = false;

            mGrid = control;
            mProvider = provider;
			mMain = main;
            // The server is created first because the client is built around it.
            mDataExchangeServer = new VDataExchangeServer();
            mDataExchangeClient = new VDataExchangeClient(mProvider, mDataExchangeServer);
            // -1 means no row is armed for dragging.
            mDragRowIndex = -1;

            // Init reads mProvider, mMain and mGrid, so it has to run after all fields are
            // assigned.
            Init();
        }

        /// <summary>
        /// Rows whose Tag is not an FrFrame, such as the empty new-row line, are skipped.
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
        /// With bIgnore true, only frames that are invalid but flagged Sync become ignored and
        /// every other frame is cleared; with false, every frame is cleared. Refresh runs only if
        /// at least one frame was marked ignored.
        /// </summary>
        public void InitIgnoreFrames(bool bIgnore)
        {
            bool bRepaint = false;
            foreach (DataGridViewRow row in mGrid.Rows)
            {
                FrFrame frame = GetFrame(row.Index);
                if (frame != null)
                {
                    if (bIgnore)
                    {
                        if (!frame.Valid && frame.Sync)
                        {
                            SetIgnoreFrame(row, true);
                            bRepaint = true;
                        }
                        else
                        {
                            SetIgnoreFrame(row, false);
                        }
                    }
                    else
                    {
                        SetIgnoreFrame(row, false);
                    }
                }
            }

            if (bRepaint)
            {
                Refresh();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns 0 for an empty (null) cell, the parsed number for numeric text and -1 for text
        /// that does not parse: "12" gives 12, null gives 0, "x" gives -1. Callers treat a negative
        /// result as a request to fall back to another value.
        /// </summary>
        private int GetIntValue(int iColIndex, int iRowIndex)
        {
            int iValue = 0;
            if((mGrid[iColIndex, iRowIndex].Value != null) && (!int.TryParse(mGrid[iColIndex, iRowIndex].Value.ToString(), out iValue)))
            {
                return -1;
            }
            return iValue;
        }

        /// <summary>
        /// An empty or unparseable cell reads as false; checkbox values turn into "True" or "False"
        /// through ToString, and bool.TryParse accepts both.
        /// </summary>
        private bool GetBoolValue(int iColIndex, int iRowIndex)
        {
            bool bValue = false;
            if (mGrid[iColIndex, iRowIndex].Value != null)
            {
                bool.TryParse(mGrid[iColIndex, iRowIndex].Value.ToString(), out bValue);
            }
            return bValue;
        }

        private string GetStringValue(int iColIndex, int iRowIndex)
        {
            string sValue = "";
            if (mGrid[iColIndex, iRowIndex].Value != null)
            {
                sValue = mGrid[iColIndex, iRowIndex].Value.ToString();
            }
            return sValue;
        }

        /// <summary>
        /// Returns 0 when the indices lie past the grid, when the cell is empty, or when the text
        /// is not a number from 0 to 255, so "300" also gives 0.
        /// </summary>
        private byte GetByteValue(int iColIndex, int iRowIndex)
        {
        	byte iValue = 0;
			if (iColIndex < mGrid.ColumnCount && iRowIndex < mGrid.RowCount && mGrid[iColIndex, iRowIndex].Value != null)
			{
				byte.TryParse(mGrid[iColIndex, iRowIndex].Value.ToString(), out iValue);
			}
            return iValue;
        }

        private string GetName(int iRowIndex)
        {
            int iColIndex = (int)GridFrameColumn.enName;
            return GetStringValue(iColIndex, iRowIndex);
        }

        /// <summary>
        /// If the ID text does not parse, the frame's current FrameID is kept, or 0 when the row
        /// has no frame; for example "abc" on a frame with ID 5 yields 5.
        /// </summary>
        private int GetFrameID(int iRowIndex)
        {
            FrFrame frame = mGrid.Rows[iRowIndex].Tag as FrFrame;

            int iColIndex = (int)GridFrameColumn.enFrameID;
            int value = GetIntValue(iColIndex, iRowIndex);
            if (value < 0)
            {
                value = frame != null ? (int)frame.FrameID : 0;
            }
            return value;
        }

        private int GetCycleOffset(int iRowIndex)
        {
            int iColIndex = (int)GridFrameColumn.enCycleOffset;
            return GetIntValue(iColIndex, iRowIndex);
        }

        /// <summary>
        /// A repetition of 0, which includes an empty cell, is turned into 1; the -1 from
        /// unparseable text passes through unchanged.
        /// </summary>
        private int GetCycleRepetition(int iRowIndex)
        {
            int iColIndex = (int)GridFrameColumn.enCycleRep;
            int value = GetIntValue(iColIndex, iRowIndex);
            if (value == 0)
            {
                return 1;
            }
            return value;
        }

        /// <summary>
        /// Same parsing rules as GetIntValue: 0 for an empty cell, -1 for text that does not parse.
        /// </summary>
        private int GetCluster(int iRowIndex)
        {
            int iColIndex = (int)GridFrameColumn.enCluster;
            int value = GetIntValue(iColIndex, iRowIndex);
            return value;
        }

        private string GetChannelMask(int iRowIndex)
        {
            int iColIndex = (int)GridFrameColumn.enChannelMask;
            return GetStringValue(iColIndex, iRowIndex);
        }

        /// <summary>
        /// The sync combo items are indexed by VSyncFlags: none, sync, startup, "Startup, LCS".
        /// kStartupLCS only exists on VN/FCC2 hardware. Startup is true for kStartup or kStartupLCS.
        /// </summary>
        private bool GetStartup(int iRowIndex)
        {
            int iColIndex = (int)GridFrameColumn.enSync;
            DataGridViewComboBoxCell combo = mGrid[iColIndex, iRowIndex] as DataGridViewComboBoxCell;
            if ((combo != null) && (combo.Value != null))
            {
                // The index is found by matching the displayed text against the combo items, so
                // the item order must follow VSyncFlags; text that matches no item gives -1, which
                // reads as not startup.
                int i = combo.Items.IndexOf(combo.Value.ToString());
                if ((i == (int)VSyncFlags.kStartup) || (i == (int)VSyncFlags.kStartupLCS))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sync is true for the sync, startup and "Startup, LCS" choices, so any startup frame is
        /// also a sync frame; only kNone or unmatched text gives false.
        /// </summary>
        private bool GetSync(int iRowIndex)
        {
            int iColIndex = (int)GridFrameColumn.enSync;
            DataGridViewComboBoxCell combo = mGrid[iColIndex, iRowIndex] as DataGridViewComboBoxCell;
            if ((combo != null) && (combo.Value != null))
            {
                int i = combo.Items.IndexOf(combo.Value.ToString());
                if ((i == (int)VSyncFlags.kStartup) || (i == (int)VSyncFlags.kStartupLCS) || (i == (int)VSyncFlags.kSync))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True only for the "Startup, LCS" choice; UpdateFrameFromGUI stores the negation as
        /// InhibitLeadingColdstart.
        /// </summary>
        private bool GetLeadingColdstart(int iRowIndex)
        {
            int iColIndex = (int)GridFrameColumn.enSync;
            DataGridViewComboBoxCell combo = mGrid[iColIndex, iRowIndex] as DataGridViewComboBoxCell;
            if ((combo != null) && (combo.Value != null))
            {
                int i = combo.Items.IndexOf(combo.Value.ToString());
                if (i == (int)VSyncFlags.kStartupLCS)
                {
                    return true;
                }
            }
            return false;
        }

        private bool GetNF(int iRowIndex)
        {
            int iColIndex = (int)GridFrameColumn.enNF;
            return GetBoolValue(iColIndex, iRowIndex);
        }

        private bool GetPayloadPreamble(int iRowIndex)
        {
            int iColIndex = (int)GridFrameColumn.enPayloadPreambel;
            return GetBoolValue(iColIndex, iRowIndex);
        }

        private bool GetInitialUpdate(int iRowIndex)
        {
            int iColIndex = (int)GridFrameColumn.enInitUpdate;
            return GetBoolValue(iColIndex, iRowIndex);
        }

        /// <summary>
        /// Returns the displayed text; UpdateFrameFromGUI compares it with STR_EVENTTRIGGERED to
        /// set EventTriggered.
        /// </summary>
        private string GetSendFlag(int iRowIndex)
        {
            int iColIndex = (int)GridFrameColumn.enSendFlag;
            return GetStringValue(iColIndex, iRowIndex);
        }

        /// <summary>
        /// Unparseable text falls back to the frame's current length (0 without a frame), and
        /// values above 254 fall back to the frame's length (254 without a frame). Odd results are
        /// then rounded up: "7" gives 8, "300" on a frame of length 16 gives 16, and "254" stays
        /// 254.
        /// </summary>
        private int GetPayloadLength(int iRowIndex)
        {
            FrFrame frame = mGrid.Rows[iRowIndex].Tag as FrFrame;

            int iColIndex = (int)GridFrameColumn.enLength;
            int value = GetIntValue(iColIndex, iRowIndex);
            if (value < 0)
            {
                value = frame != null ? (int)frame.PayloadLength : 0;
            }
            else if (value > 254)
            {
                value = frame != null ? (int)frame.PayloadLength : 254;
            }
            // Rounding up keeps valid input within 254, because the largest odd value that passes
            // the check above is 253, which becomes 254.
            if (value % 2 != 0)
            {
                value++;
            }
            return value;
        }

        /// <summary>
        /// Rebuilds the cluster choices of every row, for example after the number of configured
        /// channels has changed.
        /// </summary>
        public void UpdateClusterColumn()
        {
            for (int i = 0; i < mGrid.RowCount; ++i)
            {
                UpdateClusterCell(i);
            }
        }

        /// <summary>
        /// For each frame that is both Startup and Sync, this allows the leading coldstart and
        /// selects "Startup, LCS" when IsVNHardware reports true, otherwise the plain Startup item.
        /// </summary>
        public void ActivateLCS()
        {
            foreach (DataGridViewRow row in mGrid.Rows)
            {
                FrFrame frame = GetFrame(row.Index);
                if ((frame != null) && frame.Startup && frame.Sync)
                {
                    frame.InhibitLeadingColdstart = false;
                    DataGridViewComboBoxCell combo = row.Cells[(int)GridFrameColumn.enSync] as DataGridViewComboBoxCell;
                    if (combo != null)
                    {
                        if (mProvider.IsVNHardware())
                        {
                            // Requires the fourth item in the combo, which Init,
                            // OnChipFlexRayCfgChanged, AddFrame and InsertDefaultValues add on VN
                            // and FCC2 hardware.
                            combo.Value = combo.Items[(int)VSyncFlags.kStartupLCS].ToString();
                        }
                        else
                        {
                            combo.Value = combo.Items[(int)VSyncFlags.kStartup].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refills the cluster combo with the numbers 1 to ConfiguredChannels. A current value
        /// above that count is kept as an extra first item, so the cell never shows a value missing
        /// from its list: with ConfiguredChannels 2 and value 3 the items become 3, 1, 2.
        /// </summary>
        private void UpdateClusterCell(int iRow)
        {
            const int iCol = (int)GridFrameColumn.enCluster;
            int value = GetCluster(iRow);
            DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)mGrid[iCol, iRow];
            if (mGrid[iCol, iRow].IsInEditMode)   // re-instantiate and copy only if the cell is in edit mode.
            {
                // The editing cell is replaced by a new combo cell that keeps the same value, and
                // the old cell is disposed.
                combo.Dispose();
                combo = new DataGridViewComboBoxCell();
                combo.Value = value.ToString();
                mGrid[iCol, iRow] = combo;
            }
            combo.Items.Clear();
            // GetCluster has already read the value, so clearing the items above does not lose it.
            if (mMain.ConfiguredChannels < value)
            {
                combo.Items.Add(value.ToString());
                mGrid[iCol, iRow].Value = value.ToString();
            }
            for (int i = 1; i < mMain.ConfiguredChannels + 1; i++)
            {
                combo.Items.Add(i.ToString());
            }
            // Pushes the rebuilt item list into the editing control if one is open.
            mGrid.RefreshEdit();
        }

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
        /// Handles clicks on the action column's split button: index 1 stops the frame and any
        /// other index sends it. Nothing happens unless the block is enabled and a measurement is
        /// running.
        /// </summary>
        private void ButtonClick(object sender, DataGridViewSplitIconButtonControl.SplitIconButtonEventArgs e)
        {
            if ((!mProvider.IsBlockEnabled()) || (!mProvider.IsMeasurementStarted()))
            {
                return;
            }

            if (e.ButtonIndex == 1)     // stop
            {
                FrFrame frame = GetFrame(e.RowIndex);
                if (frame == null)
                {
                    return;
                }
                // Stop receives the same frame parameters as send, so the provider can identify
                // the transmission.
                mProvider.StopFrame(frame.FrameID, frame.ChannelMask,
                        frame.Cluster, frame.PayloadLength, frame.CycleOffset,
                        frame.CycleRepetition, frame.Flags, frame.GetPayload());
                UpdateRow(frame, e.RowIndex, false);
                // With the frame off the bus its row may be deleted again, except when IsPex
                // reports true.
                mMain.btnDeleteRowStatic.Enabled = mProvider.IsPex() ? false : true ;

                // Other rows with the same FrameID, cycle offset, repetition, cluster and channel
                // mask that are valid and not ignored are switched to the stopped state together
                // with this row.
                for (int j = 0; j < mGrid.RowCount; ++j)
                {
                    if (e.RowIndex != j)
                    {
                        FrFrame frame2 = GetFrame(j);
                        if ((frame2 != null) && (frame.FrameID == frame2.FrameID))
                        {
                            if ((frame2.Valid) && (!IsFrameIgnored(mGrid.Rows[j])) &&
                                (frame2.CycleOffset == frame.CycleOffset) &&
                                (frame2.CycleRepetition == frame.CycleRepetition) &&
                                (frame2.Cluster == frame.Cluster) &&
                                (frame2.ChannelMask == frame.ChannelMask))
                            {
                                UpdateRow(frame2, j, false);
                            }
                        }
                    }
                }
                Refresh();
            }
            else                        // send
            {
                FrFrame frame = GetFrame(e.RowIndex);
                if (frame == null)
                {
                    return;
                }
                // Invalid frames are never sent.
                if (!frame.Valid)
                {
                    return;
                }
                // On VN hardware a frame using in-cycle repetition that is not yet on the bus is
                // sent once for each slot in SlotIds instead of once under its FrameID.
                if (mProvider.IsVNHardware() && frame.InCycleRepetition && !frame.OnBus)
                {
                    foreach (uint slotId in frame.SlotIds)
                    {
                        mProvider.SendFrame(slotId, frame.ChannelMask,
                            frame.Cluster, frame.PayloadLength, frame.CycleOffset,
                            frame.CycleRepetition, frame.Flags, frame.GetPayload());
                    }
                }
                else
                {
                    mProvider.SendFrame(frame.FrameID, frame.ChannelMask,
                        frame.Cluster, frame.PayloadLength, frame.CycleOffset,
                        frame.CycleRepetition, frame.Flags, frame.GetPayload());
                }
                // Only on VN hardware does the row, and each matching row, switch to the on-bus
                // state after sending; on other hardware the grid state stays as it was.
                if (mProvider.IsVNHardware())
                {
                    UpdateRow(frame, e.RowIndex, true);
                    // A row on the bus cannot be deleted during a measurement, which matches the
                    // check in DeleteRow.
                    mMain.btnDeleteRowStatic.Enabled = false;
                    
                    for (int j = 0; j < mGrid.RowCount; ++j)
                    {
                        if (e.RowIndex != j)
                        {
                            FrFrame frame2 = GetFrame(j);
                            if ((frame2 != null) && (frame.FrameID == frame2.FrameID))
                            {
                                if ((frame2.Valid) && (!IsFrameIgnored(mGrid.Rows[j])) &&
                                    (frame2.CycleOffset == frame.CycleOffset) &&
                                    (frame2.CycleRepetition == frame.CycleRepetition) &&
                                    (frame2.Cluster == frame.Cluster) &&
                                    (frame2.ChannelMask == frame.ChannelMask))
                                {
                                    UpdateRow(frame2, j, true);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void Init()
        {
            // UserDeletingRow and UserDeletedRow fire only for deletions made by the user in the
            // grid; DeleteRow checks and updates the model by itself.
            mGrid.UserDeletingRow += new DataGridViewRowCancelEventHandler(OnRowDeleting);
            mGrid.SortCompare += new DataGridViewSortCompareEventHandler(OnSortCompare);
            mGrid.Sorted += new EventHandler(OnSorted);
            mGrid.UserDeletedRow += new DataGridViewRowEventHandler(OnRowDeleted);
            mGrid.RowsAdded += new DataGridViewRowsAddedEventHandler(OnRowsAdded);
            mGrid.CellBeginEdit += new DataGridViewCellCancelEventHandler(OnCellBeginEdit);
            mGrid.CellEndEdit += new DataGridViewCellEventHandler(OnCellEndEdit);
            mGrid.DefaultValuesNeeded += new DataGridViewRowEventHandler(OnDefaultValuesNeeded);
            mGrid.SelectionChanged += new EventHandler(OnSelectionChanged);
            // Lets checkbox and combo edits be committed as soon as they change, see
            // OnCurrentCellDirtyStateChanged.
            mGrid.CurrentCellDirtyStateChanged += new EventHandler(OnCurrentCellDirtyStateChanged);
            mGrid.MouseMove += new MouseEventHandler(OnMouseMove);
            mGrid.MouseDown += new MouseEventHandler(OnMouseDown);
            mGrid.DragLeave += new EventHandler(OnDragLeave);
            mGrid.DragOver += new DragEventHandler(OnDragOver);
        	mGrid.DragDrop += new DragEventHandler(OnDragDrop);
        	// The database button adds frames through OnDatabaseStatic.
        	mMain.btnDatabaseStatic.Click += new EventHandler(OnDatabaseStatic);

            // The NF column is shown only on VN hardware; the initial-update column is visible on
            // all hardware.
            if (mProvider.IsVNHardware())
            {
                mGrid.Columns[(int)GridFrameColumn.enNF].Visible = true;
                mGrid.Columns[(int)GridFrameColumn.enInitUpdate].Visible = true;
            }
            else
            {
                mGrid.Columns[(int)GridFrameColumn.enNF].Visible = false;
                mGrid.Columns[(int)GridFrameColumn.enInitUpdate].Visible = true;
            }

            // VN and FCC2 hardware offer a fourth sync choice, "Startup, LCS". The check on
            // Items.Count < kCount keeps it from being added twice when this runs again.
            if (mProvider.IsVNHardware() || mProvider.IsFCC2Hardware())
            {
                foreach (DataGridViewRow row in mGrid.Rows)
                {
                    DataGridViewComboBoxCell comboCell = row.Cells[(int)GridFrameColumn.enSync] as DataGridViewComboBoxCell;
                    if ((comboCell != null) && (comboCell.Items.Count < (int)VSyncFlags.kCount))
                    {
                        comboCell.Items.Add("Startup, LCS");
                        FrFrame frame = GetFrame(row.Index);
                        if ((frame != null) && frame.Startup && frame.Sync && !frame.InhibitLeadingColdstart)
                        {
                            comboCell.Value = comboCell.Items[(int)VSyncFlags.kStartupLCS].ToString();
                        }
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow row in mGrid.Rows)
                {
                    DataGridViewComboBoxCell comboCell = row.Cells[(int)GridFrameColumn.enSync] as DataGridViewComboBoxCell;
                    // Hardware without the fourth choice: any row that had "Startup, LCS" selected
                    // is moved to plain Startup first, so the value is still in the list when the
                    // item is removed.
                    if ((comboCell != null) && (comboCell.Value != null) && (comboCell.Items.Count == (int)VSyncFlags.kCount))
                    {
                        int iIndex = comboCell.Items.IndexOf(comboCell.Value.ToString());
                        if (iIndex == (int)VSyncFlags.kStartupLCS)
                        {
                            comboCell.Value = comboCell.Items[(int)VSyncFlags.kStartup].ToString();
                        }
                        comboCell.Items.RemoveAt((int)VSyncFlags.kStartupLCS);
                    }
                }
            }

            ((DataGridViewSplitIconButtonColumn)mGrid.Columns[(int)GridFrameColumn.enAction]).ButtonClicked +=
                    new DataGridViewSplitIconButtonControl.DataGridViewSplitIconButtonColumn.SplitIconButtonEventHandler(ButtonClick);

            // Header texts come from the localised Strings table and not from the designer.
            mGrid.Columns[(int)GridFrameColumn.enAction].HeaderText = Strings.STR_ACTION;
            mGrid.Columns[(int)GridFrameColumn.enName].HeaderText = Strings.STR_NAME;
            mGrid.Columns[(int)GridFrameColumn.enFrameID].HeaderText = Strings.STR_FRAMEID;
            mGrid.Columns[(int)GridFrameColumn.enCycleOffset].HeaderText = Strings.STR_CYCLEOFFSET;
            mGrid.Columns[(int)GridFrameColumn.enCycleRep].HeaderText = Strings.STR_CYCLEREP;
            mGrid.Columns[(int)GridFrameColumn.enCluster].HeaderText = Strings.STR_CLUSTER;
            mGrid.Columns[(int)GridFrameColumn.enChannelMask].HeaderText = Strings.STR_CHANMASK;
            mGrid.Columns[(int)GridFrameColumn.enSync].HeaderText = Strings.STR_SYNC;
            mGrid.Columns[(int)GridFrameColumn.enNF].HeaderText = Strings.STR_NF;
            mGrid.Columns[(int)GridFrameColumn.enPayloadPreambel].HeaderText = Strings.STR_PAYLOADPREAMBLE;
            mGrid.Columns[(int)GridFrameColumn.enSendFlag].HeaderText = Strings.STR_TRANSMISSIONFLAG;
            mGrid.Columns[(int)GridFrameColumn.enInitUpdate].HeaderText = Strings.STR_INITUPDATE;
            mGrid.Columns[(int)GridFrameColumn.enLength].HeaderText = Strings.STR_PAYLOADLENGTH;

            ((DataGridViewSplitIconButtonColumn)mGrid.Columns[(int)GridFrameColumn.enAction]).ImageListEnabled = mMain.imageListEnabled;
            ((DataGridViewSplitIconButtonColumn)mGrid.Columns[(int)GridFrameColumn.enAction]).ImageListDisabled= mMain.imageListDisabled;
        }
        
        /// <summary>
        /// A left press on a data cell right of the action column arms a drag from that row. Any
        /// other press, including one on a header (RowIndex -1) or on the button column, disarms
        /// it.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mIsDragOver = false;

                DataGridView.HitTestInfo hitTest = mGrid.HitTest(e.X, e.Y);

                // Remember the point where the mouse down occurred.
                if ((hitTest.ColumnIndex > (int)GridFrameColumn.enAction) && (hitTest.RowIndex >= 0))
                {
                    mDragRowIndex = hitTest.RowIndex;
                    mMouseDownLocation = new Point(e.X, e.Y);
                    return;
                }
            }
            mDragRowIndex = -1;
        }

        /// <summary>
        /// While the left button is held on an armed row, any move away from the press point by at
        /// least one pixel calls DragData with that row's frame; releasing the button or any other
        /// button state disarms the row.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && (mDragRowIndex != -1))
            {
                // When moving the mouse, if no drag operation should be started continue.
                if (mMouseDownLocation != new Point(e.X, e.Y))
                {
                    FrFrame frame = GetFrame(mDragRowIndex);
                    if (frame != null)
                    {
                        // Cleared so the first DragOver of the new drag inspects its data again.
                        mIsDragOver = false;
                        mDataExchangeServer.DragData(frame, mProvider);
                    }
                }
            }
            else
            {
                mDragRowIndex = -1;
            }
        }

        private void OnDragLeave(Object sender, EventArgs e)
        {
            mIsDragOver = false;
        }

        /// <summary>
        /// Only the first DragOver of a drag decides the effect; later calls return at once until
        /// DragLeave, DragDrop or a new press resets the flag.
        /// </summary>
        private void OnDragOver(Object sender, DragEventArgs e)
        {
            if (mIsDragOver)
            {
                return;
            }
            mIsDragOver = true;
            
            // IsFrameDropData also fills mDataExchangeClient.DropedSymbols, which OnDragDrop
            // relies on, so a drop is handled correctly only after this check has run.
            IDataObject data = (DataObject)e.Data;
            if (IsFrameDropData(data))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Works on the symbols parsed during DragOver, not on e.Data. A symbol found in the
        /// database goes through AddFrame(IFlexRayFrame, string), which may refuse sync frames
        /// during a measurement. A symbol not found there becomes a plain frame built from its
        /// slot, base cycle, repetition, channel mask and channel, and this frame is always added.
        /// </summary>
        private void OnDragDrop(Object sender, DragEventArgs e)
        {
            mIsDragOver = false;

            bool bFramesAdded = false;
            foreach(VSymbolID symbolId in mDataExchangeClient.DropedSymbols)
            {
            	IFlexRayFrame dbFrame = mProvider.DatabaseProvider.GetMessage(
                    symbolId.DatabaseName,
                    symbolId.MessageName,
                    symbolId.NodeName,
                    symbolId.Network);

                if (dbFrame != null)
                {                    
                    bFramesAdded |= AddFrame(dbFrame, symbolId.Network);
                }
                else
                {
                    FrFrame frame = new FrFrame(false);
                    frame.FrameID = symbolId.SlotId;
                    frame.CycleOffset = symbolId.BaseCycle;
                    frame.CycleRepetition = symbolId.Repetition;
                    frame.ChannelMask = (uint)symbolId.ChannelMask;
                    frame.Cluster = symbolId.Channel;
                    ClusterParameter cluster = mProvider.GetClusterParameter(frame.Cluster);
                    // The payload length is taken from the cluster's static payload length
                    // setting.
                    frame.PayloadLength = (uint)cluster.payloadLengthStatic;
                    AddFrame(frame, true);
                    bFramesAdded = true;
                }
            }

            // Only when a row was actually added is the configuration marked modified, the payload
            // and signal views are refreshed for the selected row, and the grid is repainted.
            if (bFramesAdded)
            {
                mProvider.SetModified();
                if (mGrid.SelectedCells.Count > 0)
                {
                    mMain.UpdateStaticPayloadView(mGrid.SelectedCells[0].RowIndex);
                    mMain.UpdateStaticSignalView(mGrid.SelectedCells[0].RowIndex);
                }
                Refresh();
            }
        }

        /// <summary>
        /// Accepts only transfer format 0 or LIST. It parses the data into DropedSymbols and
        /// succeeds only if the list is not empty and every symbol is a frame whose slot does not
        /// exceed its cluster's number of static slots; for example a slot of 60 in a cluster with
        /// 50 static slots rejects the whole drop.
        /// </summary>
        private bool IsFrameDropData(IDataObject data)
        {
            int iFormat = DragAndDrop.ExtractTransferFormat(data);
            if((iFormat == 0) || (iFormat == TransferFormat.LIST))
            {
                DragAndDrop.Drop(data, mDataExchangeClient);
                if (mDataExchangeClient.DropedSymbols.Count == 0)
                {
                    return false;
                }
                foreach (VSymbolID symbolId in mDataExchangeClient.DropedSymbols)
                {
                    if (symbolId.Type != VSymbolType.stFrame)
                    {
                        return false;
                    }
                    ClusterParameter cluster = mProvider.GetClusterParameter(symbolId.Channel);
                    if (symbolId.SlotId > cluster.numberStaticSlots)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Repeats the hardware-dependent column visibility and sync-combo changes made by Init
        /// after the chip's FlexRay configuration has changed, then resets every row's button mode
        /// for the current hardware.
        /// </summary>
        public void OnChipFlexRayCfgChanged()
        {
            if (mProvider.IsVNHardware())
            {
                mGrid.Columns[(int)GridFrameColumn.enNF].Visible = true;
                mGrid.Columns[(int)GridFrameColumn.enInitUpdate].Visible = true;
            }
            else
            {
                mGrid.Columns[(int)GridFrameColumn.enNF].Visible = false;
                mGrid.Columns[(int)GridFrameColumn.enInitUpdate].Visible = true;
            }

            if (mProvider.IsVNHardware() || mProvider.IsFCC2Hardware())
            {
                foreach (DataGridViewRow row in mGrid.Rows)
                {
                    DataGridViewComboBoxCell comboCell = row.Cells[(int)GridFrameColumn.enSync] as DataGridViewComboBoxCell;
                    // A count below kCount means the fourth choice is missing, so it is added
                    // once; a startup-and-sync frame that allows leading coldstart then shows it.
                    if ((comboCell != null) && (comboCell.Items.Count < (int)VSyncFlags.kCount))
                    {
                        comboCell.Items.Add("Startup, LCS");
                        FrFrame frame = GetFrame(row.Index);
                        if ((frame != null) && frame.Startup && frame.Sync && !frame.InhibitLeadingColdstart)
                        {
                            comboCell.Value = comboCell.Items[(int)VSyncFlags.kStartupLCS].ToString();
                        }
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow row in mGrid.Rows)
                {
                    DataGridViewComboBoxCell comboCell = row.Cells[(int)GridFrameColumn.enSync] as DataGridViewComboBoxCell;
                    if ((comboCell != null) && (comboCell.Value != null) && (comboCell.Items.Count == (int)VSyncFlags.kCount))
                    {
                        int iIndex = comboCell.Items.IndexOf(comboCell.Value.ToString());
                        if (iIndex == (int)VSyncFlags.kStartupLCS)
                        {
                            comboCell.Value = comboCell.Items[(int)VSyncFlags.kStartup].ToString();
                        }
                        comboCell.Items.RemoveAt((int)VSyncFlags.kStartupLCS);
                    }
                }
            }

            // Button mode depends on the hardware, so every row is redone after a hardware change.
            foreach (DataGridViewRow row in mGrid.Rows)
            {
                UpdateGridButtonMode(row.Index, mProvider.IsVNHardware());
            }
        }

        /// <summary>
        /// Clears the action cell's value and sets its split mode: split (send and stop) when
        /// bIsVNHardware is true, a single button otherwise. Rows without a frame are left
        /// untouched.
        /// </summary>
        private void UpdateGridButtonMode(int iRow, bool bIsVNHardware)
        {
            const int iCol = (int)GridFrameColumn.enAction;
            DataGridViewSplitIconButtonCell cell = (DataGridViewSplitIconButtonCell)mGrid[iCol, iRow];

            FrFrame frame = GetFrame(iRow);
            if (frame == null)
            {
                return;
            }

            if (bIsVNHardware)
            {
                if (frame.Sync)
                {
                    cell.Value = "";
                    cell.SplitMode = true;
                }
                else
                {
                    cell.Value = "";
                    cell.SplitMode = true;
                }
            }
            else
            {
                cell.Value = "";
                cell.SplitMode = false;
            }
        }


		/// <summary>
		/// For each row, the Name cell is cleared, the database message matching the frame's
		/// cluster, ID, offset, repetition and channel mask is looked up, the frame is bound to it
		/// with its current in-cycle-repetition setting, and DisplayName is shown. Rows without a
		/// frame end up with an empty name.
		/// </summary>
		public void UpdateMessageNames()
		{
			const int iCol = (int) GridFrameColumn.enName;
			for ( int j = 0; j < mGrid.Rows.Count; ++j )
			{
				mGrid[iCol, j].Value = "";
				FrFrame frame = GetFrame(j);
			    if (frame != null)
			    {
			        IFlexRayFrame message = mProvider.GetMessage(frame.Cluster, frame.FrameID,
			            frame.CycleOffset, frame.CycleRepetition, frame.ChannelMask);
			        frame.UseInCycleRepetition(message, frame.InCycleRepetition);
			        mGrid[iCol, j].Value = frame.DisplayName;
			    }
			}
		}

        /// <summary>
        /// Appends a row, attaches the frame as the row's Tag and writes every column from the
        /// frame. When add2Model is true the frame is also added to StaticFrames; AddFrames passes
        /// false because it rebuilds the grid from a list it is given.
        /// </summary>
        private void AddFrame(FrFrame theFrame, bool add2Model)
        {
            // The new row is taken to be the last row, so the grid's add-row line must be switched
            // off (InitButtons sets AllowUserToAddRows to false).
            mGrid.Rows.Add();
            int rowIndex = mGrid.Rows.Count - 1;

            // The fourth sync item must exist before the value below can be set to kStartupLCS.
            DataGridViewComboBoxCell syncCombo = mGrid[(int)GridFrameColumn.enSync, rowIndex] as DataGridViewComboBoxCell;
            if (syncCombo != null)
            {
                if (mProvider.IsVNHardware() || mProvider.IsFCC2Hardware())
                {
                    if (syncCombo.Items.Count < (int)VSyncFlags.kCount)
                    {
                        syncCombo.Items.Add("Startup, LCS");
                    }
                }
            }
            
            mGrid.Rows[rowIndex].Tag = theFrame;

            mGrid.Rows[rowIndex].Cells[(int)GridFrameColumn.enName].Value = theFrame.DisplayName;
            mGrid.Rows[rowIndex].Cells[(int)GridFrameColumn.enFrameID].Value = theFrame.DisplayId;
            mGrid.Rows[rowIndex].Cells[(int)GridFrameColumn.enCycleOffset].Value= theFrame.CycleOffset.ToString();
            mGrid.Rows[rowIndex].Cells[(int)GridFrameColumn.enCycleRep].Value = theFrame.CycleRepetition.ToString();
            mGrid.Rows[rowIndex].Cells[(int)GridFrameColumn.enCluster].Value = theFrame.Cluster.ToString();
            mGrid.Rows[rowIndex].Cells[(int)GridFrameColumn.enChannelMask].Value = theFrame.ChannelMaskString.ToString();

            // The sync choice is derived from the flags, and the flags are normalised to match it.
            // Startup with inhibit gives Startup; Startup without inhibit gives "Startup, LCS" on
            // VN hardware and Startup elsewhere, both forcing Sync on. Sync alone gives Sync with
            // Startup off and inhibit on; otherwise all three are cleared and kNone is shown.
            if (syncCombo != null)
            {
                if (theFrame.Startup && theFrame.InhibitLeadingColdstart)
                {
                    theFrame.Sync = true;
                    syncCombo.Value = syncCombo.Items[(int)VSyncFlags.kStartup].ToString();
                }
                else if (theFrame.Startup && !theFrame.InhibitLeadingColdstart)
                {
                    theFrame.Sync = true;
                    if (mProvider.IsVNHardware())
                    {
                        syncCombo.Value = syncCombo.Items[(int)VSyncFlags.kStartupLCS].ToString();
                    }
                    else
                    {
                        syncCombo.Value = syncCombo.Items[(int)VSyncFlags.kStartup].ToString();
                    }
                }
                else if (theFrame.Sync)
                {
                    theFrame.Startup = false;
                    theFrame.InhibitLeadingColdstart = true;
                    syncCombo.Value = syncCombo.Items[(int)VSyncFlags.kSync].ToString();
                }
                else
                {
                    theFrame.Startup = false;
                    theFrame.Sync = false;
                    theFrame.InhibitLeadingColdstart = true;
                    syncCombo.Value = syncCombo.Items[(int)VSyncFlags.kNone].ToString();
                }
            }

            mGrid.Rows[rowIndex].Cells[(int)GridFrameColumn.enNF].Value = theFrame.NF;
            mGrid.Rows[rowIndex].Cells[(int)GridFrameColumn.enPayloadPreambel].Value = theFrame.PayloadPreamble;
            mGrid.Rows[rowIndex].Cells[(int)GridFrameColumn.enInitUpdate].Value = theFrame.InitialUpdate;
            
            if (theFrame.EventTriggered)
            {
                mGrid.Rows[rowIndex].Cells[(int)GridFrameColumn.enSendFlag].Value = Strings.STR_EVENTTRIGGERED;
            }
            else
            {
                mGrid.Rows[rowIndex].Cells[(int)GridFrameColumn.enSendFlag].Value = Strings.STR_TIMETRIGGERED;
            }
            mGrid.Rows[rowIndex].Cells[(int)GridFrameColumn.enLength].Value = theFrame.PayloadLength.ToString();

            // Rows added with add2Model false are expected to belong to frames already held in the
            // model.
            if (add2Model)
            {
                mProvider.StaticFrames.Add(theFrame);
            }
        }

        /// <summary>
        /// Clears the grid first, so row i always holds list[i] and the button mode can be set by
        /// the same index. Each list entry must be an FrFrame, because of the cast.
        /// </summary>
        public void AddFrames(ArrayList list)
        {
            mGrid.Rows.Clear();
            bool bIsVNHardware = mProvider.IsVNHardware();
            for (int i = 0; i < list.Count; ++i)
            {
                FrFrame frame = (FrFrame)list[i];
                AddFrame(frame, false);
                UpdateGridButtonMode(i, bIsVNHardware);
            }
        }

        /// <summary>
        /// Rewrites every non-empty cell outside column 0 between decimal and hex text: with bHex
        /// true, "255" becomes "FF"; with false, "FF" becomes "255". Text that does not parse is
        /// written as 0.
        /// </summary>
        private void ConvertValues(DataGridView grid, bool bHex)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if ((cell.Value != null) && (cell.ColumnIndex != 0))
                    {
                        if (bHex)
                        {
                            uint dec = 0;
                            uint.TryParse(cell.EditedFormattedValue.ToString(), out dec);
                            cell.Value = Convert.ToString(dec, 16).ToUpper();
                        }
                        else
                        {
                            uint hex = 0;
                            uint.TryParse(cell.EditedFormattedValue.ToString(), System.Globalization.NumberStyles.HexNumber, null, out hex);
                            cell.Value = hex.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables the whole split button of a row, then invalidates the column so the
        /// change is painted.
        /// </summary>
        private void EnableGridButton(bool bEnable, int iRow)
        {
            const int iCol = (int)GridFrameColumn.enAction;
            DataGridViewSplitIconButtonCell cell = (DataGridViewSplitIconButtonCell)mGrid.Rows[iRow].Cells[iCol];
            cell.Enabled = bEnable;
            mGrid.InvalidateColumn((int)GridFrameColumn.enAction);
        }

        /// <summary>
        /// Enables or disables a single part of the split button: index 0 is send and index 1 is
        /// stop, as ButtonClick reads them.
        /// </summary>
        private void EnableGridButton(bool bEnable, int iRow, int iButtonIndex)
        {
            const int iCol = (int)GridFrameColumn.enAction;
            DataGridViewSplitIconButtonCell cell = (DataGridViewSplitIconButtonCell)mGrid.Rows[iRow].Cells[iCol];
            cell.Enable(iButtonIndex, bEnable);
            mGrid.InvalidateColumn((int)GridFrameColumn.enAction);
        }

        private bool IsFrameOnBus(DataGridViewRow row)
        {
            FrFrame frame = row.Tag as FrFrame;
            if (frame == null)
            {
                return false;
            }
            return frame.OnBus;
        }


        /// <summary>
        /// Disabling turns off the button in every row. Enabling leaves invalid or ignored frames
        /// disabled, turns on send only (not stop) for frames off the bus, and turns on the whole
        /// button for frames on the bus; rows without a frame are skipped.
        /// </summary>
        public void EnableGridButtons(bool bEnable)
        {
            if (!bEnable)
            {
                for (int rowindex = 0; rowindex < mGrid.Rows.Count; ++rowindex)
                {
                    const int iCol = (int)GridFrameColumn.enAction;
                    DataGridViewSplitIconButtonCell cell = (DataGridViewSplitIconButtonCell)mGrid.Rows[rowindex].Cells[iCol];
                    cell.Enabled = false;
                }
                mGrid.InvalidateColumn((int)GridFrameColumn.enAction);
                return;
            }

            for (int rowindex = 0; rowindex < mGrid.Rows.Count; ++rowindex)
            {
                FrFrame frame = GetFrame(rowindex);
                if(frame != null)
                {
                    const int iCol = (int)GridFrameColumn.enAction;
                    DataGridViewSplitIconButtonCell cell = (DataGridViewSplitIconButtonCell)mGrid.Rows[rowindex].Cells[iCol];

                    if ((!frame.Valid) || IsFrameIgnored(mGrid.Rows[rowindex]))
                    {
                        cell.Enabled = false;
                    }
                    else
                    {
                        if (!IsFrameOnBus(mGrid.Rows[rowindex]))
                        {
                            cell.Enable(0, true);
                            cell.Enable(1, false);
                        }
                        else
                        {
							cell.Enabled = true;
                        }
                    }
                }
            }
            mGrid.InvalidateColumn((int)GridFrameColumn.enAction);
        }

        /// <summary>
        /// Sets the sort mode of the Name through Length columns, and also of the main form's
        /// colCycleOffsetDyn column.
        /// </summary>
        public void EnableSorting(bool bEnable)
        {
			for (int i = (int)GridFrameColumn.enName; i <= (int)GridFrameColumn.enLength; ++i)
			{
				if ( !bEnable )
				{
				    mGrid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
				    mMain.colCycleOffsetDyn.SortMode = DataGridViewColumnSortMode.NotSortable;
				}
				else
				{
				    mGrid.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
				    mMain.colCycleOffsetDyn.SortMode = DataGridViewColumnSortMode.Automatic;
				}
			}
        }

        /// <summary>
        /// Prepares a newly added row: it reuses the row's frame, or creates one if Tag is empty,
        /// registers it in StaticFrames, sets the button's split mode for the hardware and fills
        /// every empty cell from the frame's defaults.
        /// </summary>
        private void InsertDefaultValues(DataGridViewRow row)
        {
            FrFrame frame = row.Tag as FrFrame;
            if (frame == null)
            {
                frame = new FrFrame(false);
                row.Tag = frame;
            }

            // Every call adds the row's frame to StaticFrames; AddRow and the DefaultValuesNeeded
            // event both go through here.
            mProvider.StaticFrames.Add(frame);

            if (mProvider.IsVNHardware())
            {
                ((DataGridViewSplitIconButtonCell)row.Cells[(int)GridFrameColumn.enAction]).SplitMode = true;
            }
            else
            {
                ((DataGridViewSplitIconButtonCell)row.Cells[(int)GridFrameColumn.enAction]).SplitMode = false;
            }

            if (row.Cells[(int)GridFrameColumn.enCycleOffset].Value == null)
            {
                row.Cells[(int)GridFrameColumn.enCycleOffset].Value = frame.CycleOffset.ToString();
            }
            if (row.Cells[(int)GridFrameColumn.enCycleRep].Value == null)
            {
                row.Cells[(int)GridFrameColumn.enCycleRep].Value = frame.CycleRepetition.ToString();
            }
            if (row.Cells[(int)GridFrameColumn.enCluster].Value == null)
            {
                row.Cells[(int)GridFrameColumn.enCluster].Value = frame.Cluster.ToString();
            }
            if (row.Cells[(int)GridFrameColumn.enChannelMask].Value == null)
            {
                row.Cells[(int)GridFrameColumn.enChannelMask].Value = frame.ChannelMaskString;
            }
            DataGridViewComboBoxCell comboCell = row.Cells[(int)GridFrameColumn.enSync] as DataGridViewComboBoxCell;
            if (comboCell != null)
            {
                // The kNone item already exists here. The LCS item is added only after the value is set.
                comboCell.Value = comboCell.Items[(int)VSyncFlags.kNone].ToString();
                if (mProvider.IsVNHardware() || mProvider.IsFCC2Hardware())
                {
                    if (comboCell.Items.Count < (int)VSyncFlags.kCount)
                    {
                        comboCell.Items.Add("Startup, LCS");
                    }
                }
            }
            if (row.Cells[(int)GridFrameColumn.enNF].Value == null)
            {
                row.Cells[(int)GridFrameColumn.enNF].Value = frame.NF;
            }
            if (row.Cells[(int)GridFrameColumn.enPayloadPreambel].Value == null)
            {
                row.Cells[(int)GridFrameColumn.enPayloadPreambel].Value = frame.PayloadPreamble;
            }
            if (row.Cells[(int)GridFrameColumn.enSendFlag].Value == null)
            {
                row.Cells[(int)GridFrameColumn.enSendFlag].Value = frame.EventTriggered ? Strings.STR_EVENTTRIGGERED : Strings.STR_TIMETRIGGERED;
            }
            if (row.Cells[(int)GridFrameColumn.enInitUpdate].Value == null)
            {
                row.Cells[(int)GridFrameColumn.enInitUpdate].Value = frame.InitialUpdate;
            }
            // Cluster numbers are 1-based in the parameter list. For example, cluster 2 with two
            // entries uses entry [1]'s static payload length if it is positive, while cluster 0 or
            // 3 keeps the frame's own length.
            int iCluster = (int)frame.Cluster;
            if ((iCluster > 0) && (mMain.ClusterParameterList.Count >= iCluster) && (mMain.ClusterParameterList[iCluster - 1] != null))
            {
                if (mMain.ClusterParameterList[iCluster - 1].payloadLengthStatic > 0)
                {
                    frame.PayloadLength = (uint)mMain.ClusterParameterList[iCluster - 1].payloadLengthStatic;
                    row.Cells[(int)GridFrameColumn.enLength].Value = frame.PayloadLength.ToString();
                }
                else
                {
                    row.Cells[(int)GridFrameColumn.enLength].Value = frame.PayloadLength.ToString();
                }
            }
            else
            {
                row.Cells[(int)GridFrameColumn.enLength].Value = frame.PayloadLength.ToString();
            }
        }

		/// <summary>
		/// Wird vom Plus-Button aufgerufen. Erzeugt eine neue Zeile in der Matrix.
		/// </summary>
		public void AddRow()
		{
            // Rows.Add raises RowsAdded, whose handler gives the new last row a fresh FrFrame, so
            // InsertDefaultValues finds the Tag already set.
            mProvider.SetModified();
            mGrid.Rows.Add();
			InsertDefaultValues(mGrid.Rows[mGrid.RowCount-1]);
			Refresh();

            // Update payload after Add Row button in panel doesn't select row -> so select it.
            if ((mGrid.Rows.Count == 1) && (mGrid.SelectedCells.Count > 0))
            {
                mMain.UpdateStaticPayloadView(mGrid.SelectedCells[0].RowIndex);
                mMain.UpdateStaticSignalView(mGrid.SelectedCells[0].RowIndex);
            }
		}

		/// <summary>
		/// Aufgerufen von VCANalyzer. Löscht die selektierte Zeile.
		/// </summary>
		public void DeleteRow()
		{
			// During a measurement a row on the bus, or a sync row that is not ignored, is kept;
			// OnRowDeleting applies the same rule when the user deletes rows in the grid.
			if ( mGrid.SelectedRows.Count > 0 )
			{
			    int row = mGrid.SelectedRows[0].Index;

                if (mProvider.IsMeasurementStarted())
                {
                    if (IsFrameOnBus(mGrid.SelectedRows[0]))
                    {
                        return;
                    }

                    if (GetSync(row) && !IsFrameIgnored(mGrid.SelectedRows[0]))
                    {
                        return;
                    }
                }

			    // The frame is taken from the model before the row is removed, while its Tag can
			    // still be reached.
			    FrFrame frame = mGrid.Rows[row].Tag as FrFrame;
                mProvider.StaticFrames.Remove(frame);
                mProvider.SetModified();
                	
				mGrid.Rows.RemoveAt(row);
				Refresh();
			}
		}

		private void OnSorted(Object sender, EventArgs e)
		{
			Refresh();
		}

		/// <summary>
		/// Runs after a deletion made by the user in the grid: the frame leaves the model and the
		/// remaining rows are validated again.
		/// </summary>
		private void OnRowDeleted(Object sender, DataGridViewRowEventArgs e)
		{
            FrFrame frame = e.Row.Tag as FrFrame;
            mProvider.StaticFrames.Remove(frame);
            mProvider.SetModified();
            Refresh();
		}

		/// <summary>
		/// Shows the selected row in the payload and signal views. During a VN measurement with the
		/// block enabled, the delete button is enabled only for a row that is off the bus and
		/// either not sync or ignored, and never when IsPex reports true. With no selection the
		/// views are shown for row 0.
		/// </summary>
		private void OnSelectionChanged(Object sender, EventArgs e)
		{
			if (mGrid.SelectedCells.Count > 0)
			{
			    mMain.UpdateStaticPayloadView(mGrid.SelectedCells[0].RowIndex);
		        mMain.UpdateStaticSignalView(mGrid.SelectedCells[0].RowIndex);

                if (mProvider.IsVNHardware() && mProvider.IsMeasurementStarted() && mProvider.IsBlockEnabled() && (mGrid.SelectedRows.Count > 0))
		        {
		            if (!IsFrameOnBus(mGrid.SelectedRows[0]) && (!GetSync(mGrid.SelectedRows[0].Index) || IsFrameIgnored(mGrid.SelectedRows[0])))
		            {
		                mMain.btnDeleteRowStatic.Enabled = mProvider.IsPex() ? false : true;
		            }
		            else
		            {
                        mMain.btnDeleteRowStatic.Enabled = false;
		            }
		        }
		        return;
			}

            mMain.UpdateStaticPayloadView(0);
            mMain.UpdateStaticSignalView(0);
		}

        /// <summary>
        /// Returns the selected frame.
        /// </summary>
        public FrFrame GetFrame()
        {
            // The frame of the first selected cell's row, or null when nothing is selected.
            if (mGrid.SelectedCells.Count > 0)
            {
                return GetFrame(mGrid.SelectedCells[0].RowIndex);
            }
            return null;
        }


        /// <summary>
        /// Returns null for an index at or past the row count, or when the row's Tag is not an
        /// FrFrame.
        /// </summary>
        public FrFrame GetFrame(int iRow)
        {
            if (mGrid.Rows.Count > iRow)
            {
                return mGrid.Rows[iRow].Tag as FrFrame;
            }
            return null;
        }

		/// <summary>
		/// Button initialisations for measurement start/end.
		/// </summary>
		public void InitButtons(bool bMeasurementStart)
		{
            // Order matters: IsPex locks everything first; then a measurement start with the block
            // disabled locks everything; only after that do hardware and measurement state decide
            // which buttons are enabled.
            if (mProvider.IsPex())
            {
                mGrid.AllowUserToDeleteRows = false;
                mGrid.AllowUserToAddRows = false;
                mMain.btnAddRowStatic.Enabled = false;
                mMain.btnDeleteRowStatic.Enabled = false;
                mMain.btnDatabaseStatic.Enabled = false;
                return;
            }

            if ((mProvider.IsBlockEnabled() == false) && (bMeasurementStart == true))
            {
                mGrid.AllowUserToDeleteRows = false;
                mGrid.AllowUserToAddRows = false;
                mMain.btnAddRowStatic.Enabled = false;
                mMain.btnDeleteRowStatic.Enabled = false;
                mMain.btnDatabaseStatic.Enabled = false;
                return;
            }

            // On other hardware, adding and deleting are possible only while no measurement runs;
            // the grid's own add-row line stays off in every case.
            if (!mProvider.IsVNHardware())
            {
                mGrid.AllowUserToDeleteRows = !bMeasurementStart;
                mGrid.AllowUserToAddRows = false;
                mMain.btnAddRowStatic.Enabled = !bMeasurementStart;
                mMain.btnDeleteRowStatic.Enabled = !bMeasurementStart;
            }
            else
            {
                if (!bMeasurementStart)
                {
                    mGrid.AllowUserToDeleteRows = true;
                    mGrid.AllowUserToAddRows = false;
                    mMain.btnAddRowStatic.Enabled = true;
                    mMain.btnDeleteRowStatic.Enabled = true;
                }
                else
                {
                    mMain.btnAddRowStatic.Enabled = true;
                    if (mGrid.SelectedRows.Count > 0)
                    {
                        // Same rule as DeleteRow: a row on the bus, or a non-ignored sync row,
                        // cannot be deleted while the measurement runs.
                        if (IsFrameOnBus(mGrid.SelectedRows[0]) || (GetSync(mGrid.SelectedRows[0].Index) && !IsFrameIgnored(mGrid.SelectedRows[0])))
                        {
                            mMain.btnDeleteRowStatic.Enabled = false;
                        }
                        else
                        {
                            mMain.btnDeleteRowStatic.Enabled = true;
                        }
                    }
                    else
                    {
                        mMain.btnDeleteRowStatic.Enabled = false;
                    }
                }
            }
			
			// When stopped, the database button is enabled unless IsFibexPlus reports true; during
			// a measurement it is enabled only on VN hardware and under the same IsFibexPlus rule.
			if ( !bMeasurementStart )
			{
				if ( mProvider.IsFibexPlus() )
					mMain.btnDatabaseStatic.Enabled = false;
				else
					mMain.btnDatabaseStatic.Enabled = true;
			}
			else
			{
                if (mProvider.IsVNHardware())
                {
                    if (mProvider.IsFibexPlus())
                        mMain.btnDatabaseStatic.Enabled = false;
                    else
                        mMain.btnDatabaseStatic.Enabled = true;
                }
                else
                {
                    mMain.btnDatabaseStatic.Enabled = false;
                }
			}
		}

        /// <summary>
        /// Rows without an FrFrame are skipped.
        /// </summary>
        private void SetFrameOnBus(DataGridViewRow row, bool bEnable)
        {
            FrFrame frame = row.Tag as FrFrame;
            if (frame == null)
            {
                return;
            }
            frame.OnBus = bEnable;
        }

        /// <summary>
        /// On start (true), valid frames go on the bus, except that on VN hardware frames without
        /// InitialUpdate are handled like invalid ones: such frames go on the bus only if they are
        /// both Startup and Sync. On stop every flag is cleared.
        /// </summary>
        public void InitFramesOnBus(bool bEnable)
        {
            foreach (DataGridViewRow row in mGrid.Rows)
            {
                // The hard cast requires every Tag to be either null or an FrFrame.
                FrFrame frame = (FrFrame)row.Tag;
                if (frame != null)
                {
                    if (bEnable)
                    {
                        if ((!frame.Valid) || (mProvider.IsVNHardware() && !frame.InitialUpdate))
                        {
                            if (frame.Startup && frame.Sync)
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
                            SetFrameOnBus(row, true);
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
        /// Builds an FrFrame from a database frame and adds it. Offset and repetition come from the
        /// first absolutely scheduled timing, so at least one entry must exist; the network is
        /// mapped to the application channel number; leading coldstart is inhibited exactly when
        /// the frame is not Startup; and the frame is always time-triggered. Returns whether a row
        /// was added.
        /// </summary>
        private bool AddFrame(IFlexRayFrame dbFrame, string network)
        {
            bool bFramesAdded = false;
            bool startup;
			bool sync;
			bool payloadPreamble;
            mProvider.DatabaseProvider.GetFrameFlags(dbFrame, out startup, out sync, out payloadPreamble);

			FrFrame frame = new FrFrame(false);
			frame.FrameID = dbFrame.ID;
            frame.CycleOffset = (uint)dbFrame.AbsolutelyScheduledTimings[0].BaseCycle;
            frame.CycleRepetition = (uint)dbFrame.AbsolutelyScheduledTimings[0].CycleRepetition;
            frame.Cluster = mProvider.GetApplicationChannel(network).ChannelNumber;
			frame.ChannelMask = (uint)dbFrame.ChannelMask;
			frame.Startup = startup;
			frame.Sync = sync;
			frame.InhibitLeadingColdstart = !frame.Startup;
			frame.PayloadPreamble = payloadPreamble;
			frame.EventTriggered = false;			
			frame.PayloadLength = (uint)dbFrame.PayLoadLength;
            frame.InitInCycleRepetition(dbFrame);
		    // The name is set after InitInCycleRepetition.
		    frame.Name = dbFrame.Name.ToString();
		    if (frame.Cluster == 65535) // use default values if cluster is broadcast
		    {
		        frame.Cluster = 1;
		        // The database name is also dropped when the broadcast cluster is replaced.
		        frame.Name = "";
		    }

            if (mProvider.IsVNHardware())
            {
                if (mProvider.IsMeasurementStarted())
                {
                    // only allow adding of non sync frames
                    if (!frame.Sync)
                    {
                        AddFrame(frame, true);
                        UpdateGridButtonMode(mGrid.Rows.Count - 1, true);
                        bFramesAdded = true;
                    }
                }
                else
                {
                    AddFrame(frame, true);
                    UpdateGridButtonMode(mGrid.Rows.Count - 1, true);
                    bFramesAdded = true;
                }
            }
            else
            {
                AddFrame(frame, true);
                bFramesAdded = true;
            }
            return bFramesAdded;
        }

		/// <summary>
		/// Asks the provider for the symbols picked in the symbol selection, resolves each in the
		/// database and adds the ones it finds. Symbols that do not resolve are skipped, and the
		/// view is refreshed only if at least one row was added.
		/// </summary>
		public void OnDatabaseStatic(Object sender, EventArgs e)
		{
            List<SymbolSelectionItem> symbols = new List<SymbolSelectionItem>();
            mProvider.GetMessagesFromSymsel(symbols);

            bool bFramesAdded = false;
            foreach (SymbolSelectionItem symbol in symbols)
            {
                IFlexRayFrame dbFrame = mProvider.DatabaseProvider.GetMessage(symbol);
                if (dbFrame != null)
                {
                    bFramesAdded |= AddFrame(dbFrame, symbol.NetworkName);
                }
            }

            if (bFramesAdded && (symbols.Count > 0))
            {
                mProvider.SetModified();
                if (mGrid.SelectedCells.Count > 0)
                {
                    mMain.UpdateStaticPayloadView(mGrid.SelectedCells[0].RowIndex);
                    mMain.UpdateStaticSignalView(mGrid.SelectedCells[0].RowIndex);
                }
                Refresh();
            }
		}

        /// <summary>
        /// Commits a pending cell edit and processes it the same way as a finished edit, then
        /// returns the focus to the grid; nothing happens when no cell is being edited.
        /// </summary>
        public void EndEdit()
        {
            if ((mGrid.CurrentCell != null) && mGrid.CurrentCell.IsInEditMode)
            {
                mGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                CellValueChanged(mGrid.CurrentCell.ColumnIndex, mGrid.CurrentCell.RowIndex);
                mGrid.Focus();
            }
        }

        /// <summary>
        /// Update current payload, called from VCANalyzer to process multiple values
        /// executed in one frame in one cycle, for example call APT_UpdatePayload 4 times with different values,
        /// we update local array for the next 3 values until we get the 10 ms cyclic call for the real transmission. 
        /// </summary>
        /// <param name="iPayloadByteNr">offset into the payload 1...254</param>
        /// <param name="iValue">the value of the byte.</param>
        public bool UpdatePayload(int iMaxPayload, int iPayloadByteNr, byte iValue)
        {
            // Works on the row of the first selected cell and returns false when there is no
            // selection or no frame.
            if (mGrid.SelectedCells.Count > 0)
            {
                if (mGrid.Rows[mGrid.SelectedCells[0].RowIndex].Tag != null)
                {
                    FrFrame frame = mGrid.Rows[mGrid.SelectedCells[0].RowIndex].Tag as FrFrame;
                    if (frame == null)
                    {
                        return false;
                    }
                    byte[] payload = frame.GetPayload();
                    // The byte number is 1-based, so byte 1 goes to index 0 of the array
                    // GetPayload returns.
                    payload[iPayloadByteNr - 1] = iValue;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Change background color in a row, show error text.
        /// </summary>
        /// <param name="row">the Cell row</param>
        /// <param name="bError">indicator if an error occurred</param>
        /// <param name="tooltip">the error text</param>
        private void RepaintRow(int row, bool bError, string tooltip)
        {
            // Only the FrameID through Length columns are recoloured, so the action and name
            // columns keep their own colours. The error colour wins over the read-only colour, and
            // the tooltip is set on every cell, which an empty string clears.
            for (int col = (int)GridFrameColumn.enFrameID; col <= (int)GridFrameColumn.enLength; col++)
            {
                Color c = mMain.mColorStandard;
                if (bError)
                {
                    c = mMain.mColorError;
                }
                else if (mGrid.Rows[row].Cells[col].ReadOnly)
                {
                    c = mMain.mColorDisabled;
                }
                mGrid.Rows[row].Cells[col].Style.BackColor = c;
                mGrid.Rows[row].Cells[col].ToolTipText = tooltip;
            }
        }

        /// <summary>
        /// Init Gridview, called after load, start and stop measurement or when measurement is aborted.
        /// </summary>
        /// <param name="bMeasurementStart">indicator for start or stop measurement</param>
        public void InitGrid(bool bMeasurementStart)
        {
            // Sets the editability and colour of each row after load, measurement start or stop.
            foreach (DataGridViewRow row in mGrid.Rows)
            {
                // Starting with the block disabled locks every row in normal colours.
                if ((mProvider.IsBlockEnabled() == false) && (bMeasurementStart == true))
                {
                    MakeRowEditable(false, row, false);
                    RepaintRow(row.Index, false, "");
                    continue;
                }

                FrFrame frame = GetFrame(row.Index);
                // On VN hardware: ignored rows are locked and red, invalid rows stay editable and
                // red, rows on the bus are locked, and all others stay editable.
                if (mProvider.IsVNHardware())
                {
                    if (IsFrameIgnored(row))
                    {
                        MakeRowEditable(false, row, bMeasurementStart);
                        RepaintRow(row.Index, true, "");
                        continue;
                    }
                    if ((frame != null) && !frame.Valid)
                    {
                        MakeRowEditable(true, row, bMeasurementStart);
                        RepaintRow(row.Index, true, "");
                        continue;
                    }
                    if (IsFrameOnBus(row))
                    {
                        MakeRowEditable(false, row, bMeasurementStart);
                        RepaintRow(row.Index, false, "");
                    }
                    else
                    {
                        MakeRowEditable(true, row, bMeasurementStart);
                        RepaintRow(row.Index, false, "");
                    }
                }
                else
                {
                    // On other hardware rows are editable only while no measurement runs; invalid
                    // frames are coloured as errors.
                    MakeRowEditable(!bMeasurementStart, row, bMeasurementStart);
                    if ((frame != null) && !frame.Valid)
                    {
                        RepaintRow(row.Index, true, "");
                    }
                    else
                    {
                        RepaintRow(row.Index, false, "");
                    }
                }
            }

            // An empty frame table at start also clears the payload grid, so no stale bytes are
            // shown.
            if (bMeasurementStart && (mGrid.RowCount == 0))
            {
                mMain.mGridStaticPayload.Rows.Clear();
            }
        }

        /// <summary>
        /// IsPex forces every edit column read-only. Outside a VN measurement every edit column
        /// follows bEditable. During a VN measurement, locking still leaves NF editable, and
        /// unlocking still keeps Sync, InitUpdate and Length read-only.
        /// </summary>
        private void MakeRowEditable(bool bEditable, DataGridViewRow row, bool bMeasurementRunning)
        {
            if (mProvider.IsPex())
                bEditable = false;

            if ((mProvider.IsPex() == false) && (!mProvider.IsVNHardware() || (bMeasurementRunning == false)))
            {
                row.Cells[(int)GridFrameColumn.enFrameID].ReadOnly = !bEditable;        // id
                row.Cells[(int)GridFrameColumn.enCycleOffset].ReadOnly = !bEditable;    // offset
                row.Cells[(int)GridFrameColumn.enCycleRep].ReadOnly = !bEditable;       // repetition
                row.Cells[(int)GridFrameColumn.enCluster].ReadOnly = !bEditable;        // cluster
                row.Cells[(int)GridFrameColumn.enChannelMask].ReadOnly = !bEditable;    // channel mask
                row.Cells[(int)GridFrameColumn.enSync].ReadOnly = !bEditable;           // startup or sync
                row.Cells[(int)GridFrameColumn.enNF].ReadOnly = !bEditable;             // nf
                row.Cells[(int)GridFrameColumn.enPayloadPreambel].ReadOnly = !bEditable;// preambel
                row.Cells[(int)GridFrameColumn.enSendFlag].ReadOnly = !bEditable;       // trigger
                row.Cells[(int)GridFrameColumn.enInitUpdate].ReadOnly = !bEditable;     // initialty update
                row.Cells[(int)GridFrameColumn.enLength].ReadOnly = !bEditable;         // payload length
            }
            else
            {
                if (!bEditable)
                {
                    row.Cells[(int)GridFrameColumn.enFrameID].ReadOnly = true;          // id
                    row.Cells[(int)GridFrameColumn.enCycleOffset].ReadOnly = true;      // offset
                    row.Cells[(int)GridFrameColumn.enCycleRep].ReadOnly = true;         // repetition
                    row.Cells[(int)GridFrameColumn.enCluster].ReadOnly = true;          // cluster
                    row.Cells[(int)GridFrameColumn.enChannelMask].ReadOnly = true;      // channel mask
                    row.Cells[(int)GridFrameColumn.enSync].ReadOnly = true;             // sync
                    row.Cells[(int)GridFrameColumn.enNF].ReadOnly = mProvider.IsPex() ? true : false;                   // nf
                    row.Cells[(int)GridFrameColumn.enPayloadPreambel].ReadOnly = true;  // preambel
                    row.Cells[(int)GridFrameColumn.enSendFlag].ReadOnly = true;         // trigger
                    row.Cells[(int)GridFrameColumn.enInitUpdate].ReadOnly = true;       // initialty update
                    row.Cells[(int)GridFrameColumn.enLength].ReadOnly = true;           // length
                }
                else
                {
                    row.Cells[(int)GridFrameColumn.enFrameID].ReadOnly = false;         // id
                    row.Cells[(int)GridFrameColumn.enCycleOffset].ReadOnly = false;     // offset
                    row.Cells[(int)GridFrameColumn.enCycleRep].ReadOnly = false;        // repetition
                    row.Cells[(int)GridFrameColumn.enCluster].ReadOnly = false;         // cluster
                    row.Cells[(int)GridFrameColumn.enChannelMask].ReadOnly = false;     // channel mask
                    row.Cells[(int)GridFrameColumn.enSync].ReadOnly = true;             // needed normal combo because of startup and stop problem
                    row.Cells[(int)GridFrameColumn.enNF].ReadOnly = false;              // nf
                    row.Cells[(int)GridFrameColumn.enPayloadPreambel].ReadOnly = false; // preambel
                    row.Cells[(int)GridFrameColumn.enSendFlag].ReadOnly = false;        // trigger
                    row.Cells[(int)GridFrameColumn.enInitUpdate].ReadOnly = true;       // initialty update
                    row.Cells[(int)GridFrameColumn.enLength].ReadOnly = true;           // length
                }
            }
        }

        /// <summary>
        /// Colours the last row in the grid: standard background, button colour for the action cell
        /// and disabled colour for the name cell.
        /// </summary>
        public void UpdateColorNewRow()
        {
            if (mGrid.Rows.Count > 0)
            {
                mGrid.Rows[mGrid.Rows.Count - 1].DefaultCellStyle.BackColor = mMain.mColorStandard;
                mGrid.Rows[mGrid.Rows.Count - 1].Cells[(int)GridFrameColumn.enAction].Style.BackColor = mMain.mColorButton; // Button
                mGrid.Rows[mGrid.Rows.Count - 1].Cells[(int)GridFrameColumn.enName].Style.BackColor = mMain.mColorDisabled;
            }
        }

        /// <summary>
        /// Send: enables stop, locks the row in normal colours and marks the frame on the bus.
        /// Stop: disables stop; a non-sync frame is unlocked and leaves the bus, while a sync frame
        /// stays locked and on the bus.
        /// </summary>
        private void UpdateRow(FrFrame frame, int iRowIndex, bool bSend)
        {
            DataGridViewRow gridRow = mGrid.Rows[iRowIndex];
            DataGridViewSplitIconButtonCell cell = (DataGridViewSplitIconButtonCell)gridRow.Cells[(int)GridFrameColumn.enAction];
            if (bSend)
            {
                if (frame.Sync)
                {
                    cell.Enable(1, true);   // stop
                }
                else
                {
                    cell.Enable(1, true);   // stop
                }
                MakeRowEditable(false, gridRow, true);
                RepaintRow(iRowIndex, false, "");
                SetFrameOnBus(gridRow, true);
            }
            else // stop frame
            {
                if (!frame.Sync)
                {
                    cell.Enable(1, false);  // stop
                    MakeRowEditable(true, gridRow, true);
                    SetFrameOnBus(gridRow, false);
                }
                else
                {
                    cell.Enable(1, false);  // stop
                    MakeRowEditable(false, gridRow, true);
                    SetFrameOnBus(gridRow, true);
                }
            }
        }

        /// <summary>
        /// Refreshes one row's cluster choices, ID, offset and length from its frame, then sets
        /// colours and buttons from the frame's validity.
        /// </summary>
        private void UpdateRow(int iRow)
        {
            FrFrame frame = GetFrame(iRow);
			if (frame == null)
			{
				return;
			}

            UpdateClusterCell(iRow);

            // Frames using in-cycle repetition show DisplayId, the others show their plain
            // FrameID.
            if (frame.InCycleRepetition)
            {
                mGrid[(int)GridFrameColumn.enFrameID, iRow].Value = frame.DisplayId;
            }
            else
            {
                mGrid[(int)GridFrameColumn.enFrameID, iRow].Value = frame.FrameID.ToString();
            }

            uint cycleOffset = frame.CycleOffset;
            uint cycleRepetition = frame.CycleRepetition;
            // The offset is shown relative to the repetition: offset 5 with repetition 4 is shown
            // as 1.
            cycleOffset = cycleOffset % cycleRepetition;

            mGrid[(int)GridFrameColumn.enCycleOffset, iRow].Value = cycleOffset.ToString();
            mGrid[(int)GridFrameColumn.enLength, iRow].Value = frame.PayloadLength.ToString();
            // An invalid frame is marked red with its error text when no measurement runs, or when
            // it runs and the frame is off the bus, in which case its button is disabled as well;
            // an invalid frame on the bus keeps its current look.
            if (!frame.Valid)
            {
                if (!mProvider.IsMeasurementStarted())
                {
                    RepaintRow(iRow, true, frame.ErrorText);
                }
                else if (!IsFrameOnBus(mGrid.Rows[iRow]))
                {
                    EnableGridButton(false, iRow);
                    RepaintRow(iRow, true, frame.ErrorText);
                }
            }
            else
            {
                RepaintRow(iRow, false, "");
                if (mProvider.IsMeasurementStarted() && !IsFrameOnBus(mGrid.Rows[iRow]))
                {
                    EnableGridButton(true, iRow, 0);
                    EnableGridButton(false, iRow, 1);
                }
            }
        }

        /// <summary>
        /// Repaint the Grid.
        /// </summary>
        private void RepaintGrid()
        {
            for (int r = 0; r < mGrid.RowCount; ++r)
            {
                // During a VN measurement ignored rows are skipped, so the error colouring from
                // InitGrid stays on them.
                if (mProvider.IsVNHardware() && mProvider.IsMeasurementStarted() && IsFrameIgnored(mGrid.Rows[r]))
                    continue;

                RepaintRow(r, false, "");

                UpdateRow(r);
 
                FrFrame frame = GetFrame(r);
                // Mark invalid frames
                if (frame != null)
                {
                    if (!frame.Valid)
                    {
                        if (!IsFrameOnBus(mGrid.Rows[r]))
                        {
                            RepaintRow(r, true, frame.ErrorText);
                            if (mProvider.IsMeasurementStarted() && !IsFrameOnBus(mGrid.Rows[r]))
                            {
                                EnableGridButton(false, r);
                            }
                        }
                    }
                    else
                    {
                        RepaintRow(r, false, "");
                        if (mProvider.IsMeasurementStarted() && !IsFrameOnBus(mGrid.Rows[r]))
                        {
                            EnableGridButton(true, r, 0);
                            EnableGridButton(false, r, 1);
                        }
                    }
                }
            }
        }

        public void Refresh()
        {
            // Validate runs before painting so that each frame's Valid and ErrorText are current
            // when the rows are coloured.
            mProvider.StaticFrames.Validate();

            RepaintGrid();
        }

        /// <summary>
        /// Read the values of the Dg and store them in the accociated StaticFrame.
        /// </summary>
        private void UpdateFrameFromGUI(int iRow)
        {
            FrFrame frame = mGrid.Rows[iRow].Tag as FrFrame;
            if (frame == null)
            {
                return;
            }

            // Every editable column is copied into the frame. Startup, Sync and the
            // leading-coldstart flag all come from the one sync combo, and unparseable ID or
            // length text keeps the frame's current value.
            frame.FrameID = (uint)GetFrameID(iRow);
            frame.CycleOffset = (uint)GetCycleOffset(iRow);
            frame.CycleRepetition = (uint)GetCycleRepetition(iRow);
            frame.Cluster = (uint)GetCluster(iRow);
            frame.ChannelMaskString = GetChannelMask(iRow);
            frame.Startup = GetStartup(iRow);
            frame.Sync = GetSync(iRow);
            frame.InhibitLeadingColdstart = !GetLeadingColdstart(iRow);
            frame.NF = GetNF(iRow);
            frame.PayloadPreamble = GetPayloadPreamble(iRow);
            frame.InitialUpdate = GetInitialUpdate(iRow);
            if (GetSendFlag(iRow) == Strings.STR_EVENTTRIGGERED)
            {
                 frame.EventTriggered = true;
            }
            else
            {
                frame.EventTriggered = false;
            }
            frame.PayloadLength = (uint)GetPayloadLength(iRow);
        }

        /// <summary>
        /// determines what's to do when a cell's value has been changed.
        /// </summary>
        private void CellValueChanged(int ColumnIndex, int RowIndex)
        {
			// Marks the configuration modified and writes the row back into its frame before
			// anything reads the frame.
			mProvider.SetModified();
            UpdateFrameFromGUI(RowIndex);

		    // Changing the send flag or the sync choice resets the button mode; changing the
		    // length refreshes the payload view for the selected row.
		    if (ColumnIndex == (int) GridFrameColumn.enSendFlag)
		    {
		        UpdateGridButtonMode(RowIndex, mProvider.IsVNHardware());
		    }
            else if (ColumnIndex == (int)GridFrameColumn.enSync)
            {
                UpdateGridButtonMode(RowIndex, mProvider.IsVNHardware());
            }
            else if ((ColumnIndex == (int)GridFrameColumn.enLength) && (mGrid.SelectedCells.Count > 0))
            {
                mMain.UpdateStaticPayloadView(mGrid.SelectedCells[0].RowIndex);
            }

            // Any edit from FrameID through Length resolves the database message again and renews
            // the displayed name.
            if (ColumnIndex > (int)GridFrameColumn.enName && ColumnIndex <= (int)GridFrameColumn.enLength)
            {
                mGrid[(int)GridFrameColumn.enName, RowIndex].Value = "";
                FrFrame frame = GetFrame(RowIndex);
                if (frame != null)
                {
                    IFlexRayFrame message = mProvider.GetMessage(frame.Cluster, frame.FrameID, frame.CycleOffset, frame.CycleRepetition, frame.ChannelMask);
                    // Edits to ID, offset, repetition, cluster or channel mask turn in-cycle
                    // repetition off, resetting the button mode if it was on; edits to other
                    // columns keep the current setting.
                    if ((ColumnIndex >= (int)GridFrameColumn.enFrameID) && (ColumnIndex <= (int)GridFrameColumn.enChannelMask))
                    {
                        bool bIsInCycleRepetition = frame.InCycleRepetition;
                    	frame.UseInCycleRepetition(message, false);
                        if (bIsInCycleRepetition)
                        {
                            UpdateGridButtonMode(RowIndex, mProvider.IsVNHardware());
                        }
                    }
                    else
                    {
                        frame.UseInCycleRepetition(message, frame.InCycleRepetition);
                    }
                    mGrid[(int)GridFrameColumn.enName, RowIndex].Value = frame.DisplayName;
                }
                mMain.UpdateStaticSignalView(RowIndex);
            }
            Refresh();
        }


        /// <summary>
        /// Remembers the shown text so that OnCellEndEdit can skip unchanged values.
        /// </summary>
        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell cell = mGrid[e.ColumnIndex, e.RowIndex];
            if(cell != null)
            { 
                mOldCellValue = cell.FormattedValue.ToString();
            }
        }

        private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = mGrid[e.ColumnIndex, e.RowIndex];
            if ((cell != null) && (cell.FormattedValue.ToString() == mOldCellValue))
            {
                return;
            }
            CellValueChanged(e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// Checkbox and combo changes are committed at once and applied to the frame when clicked,
        /// instead of only when the cell loses focus.
        /// </summary>
        private void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if ((mGrid.CurrentCell != null) && (
                    (mGrid.CurrentCell is DataGridViewCheckBoxCell) ||
                    (mGrid.CurrentCell is DataGridViewComboBoxCell)))
            {
                mGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                CellValueChanged(mGrid.CurrentCell.ColumnIndex, mGrid.CurrentCell.RowIndex);
            }
        }

        /// <summary>
        /// Raised when the user enters the grid's new-row line, which gets the same defaults as a
        /// row added by button.
        /// </summary>
        private void OnDefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            InsertDefaultValues(e.Row);
        }

        private void OnRowsAdded(Object sender, DataGridViewRowsAddedEventArgs e)
        {
            // One new line is always there, but no Tag assigned!
            if((mGrid.Rows.Count > 0) && (mGrid.Rows[mGrid.Rows.Count - 1].Tag == null))
            {
                mGrid.Rows[mGrid.Rows.Count - 1].Tag = new FrFrame(false);
            }

            // A new row starts with its button disabled; Refresh enables it later if the frame is
            // valid and a measurement runs.
            EnableGridButton(false, e.RowIndex);

            UpdateColorNewRow();
            if (mProvider.IsMeasurementStarted())
                MakeRowEditable(true, mGrid.Rows[e.RowIndex], true);        // Set default->Editable, because entry is not SENT/FINISHED in HW!
        }

        /// <summary>
        /// Numeric columns compare parsed integers, with unparseable text counting as 0, so "10"
        /// sorts after "9". Checkbox columns put false before true. Other columns compare their
        /// text with String.Compare. Every tie sets Handled to false so that the grid's default
        /// comparison decides.
        /// </summary>
        private void OnSortCompare(Object sender, DataGridViewSortCompareEventArgs e)
        {
            e.Handled = true;

            if ((e.Column.Index == (int)GridFrameColumn.enFrameID) ||
                (e.Column.Index == (int)GridFrameColumn.enCycleOffset) ||
                (e.Column.Index == (int)GridFrameColumn.enCycleRep) ||
                (e.Column.Index == (int)GridFrameColumn.enCluster) ||
                (e.Column.Index == (int)GridFrameColumn.enLength))
            {
                int v1 = 0;
                int v2 = 0;
                if (e.CellValue1 != null)
                {
                    int.TryParse(e.CellValue1.ToString(), out v1);
                }
                if (e.CellValue2 != null)
                {
                    int.TryParse(e.CellValue2.ToString(), out v2);
                }
                if (v1 < v2)
                {
                    e.SortResult = -1;
                }
                else if (v1 > v2)
                {
                    e.SortResult = 1;
                }
                else
                {
                    e.SortResult = 0;
                    e.Handled = false;
                }
                return;
            }
            
            if ((e.Column.Index == (int)GridFrameColumn.enNF) ||
                (e.Column.Index == (int)GridFrameColumn.enSync) ||
                (e.Column.Index == (int)GridFrameColumn.enPayloadPreambel) ||
                (e.Column.Index == (int)GridFrameColumn.enInitUpdate))
            {
                bool v1 = false;
                bool v2 = false;
                if (e.CellValue1 != null)
                {
                    bool.TryParse(e.CellValue1.ToString(), out v1);
                }
                if (e.CellValue2 != null)
                {
                    bool.TryParse(e.CellValue2.ToString(), out v2);
                }

                if (v1 == v2)
                {
                    e.SortResult = 0;
                    e.Handled = false;
                }
                else
                {
                    e.SortResult = v1 ? 1 : -1;
                }

                return;
            }

            // try to sort based on the displayed value
            if ((e.CellValue1 != null) && (e.CellValue2 != null))
            {
                e.SortResult = String.Compare(
                    e.CellValue1.ToString(),
                    e.CellValue2.ToString());

                if (e.SortResult == 0)
                {
                    // Use the DataGridView default sorting for this column.
                    e.Handled = false;
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Cancels the user's deletion during a measurement if the row is on the bus, or if it is a
        /// sync row that is not ignored.
        /// </summary>
        private void OnRowDeleting(Object sender, DataGridViewRowCancelEventArgs e)
        {
            if (mProvider.IsMeasurementStarted())
            {
                if (IsFrameOnBus(e.Row))
                {
                    e.Cancel = true;
                    return;
                }

                if (GetSync(e.Row.Index) && !IsFrameIgnored(e.Row))
                {
                    e.Cancel = true;
                }
            }
        }

		#endregion
	}
}
