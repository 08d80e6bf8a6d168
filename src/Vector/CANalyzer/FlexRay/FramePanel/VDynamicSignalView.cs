/*
 * Lists the signals of the frame returned by GetFrame, one grid row per signal with name, raw
 * value, physical value and unit, and encodes edited values back into that frame's payload. Update
 * finds the database description of the frame through the provider and decodes the signals either
 * from each PDU's slice of the payload, for clusters where IsMinFibex30 holds, or from the whole
 * frame payload. Each row's Tag holds its IMappedSignal. When a raw or physical cell is edited,
 * ValidateSignalValues encodes the value into the PDU or frame bytes and reads both values back
 * into the row. It copies PDU bytes into the frame payload and passes every affected byte to
 * UpdatePayload.
 */
using System;
using System.Windows.Forms;
using Vector.COMdbLib;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    /// <summary>
    /// Class representing the dynamic signal view.
    /// </summary>
    internal class VDynamicSignalView
    {
        private DataGridView mGrid;
        private IProvider mProvider;
        protected VMainApplication mMain;

        /// <summary>
        /// Set the cell value.
        /// </summary>
        /// <param name="grid">grid, control.</param>
        /// <param name="iColumnIndex">column index.</param>
        /// <param name="iRowIndex">row index.</param>
        /// <param name="dValue">double value.</param>
        private void SetDouble(DataGridView grid, int iColumnIndex, int iRowIndex, Double dValue)
        {
            // Uses current-culture number formatting.
            grid[iColumnIndex, iRowIndex].Value = dValue.ToString();
        }

        /// <summary>
        /// Get the cell value.
        /// </summary>
        /// <param name="grid">grid, control.</param>
        /// <param name="iColumnIndex">column index.</param>
        /// <param name="iRowIndex">row index.</param>
        /// <returns>Return the typed value.</returns>
        private Double GetDouble(DataGridView grid, int iColumnIndex, int iRowIndex)
        {
            Double dValue = 0;

            if (grid[iColumnIndex, iRowIndex].Value != null)
            {
                Object sData = grid[iColumnIndex, iRowIndex].Value;
                // Parsed with the current culture; text that fails to parse becomes 0, and the
                // cell is rewritten as 0.
                Double.TryParse(sData.ToString(), out dValue);
                sData = dValue.ToString();
                grid[iColumnIndex, iRowIndex].Value = sData.ToString();
            }

            return dValue;
        }

        /// <summary>
        /// Set the cell value.
        /// </summary>
        /// <param name="grid">grid, control.</param>
        /// <param name="iColumnIndex">column index.</param>
        /// <param name="iRowIndex">row index.</param>
        /// <param name="iDezValue">dezimal value.</param>
        private void SetDecInt(DataGridView grid, int iColumnIndex, int iRowIndex, UInt64 iDezValue)
        {
            // Both branches go through Int64, so a raw value that was negative before its cast to
            // ulong shows with its sign, for example -1, and as FFFFFFFFFFFFFFFF in hex.
            if (mProvider.IsHexadecimalNumberDisplay())
            {
                grid[iColumnIndex, iRowIndex].Value = Convert.ToString((Int64)iDezValue, 16).ToUpper();
            }
            else
            {
                grid[iColumnIndex, iRowIndex].Value = ((Int64)iDezValue).ToString();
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
            UInt64 iValue = 0;

            if (grid[iColumnIndex, iRowIndex].Value != null)
            {
                Object sData = grid[iColumnIndex, iRowIndex].Value;

                if (mProvider.IsHexadecimalNumberDisplay())
                {
                    UInt64 uValue = 0;
                    // As in the payload view, digit-only text in hex mode is read as hex, so 10
                    // yields 16, and the decimal parse only chooses the branch.
                    if (UInt64.TryParse(sData.ToString(), out uValue)) // DecInt
                    {
                        UInt64.TryParse(sData.ToString(), System.Globalization.NumberStyles.HexNumber, null, out uValue); // interpret as hex number
                        iValue = uValue;
                        // With a string argument the X2 format has no effect, so the cell keeps
                        // the typed text in upper case.
                        sData = String.Format("{0:X2}", sData.ToString().ToUpper());
                    }
                    else if (UInt64.TryParse(sData.ToString(), System.Globalization.NumberStyles.HexNumber, null, out uValue))
                    {
                        iValue = uValue;
                        sData = String.Format("{0:X2}", sData.ToString().ToUpper());
                    }
                    else
                    {
                        // Text that is not hex gives 0 and resets the cell to 0.
                        iValue = 0;
                        sData = "0";
                    }
                }
                else
                {
                    UInt64 uValue = 0;
                    // A failed decimal parse, including a negative number, gives 0.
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
        /// <param name="control">grid, control.</param>
        /// <param name="main">main panel, configuration window.</param>
        public VDynamicSignalView(IProvider provider, DataGridView control, VMainApplication main)
        {
            mGrid = control;
            mProvider = provider;
            mMain = main;

            // Only CellEndEdit is hooked; this view has no selection handling.
            mGrid.CellEndEdit += new DataGridViewCellEventHandler(OnCellEndEdit);
        }

        /// <summary>
        /// The frame whose signals are shown.
        /// </summary>
        protected virtual FrFrame GetFrame()
        {
            // ValidateSignalValues is only run when this returns a frame, and it edits that
            // frame's payload.
            return mMain.GetDynamicFrame();
        }

        /// <summary>
        /// Writes a payload byte (numbered from 1) of the shown frame.
        /// </summary>
        protected virtual bool UpdatePayload(int iMaxPayload, int iPayloadByteNr, byte iValue)
        {
            // The byte number starts at 1, matching the payload grid's column layout after its
            // label column.
            return mMain.UpdateDynamicPayload(iMaxPayload, iPayloadByteNr, iValue);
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
                    // Commits the value still being typed and encodes it at once, then returns
                    // focus to the grid.
                    mGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    CellValueChanged(mGrid.CurrentCell.ColumnIndex, mGrid.CurrentCell.RowIndex);
                    mGrid.Focus();
                }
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

        /// <summary>
        /// Cell value changed.
        /// </summary>
        /// <param name="ColumnIndex">column index.</param>
        /// <param name="RowIndex">row index.</param>
        private void CellValueChanged(int ColumnIndex, int RowIndex)
        {
            // The provider is marked modified before the frame check, so this happens even when
            // there is no frame.
            mProvider.SetModified();

            FrFrame frame = GetFrame();

            if (frame != null)
            {
                // A row without a signal tag, or a frame the provider does not know, leaves the
                // edited cell as typed.
                ValidateSignalValues(frame, ColumnIndex, RowIndex);
            }
            
        }

        /// <summary>
        /// Return the signal.
        /// </summary>
        /// <param name="iRowIndex">Row index.</param>
        /// <returns>Return the signal.</returns>
        public IMappedSignal GetFlexRaySignal(int iRowIndex)
        {
            // Each row's Tag is set in Update; a row index outside the grid throws.
            return (IMappedSignal)mGrid.Rows[iRowIndex].Tag;
        }

		/// <summary>
		/// Returns the corresponding <see cref="IMappedPDU"/> to the given <see cref="IFlexRayFrame"/> and <see cref="IMappedSignal"/>.
		/// </summary>
		/// <param name="frame">The frame.</param>
		/// <param name="sig">The signal.</param>
		/// <returns>The corresponding <see cref="IMappedPDU"/> or <c>null</c>.</returns>
		private IMappedPDU FindCorrespondingPdu(IFlexRayFrame frame, IMappedSignal sig)
		{
			// search for the PDU
			IFlexRayPDU pdu = sig.FrameOrPDU as IFlexRayPDU;
			// Only signals carried in a PDU can match; a signal placed directly in a frame gives
			// null.
			if (pdu != null)
			{
				foreach (IMappedPDU mappedPdu in pdu.MappedPDUs)
				{
					// Interface references are compared by identity, so the frame must be the same
					// object the provider returned, and the first mapping in that frame wins.
					if (mappedPdu.Frame == frame)
					{
						return mappedPdu;
					}
				}
			}
			return null;
		}

        /// <summary>
        /// Validate signal values.
        /// </summary>
        /// <param name="theFrame">Frame data.</param>
        /// <param name="iColIndex">Column index.</param>
        /// <param name="iRowIndex">Row index.</param>
        public void ValidateSignalValues(FrFrame theFrame, int iColIndex, int iRowIndex)
        {
            IMappedSignal theSignal = GetFlexRaySignal(iRowIndex);
            if(theSignal != null)
            {
				// Looks up the database frame by cluster, ID, cycle offset, cycle repetition and
				// channel mask; without a match nothing changes.
				IFlexRayFrame theIFrFrame = mProvider.GetMessage(theFrame.Cluster, theFrame.FrameID, theFrame.CycleOffset, theFrame.CycleRepetition, theFrame.ChannelMask);
				if (theIFrFrame != null)
				{
					IMappedPDU mappedPdu = null;
					int iPduByteOffset = 0; // first byte of the PDU within the frame
					byte[] frameOrPDUPayload = null;
					byte[] framePayload = theFrame.GetPayload();
					// On these clusters signals sit in PDUs, so the value is encoded into a copy
					// of the PDU's bytes taken from offset Startbit / 8; a Startbit of 64 starts
					// at frame byte 8.
					if (mProvider.IsMinFibex30((int)theFrame.Cluster))
					{
                        mappedPdu = FindCorrespondingPdu(theIFrFrame, theSignal);
						if (mappedPdu != null)
						{
							iPduByteOffset = mappedPdu.Startbit / 8;
							byte[] buffer = new byte[mappedPdu.PDU.Bytecount];
							Array.Copy(framePayload, mappedPdu.Startbit / 8, buffer, 0, mappedPdu.PDU.Bytecount);
							frameOrPDUPayload = buffer;
						}
					}
					else
					{
						// Without PDUs the signal is encoded straight into the frame payload, and
						// the offset stays 0.
						frameOrPDUPayload = framePayload;
					}
					if (frameOrPDUPayload == null)
					{
						// When no PDU for this signal exists in this frame, nothing is written and
						// the cell keeps its typed text.
						return;
					}
					if (iColIndex == (int)VSignalColumns.colRawValue)
					{
						// The typed raw value is parsed and redisplayed in the current number
						// format before it is encoded.
						ulong uValue = GetDecInt(mGrid, iColIndex, iRowIndex);
						SetDecInt(mGrid, iColIndex, iRowIndex, uValue);
						if (mGrid[iColIndex, iRowIndex].Value != null)
						{
							// Encodes the raw value into the buffer, then reads the raw and
							// physical values back so that both cells show what the buffer now
							// holds rather than the typed text.
							theSignal.SignalRuntimeValue.SetRawValueInt64(frameOrPDUPayload, (Int64)uValue); // wg bytearray empfänger
							Int64 iRawValue = 0;
							theSignal.SignalRuntimeValue.GetRawValueInt64(frameOrPDUPayload, ref iRawValue);
							SetDecInt(mGrid, (int)VSignalColumns.colRawValue, iRowIndex, (ulong)iRawValue);
							Double dPhysValue = 0;
							theSignal.SignalRuntimeValue.GetPhysValue(frameOrPDUPayload, ref dPhysValue);
							SetDouble(mGrid, (int)VSignalColumns.colPhysValue, iRowIndex, dPhysValue);
							if (mProvider.IsMinFibex30((int)theFrame.Cluster)) // copy back to the framemessage
							{
								// mappedPdu is not null here, because this path returns earlier
								// when no PDU was found.
								Array.Copy(frameOrPDUPayload, 0, framePayload, mappedPdu.Startbit / 8, mappedPdu.PDU.Bytecount);
							}
							// Every byte of the buffer is passed on with a 1-based frame byte
							// number; with a PDU offset of 8, i = 0 sends frame byte 8 as byte
							// number 9.
							int iPayLoadLength = (int)theFrame.PayloadLengthMax;
							for (int i = 0; i < frameOrPDUPayload.Length; i++)
							{
								UpdatePayload(iPayLoadLength, iPduByteOffset + i + 1, framePayload[iPduByteOffset + i]); //  iPduByteOffset + i + 1 = colindex, bytenr
							}
						}
					}
					else if (iColIndex == (int)VSignalColumns.colPhysValue)
					{
						// Same steps for the physical column: set the physical value, read
						// physical and raw back, copy the PDU bytes into the frame and pass them
						// on.
						Double dValue = GetDouble(mGrid, iColIndex, iRowIndex);
						SetDouble(mGrid, iColIndex, iRowIndex, dValue);
						if (mGrid[iColIndex, iRowIndex].Value != null)
						{
							theSignal.SignalRuntimeValue.SetPhysValue(frameOrPDUPayload, dValue);
							Double dPhysValue = 0;
							theSignal.SignalRuntimeValue.GetPhysValue(frameOrPDUPayload, ref dPhysValue);
							SetDouble(mGrid, (int)VSignalColumns.colPhysValue, iRowIndex, dPhysValue);
							Int64 iRawValue = 0;
							theSignal.SignalRuntimeValue.GetRawValueInt64(frameOrPDUPayload, ref iRawValue);
							SetDecInt(mGrid, (int)VSignalColumns.colRawValue, iRowIndex, (ulong)iRawValue);
							if (mProvider.IsMinFibex30((int)theFrame.Cluster))
							{
								// As in the raw branch, mappedPdu is set whenever this copy runs.
								Array.Copy(frameOrPDUPayload, 0, framePayload, mappedPdu.Startbit / 8, mappedPdu.PDU.Bytecount);
							}
							int iPayLoadLength = (int)theFrame.PayloadLengthMax;
							for (int i = 0; i < frameOrPDUPayload.Length; i++)
							{
								UpdatePayload(iPayLoadLength, iPduByteOffset + i + 1, framePayload[iPduByteOffset + i]); //  iPduByteOffset + i + 1 = colindex, bytenr
							}
						}
					}
				}				
            }
        }

        /// <summary>
        /// Update signal view.
        /// </summary>
        /// <param name="theFrame">frame data.</param>
        public void Update(FrFrame theFrame)
        {            
            // Rows are rebuilt from scratch; a null frame, or one the provider does not know,
            // leaves the grid empty.
            mGrid.Rows.Clear();

            if (theFrame != null)
            {
                IFlexRayFrame frFrame = mProvider.GetMessage(theFrame.Cluster, theFrame.FrameID, theFrame.CycleOffset, theFrame.CycleRepetition, theFrame.ChannelMask);
                if (frFrame != null)
                {
                    byte[] bufferPayload = theFrame.GetPayload();

                    // process per frame / pdu
                    if (mProvider.IsMinFibex30((int)theFrame.Cluster))
                    {
                        // process all pdus => all signals
                        foreach (IMappedPDU pdu in frFrame.MappedPDUs)
                        {
                            // Only PDUs whose start byte is not past the frame's byte count, and
                            // which carry signals, get rows.
                            if (pdu.Startbit / 8 <= pdu.Frame.Bytecount && pdu.PDU.MappedSignals.Count > 0) // Check start <= frame bytecount
                            {
                                byte[] buffer = new byte[pdu.PDU.Bytecount];
                                Array.Copy(bufferPayload, pdu.Startbit / 8, buffer, 0, pdu.PDU.Bytecount);

                                // Decodes the PDU's signals from the copied bytes; rows for all
                                // PDUs are appended in MappedPDUs order.
                                Update(pdu.PDU, buffer);
                                // copy back buffer to origin data
                                Array.Copy(buffer, 0, bufferPayload, pdu.Startbit / 8, pdu.PDU.Bytecount);
                            }
                        }
                    }
                    else // use the frame data
                    {
                        // Without PDUs, the frame's own mapped signals are decoded from the whole
                        // payload.
                        Update(frFrame, bufferPayload);
                    }
                }             
            }
        }

        /// <summary>
        /// Update view.
        /// </summary>
        /// <param name="message">message data.</param>
        /// <param name="payload">raw data.</param>
        private void Update(IFrameOrPDU message, byte[] payload)
        {
            string sPrefix = "";
            IFlexRayPDU pdu = message as IFlexRayPDU;
            if (pdu != null)
            {
                // Signals inside a PDU are listed as PduName::SignalName, while frame signals have
                // no prefix.
                sPrefix = pdu.Name + "::";
            }

            foreach (IMappedSignal theSig in message.MappedSignals)
            {                                    
                mGrid.Rows.Add();
                // ValidateSignalValues reads this Tag through GetFlexRaySignal to find the signal
                // behind an edited row.
                mGrid.Rows[mGrid.RowCount - 1].Tag = theSig;

                mGrid[(int)VSignalColumns.colName, mGrid.RowCount - 1].Value = sPrefix + theSig.Signal.Name;

                Double dPhys = 0;
                theSig.SignalRuntimeValue.GetPhysValue(payload, ref dPhys);
                Int64 iRaw = 0;
                theSig.SignalRuntimeValue.GetRawValueInt64(payload, ref iRaw);

                // Only the raw column follows the hex setting; the physical value is always
                // written as a plain double.
                if (mProvider.IsHexadecimalNumberDisplay())
                {
                    mGrid[(int)VSignalColumns.colRawValue, mGrid.RowCount - 1].Value = Convert.ToString(iRaw, 16).ToUpper();
                    mGrid[(int)VSignalColumns.colPhysValue, mGrid.RowCount - 1].Value = dPhys.ToString();
                }
                else
                {
                    mGrid[(int)VSignalColumns.colRawValue, mGrid.RowCount - 1].Value = iRaw.ToString();
                    mGrid[(int)VSignalColumns.colPhysValue, mGrid.RowCount - 1].Value = dPhys.ToString();
                }

                if (mProvider.IsPex())
                {
                    // In PEX mode both value columns are greyed and read-only, while the name and
                    // unit are unchanged.
                    mGrid[(int)VSignalColumns.colRawValue, mGrid.RowCount - 1].Style.BackColor = mMain.mColorDisabled;
                    mGrid[(int)VSignalColumns.colRawValue, mGrid.RowCount - 1].ReadOnly = true;
                    mGrid[(int)VSignalColumns.colPhysValue, mGrid.RowCount - 1].Style.BackColor = mMain.mColorDisabled;
                    mGrid[(int)VSignalColumns.colPhysValue, mGrid.RowCount - 1].ReadOnly = true;
                }

                if (theSig.Signal.LinearEncodingAccess.LinearEncodings.Count > 0)
                {
                    // Only the unit of the first linear encoding is shown; a signal without
                    // encodings gets an empty unit.
                    mGrid[(int)VSignalColumns.colUnit, mGrid.RowCount - 1].Value = theSig.Signal.LinearEncodingAccess.LinearEncodings[0].Unit; // unit value in fibex
                }
                else
                {
                    mGrid[(int)VSignalColumns.colUnit, mGrid.RowCount - 1].Value = "";
                }  
            }
        }
    }
}
