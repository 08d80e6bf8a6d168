/*
 * Shows the payload bytes of the frame returned by GetFrame in a DataGridView, 32 bytes per row
 * after a label column that holds each row's byte range, and writes edited cells back into that
 * frame's payload. Update rebuilds the grid from a frame. Cell edits reach CellValueChanged either
 * through the grid's CellEndEdit event or through EndEdit, which commits a pending edit first.
 * Numbers appear in hexadecimal or decimal according to the provider, and ConvertValues rewrites
 * the existing cells when that setting switches. The selection handler keeps ByteNrLabel showing
 * the zero-based byte number of the selected cell.
 */
using System;
using System.Windows.Forms;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    /// <summary>
    /// Class representing the dynamic frame data view.
    /// </summary>
    internal class VDynamicPayloadView
    {
        private DataGridView mGrid;
        protected VMainApplication mMain;
        private IProvider mProvider;

        /// <summary>
        /// Set the cell value.
        /// </summary>
        /// <param name="grid">grid, control.</param>
        /// <param name="iColumnIndex">column index.</param>
        /// <param name="iRowIndex">row index.</param>
        /// <param name="iDezValue">dezimal value.</param>
        private void SetDecInt(DataGridView grid, int iColumnIndex, int iRowIndex, UInt64 iDezValue)
        {
            // Hex output has no prefix and is upper case, so 255 becomes FF; decimal mode writes
            // the plain number.
            if (mProvider.IsHexadecimalNumberDisplay())
            {
                grid[iColumnIndex, iRowIndex].Value = Convert.ToString((Int64)iDezValue, 16).ToUpper();
            }
            else
            {
                grid[iColumnIndex, iRowIndex].Value = iDezValue.ToString();
            }
        }

        /// <summary>
        /// Get the cell value.
        /// </summary>
        /// <param name="grid">grid, control.</param>
        /// <param name="iColumnIndex">column index.</param>
        /// <param name="iRowIndex">row index.</param>
        /// <returns>Return the typed value.</returns>
        private ulong GetDecInt(DataGridView grid, int iColumnIndex, int iRowIndex)
        {
            // An empty cell returns 0 and is left untouched; any other cell is rewritten with its
            // normalised text before the value is returned.
            UInt64 iValue = 0;

            if (grid[iColumnIndex, iRowIndex].Value != null)
            {
                Object sData = grid[iColumnIndex, iRowIndex].Value;
                if (mProvider.IsHexadecimalNumberDisplay())
                {
                    UInt64 uValue = 0;
                    // In hex mode, text made only of decimal digits is still read as hex, so 10
                    // yields 16; the decimal parse here only chooses the branch.
                    if (UInt64.TryParse(sData.ToString(), out uValue)) // DecInt
                    {                        
                        UInt64.TryParse(sData.ToString(), System.Globalization.NumberStyles.HexNumber, null, out uValue); // interpret as hex number
                        iValue = uValue;
                        // A string argument ignores the X2 format, so the cell keeps the typed
                        // text in upper case.
                        sData = String.Format("{0:X2}", sData.ToString().ToUpper());
                    }
                    else if (UInt64.TryParse(sData.ToString(), System.Globalization.NumberStyles.HexNumber, null, out uValue))
                    {
                        // Text with hex letters, such as 1f, parses directly and yields 31.
                        iValue = uValue;
                        sData = String.Format("{0:X2}", sData.ToString().ToUpper());
                    }
                    else
                    {
                        // Text that is not hex at all becomes 0, and the cell then shows 0.
                        iValue = 0;
                        sData = "0";
                    }
                }
                else
                {
                    UInt64 uValue = 0;
                    // In decimal mode a failed parse, including a negative number, leaves 0, and
                    // the cell is rewritten as that number.
                    UInt64.TryParse(sData.ToString(), out uValue);
                    iValue = uValue;                    
                    sData = uValue.ToString();
                }
                grid[iColumnIndex, iRowIndex].Value = sData.ToString();
            }

            return iValue;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="provider">provider.</param>
        /// <param name="grid">grid, control.</param>
        /// <param name="main">main panel configuration window.</param>
        public VDynamicPayloadView(IProvider provider, DataGridView grid, VMainApplication main)
        {
            mProvider = provider;
            mGrid = grid;
            mMain = main;

            // Edits are written to the payload when the grid ends a cell edit, and
            // SelectionChanged drives the byte number label.
            mGrid.CellEndEdit += new DataGridViewCellEventHandler(OnCellEndEdit);
            mGrid.SelectionChanged += new EventHandler(OnSelChanged);
        }

        /// <summary>
        /// The label that shows the number of the selected byte.
        /// </summary>
        protected virtual ToolStripLabel ByteNrLabel
        {
            // Virtual so that a subclass can point this view at another label.
            get { return mMain.lblDynamicByteNr; }
        }

        /// <summary>
        /// The frame whose payload is shown.
        /// </summary>
        protected virtual FrFrame GetFrame()
        {
            // CellValueChanged writes into the payload of whatever frame this returns, so an
            // override changes which frame gets edited.
            return mMain.GetDynamicFrame();
        }

        /// <summary>
        /// EndEditing of active cell.
        /// </summary>
        public void EndEdit()
        {
            if (mGrid.CurrentCell != null)
            {
                if (mGrid.CurrentCell.IsInEditMode)
                {
                    // Commits the value still being typed and applies it to the payload at once,
                    // then gives focus back to the grid.
                    mGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    CellValueChanged(mGrid.CurrentCell.ColumnIndex, mGrid.CurrentCell.RowIndex);
                    mGrid.Focus();
                }
            }
        }

        /// <summary>
        /// Convert decimal / hexadecimal values.
        /// </summary>
        /// <param name="bHex">display decimal or hexadecimal values.</param>
        public void ConvertValues(bool bHex) // if bHex == true then convert to hexadecimal else convert to decimal
        {
            foreach (DataGridViewRow theRow in mGrid.Rows)
            {
                foreach (DataGridViewCell theCell in theRow.Cells)
                {
                    // Column 0 holds the byte range label and is never converted.
                    if (theCell.Value != null && theCell.ColumnIndex != 0)
                    {
                        if (bHex)
                        {
                            UInt32 ui = 0;
                            // Reads the text as decimal because the cells still hold the old
                            // format; text that does not parse becomes 0.
                            UInt32.TryParse(theCell.EditedFormattedValue.ToString(), out ui);
                            theCell.Value = Convert.ToString(ui, 16).ToUpper();
                        }
                        else
                        {
                            UInt32 ui = 0;
                            // Reads the text as hexadecimal when switching back to decimal, so FF
                            // becomes 255.
                            UInt32.TryParse(theCell.EditedFormattedValue.ToString(), System.Globalization.NumberStyles.HexNumber, null, out ui);
                            theCell.Value = ui.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update view.
        /// </summary>
        /// <param name="frame">frame data.</param>
        public void Update(FrFrame frame)
        {            
            // The grid is always emptied first, so a null frame leaves an empty view.
            mGrid.Rows.Clear();

            if (frame != null)
            {
                byte[] payload = frame.GetPayload();

                // add number of rows
                int iRowCount = 0;
                int Length = (int) frame.PayloadLength;
                // The row count is the byte count rounded up to whole rows of 32, so 40 bytes give
                // 2 rows.
                iRowCount = Length / 32;
                if (Length % 32 != 0)
                {
                    iRowCount++;
                }

                if (iRowCount > 0)
                {
                    // The first row is added here, and each further row is added inside the loop
                    // once 32 cells are filled; a length of zero adds no rows.
                    mGrid.Rows.Add();
                    // The label shows the row's byte range, for example 0 - 31 for the first row
                    // and 32 - 63 for the second.
                    mGrid[0, mGrid.RowCount - 1].Value = (mGrid.RowCount - 1) * 32 + " - " + ((mGrid.RowCount * 32) - 1);
                }

                int iColCounter = 0;
                UInt32 uValue = 0;

                for (int i = 0; i < Length; i++)
                {
                    if (iColCounter >= 32)
                    {
                        iColCounter = 0;
                        mGrid.Rows.Add();
                        mGrid[0, mGrid.RowCount - 1].Value = (mGrid.RowCount - 1) * 32 + " - " + ((mGrid.RowCount * 32) - 1);
                    }

                    uValue = payload[i];
                    if (mProvider.IsHexadecimalNumberDisplay())
                    {
                        // The offset of 1 skips the label column, so byte i goes to column i % 32
                        // + 1.
                        mGrid[iColCounter + 1, mGrid.Rows.Count - 1].Value = Convert.ToString(uValue, 16).ToUpper();
                    }
                    else
                    {
                        mGrid[iColCounter + 1, mGrid.Rows.Count - 1].Value = uValue.ToString();
                    }                    

                    if (mProvider.IsPex())
                    {
                        // In PEX mode every payload byte is greyed and read-only.
                        mGrid[iColCounter + 1, mGrid.RowCount - 1].Style.BackColor = mMain.mColorDisabled;
                        mGrid[iColCounter + 1, mGrid.RowCount - 1].ReadOnly = true;
                    }

                    iColCounter++;
                }

                // Greys and locks the cells of the final row that follow the last payload byte, up
                // to (ColumnCount - 1) times the row count; with 32 byte columns and 40 bytes this
                // covers bytes 40 to 63.
                for (int i = Length; i < (mGrid.ColumnCount - 1) * mGrid.RowCount; i++)
                {
                    if (iColCounter >= 32)
                    {
                        iColCounter = 0;
                    }

                    mGrid[iColCounter + 1, mGrid.RowCount - 1].Style.BackColor = mMain.mColorDisabled;
                    mGrid[iColCounter + 1, mGrid.RowCount - 1].ReadOnly = true;
                    iColCounter++;
                }
            }
        }

        /// <summary>
        /// Event called when the selection changed.
        /// Update bytenr.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">data.</param>
        private void OnSelChanged(Object sender, EventArgs e)
        {
            if (mGrid.SelectedCells.Count == 1)
            {                
                // Only a single editable byte cell shows a number; the label column, locked cells
                // and multi-cell selections show a dash.
                if (mGrid.SelectedCells[0].ColumnIndex != 0 && !mGrid.SelectedCells[0].ReadOnly)
                {
                    // The column index counts the label column, hence the minus 1 below; for
                    // example, row 1 column 1 gives byte 32.
                    int iByteNr = mGrid.SelectedCells[0].ColumnIndex + (mGrid.SelectedCells[0].RowIndex * 32);
                    ByteNrLabel.Text = Strings.STR_BYTENR + " " + (iByteNr - 1);
                }
                else
                {
                    ByteNrLabel.Text = Strings.STR_BYTENR + " -";
                }
            }
            else
            {
                ByteNrLabel.Text = Strings.STR_BYTENR + " -";
            }
        }

        /// <summary>
        /// Cell value changed.
        /// </summary>
        /// <param name="ColumnIndex">column index.</param>
        /// <param name="RowIndex">row index.</param>
        private void CellValueChanged(int ColumnIndex, int RowIndex)
        {
            // The provider is marked modified even when no frame is available.
            mProvider.SetModified();

            FrFrame frame = GetFrame();

            if (frame != null)
            {
                byte[] payload = frame.GetPayload();
                // Byte columns start at 1 after the label column, so the payload index is iByteNr
                // - 1; row 1 column 5 maps to payload[36].
                int iByteNr = (RowIndex * 32) + ColumnIndex;

                // check Min/max                
                ulong uValue = GetDecInt(mGrid, ColumnIndex, RowIndex);
                // Values above 0xff are not stored; the cell is reset to the byte already in the
                // payload.
                if (uValue > 0xff)
                {
                    uValue = payload[iByteNr - 1];
                }
                else
                {
                    // The value is written into the array returned by GetPayload.
                    payload[iByteNr - 1] = (byte)uValue;
                }

                // Rewrites the cell from the stored or restored value so that it matches the
                // current display format.
                SetDecInt(mGrid, ColumnIndex, RowIndex, uValue);                
            }
        }

        /// <summary>
        /// EndEdit event.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">data.</param>
        private void OnCellEndEdit(Object sender, DataGridViewCellEventArgs e)
        {
            CellValueChanged(e.ColumnIndex, e.RowIndex);
        }
    }
}
