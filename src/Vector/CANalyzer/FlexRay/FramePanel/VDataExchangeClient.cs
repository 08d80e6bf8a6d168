/*
 * Collects the FlexRay frames dropped onto the panel through the host's data exchange.
 * DataProcessingStarting empties the list, then each ProcessSymbolicInfo call for a FlexRay
 * message item adds a VSymbolID, and the result is read through DropedSymbols. Drops arriving
 * while the panel's own VDataExchangeServer is dragging are ignored, so a drag started here does
 * not add its own frame back. The other callbacks do nothing.
 */
using System;
using System.Collections.Generic;
using Vector.CANalyzer.FlexRay.FramePanel;
using Vector.CANalyzer.DataExchange;
using Vector.COMdbLib;
using Vector.CANalyzer;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    class VDataExchangeClient : IDataExchangeClient
    {
        private IProvider mProvider;
        private VDataExchangeServer mDataExchangeServer;
        private List<VSymbolID> mDropedSymbols = new List<VSymbolID>();

        public VDataExchangeClient(IProvider provider, VDataExchangeServer dataExchangeServer)
        {
            mDataExchangeServer = dataExchangeServer;
            mProvider = provider;
        }
        
        #region PROPERTIES --------------------------------------------------------------
        /// <summary>
        /// Returns the live list, not a copy, so its contents vanish at the next
        /// DataProcessingStarting.
        /// </summary>
        internal IList<VSymbolID> DropedSymbols
        {
            get { return mDropedSymbols; }
        }
        #endregion

        #region IDDEClient --------------------------------------------------------------
        public void DataProcessingEnded()
        {
        }

        public void DataProcessingStarting()
        {
            mDropedSymbols.Clear();
        }
        #endregion

        #region IDataExchangeClient -----------------------------------------------------
        public void ProcessControlData(object controlData)
        {
        }

        public void ProcessSignalInfo(ISignalInfo signalInfo, object controlData, System.IntPtr somePtr)
        {
        }

        public void ProcessSymbolicInfo(SymbolSelectionItem symbolicData, object controlData, ISignalInfo signalInfo, System.IntPtr somePtr)
        {
            if ((symbolicData == null) || (symbolicData.BusType != BusType.FlexRay) || mDataExchangeServer.DragInProgress)
                return;

            if (symbolicData.ItemType == SymbolItemType.Message)
            {
                ApplicationChannel channel = mProvider.GetApplicationChannel(symbolicData.NetworkName);
                // The item's ID is read as a packed VSymbolID, as DragData writes it, so slot,
                // base cycle, repetition and channel mask decode from it; the application channel
                // comes from the network name.
                VSymbolID symbolId = new VSymbolID(VSymbolType.stFrame, (uint)symbolicData.ID, symbolicData.DatabaseName, symbolicData.MessageName, symbolicData.NodeName, symbolicData.NetworkName, channel.ChannelNumber);
                mDropedSymbols.Add(symbolId);
            }
        }
        #endregion
    }
}
