// Stand-in for the host's data exchange (a host part): lists of symbols that windows of the
// application pass to each other by drag and drop.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Vector.CANalyzer;

namespace Vector.CANalyzer.DataExchange
{
    public interface ISignalInfo
    {
    }

    /// <summary>
    /// Receives the symbols of dropped data, one call each, between DataProcessingStarting and
    /// DataProcessingEnded.
    /// </summary>
    public interface IDataExchangeClient
    {
        void DataProcessingStarting();
        void DataProcessingEnded();
        void ProcessControlData(object controlData);
        void ProcessSignalInfo(ISignalInfo signalInfo, object controlData, IntPtr somePtr);
        void ProcessSymbolicInfo(SymbolSelectionItem symbolicData, object controlData, ISignalInfo signalInfo, IntPtr somePtr);
    }

    public interface IExchangeDataList : IDisposable
    {
        void AddSymbolicData(SymbolSelectionItem symbolicData, object controlData);
    }

    public static class TransferFormat
    {
        /// <summary>
        /// Data holding a list of symbols.
        /// </summary>
        public const int LIST = 1;
        /// <summary>
        /// Data that is not exchange data.
        /// </summary>
        public const int NONE = -1;
    }

    /// <summary>
    /// The symbols of one drag, as the drag data carries them.
    /// </summary>
    public class ExchangeDataList : IExchangeDataList
    {
        private List<SymbolSelectionItem> mItems = new List<SymbolSelectionItem>();

        public IList<SymbolSelectionItem> Items { get { return mItems; } }

        public void AddSymbolicData(SymbolSelectionItem symbolicData, object controlData)
        {
            mItems.Add(symbolicData);
        }

        public void Dispose()
        {
        }
    }

    public static class DataExchangeFactory
    {
        public static IExchangeDataList CreateExchangeDataList()
        {
            return new ExchangeDataList();
        }
    }

    public static class DragAndDrop
    {
        private static ExchangeDataList GetList(IDataObject data)
        {
            if ((data == null) || !data.GetDataPresent(typeof(ExchangeDataList)))
            {
                return null;
            }
            return data.GetData(typeof(ExchangeDataList)) as ExchangeDataList;
        }

        public static int ExtractTransferFormat(IDataObject data)
        {
            return GetList(data) != null ? TransferFormat.LIST : TransferFormat.NONE;
        }

        /// <summary>
        /// Hands each symbol of the dropped list to the client.
        /// </summary>
        public static void Drop(IDataObject data, IDataExchangeClient client)
        {
            client.DataProcessingStarting();
            ExchangeDataList list = GetList(data);
            if (list != null)
            {
                foreach (SymbolSelectionItem item in list.Items)
                {
                    client.ProcessSymbolicInfo(item, null, null, IntPtr.Zero);
                }
            }
            client.DataProcessingEnded();
        }

        /// <summary>
        /// Starts a drag of the list from the application's shown window that has the focus (or
        /// else its first shown window); returns when the drag ends.
        /// </summary>
        public static DragDropEffects DragDataList(IExchangeDataList list)
        {
            Form source = null;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Visible && (source == null || form.ContainsFocus))
                {
                    source = form;
                }
            }
            if (source == null)
            {
                return DragDropEffects.None;
            }
            return source.DoDragDrop(new DataObject(typeof(ExchangeDataList).FullName, list), DragDropEffects.Copy);
        }
    }
}
