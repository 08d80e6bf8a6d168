// Stand-in for the host's symbol windows: a list of the databases' frames per network, which can
// be dragged onto the panel, and a list that takes frames dragged out of the panel and shows what
// arrived.
using System;
using System.Windows.Forms;
using Vector.CANalyzer;
using Vector.CANalyzer.DataExchange;

namespace HostProgram
{
    public class SymbolWindow : Panel, IDataExchangeClient
    {
        private HostApplication mApp;
        private TreeView mFrames;
        private ListBox mDropped;

        public SymbolWindow(HostApplication app)
        {
            mApp = app;
            mFrames = new TreeView();
            mFrames.Name = "frames";
            mFrames.Dock = DockStyle.Fill;
            mFrames.ItemDrag += delegate(object sender, ItemDragEventArgs e)
            {
                SymbolSelectionItem symbol = ((TreeNode)e.Item).Tag as SymbolSelectionItem;
                if (symbol != null)
                {
                    using (IExchangeDataList list = DataExchangeFactory.CreateExchangeDataList())
                    {
                        list.AddSymbolicData(symbol, null);
                        DragAndDrop.DragDataList(list);
                    }
                }
            };

            mDropped = new ListBox();
            mDropped.Name = "dropped";
            mDropped.Dock = DockStyle.Bottom;
            mDropped.Height = 200;
            mDropped.HorizontalScrollbar = true;
            mDropped.AllowDrop = true;
            mDropped.DragOver += delegate(object sender, DragEventArgs e)
            {
                e.Effect = DragAndDrop.ExtractTransferFormat(e.Data) == TransferFormat.LIST ? DragDropEffects.Copy : DragDropEffects.None;
            };
            mDropped.DragDrop += delegate(object sender, DragEventArgs e) { DragAndDrop.Drop(e.Data, this); };

            Controls.Add(mFrames);
            Controls.Add(new Label { Text = "Database frames (drag onto the panel):", Dock = DockStyle.Top });
            Controls.Add(new Label { Text = "Frames dropped here from the panel:", Dock = DockStyle.Bottom });
            Controls.Add(mDropped);
            Refill();
        }

        public ListBox Dropped { get { return mDropped; } }

        /// <summary>
        /// Lists the frames of the loaded databases under their networks.
        /// </summary>
        public void Refill()
        {
            mFrames.Nodes.Clear();
            foreach (SymbolSelectionItem symbol in MessageSymbols.All(mApp.Database, mApp))
            {
                TreeNode network = mFrames.Nodes[symbol.NetworkName] ?? mFrames.Nodes.Add(symbol.NetworkName, symbol.NetworkName);
                network.Nodes.Add(symbol.MessageName).Tag = symbol;
            }
            mFrames.ExpandAll();
        }

        public void DataProcessingStarting()
        {
        }

        public void DataProcessingEnded()
        {
        }

        public void ProcessControlData(object controlData)
        {
        }

        public void ProcessSignalInfo(ISignalInfo signalInfo, object controlData, IntPtr somePtr)
        {
        }

        public void ProcessSymbolicInfo(SymbolSelectionItem symbolicData, object controlData, ISignalInfo signalInfo, IntPtr somePtr)
        {
            mDropped.Items.Add(String.Format("{0} ({1}, {2}, {3}): {4}", symbolicData.MessageName, symbolicData.NetworkName,
                symbolicData.DatabaseName, symbolicData.NodeName, MessageSymbols.DescribeTiming(symbolicData.ID)));
        }
    }
}
