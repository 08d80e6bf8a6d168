// Stand-in for the host's message symbols and symbol selection dialog (host parts): the frames of
// the application's databases as symbols, and a modal dialog that lists them, from which the user
// picks messages. Apply hands the current pick on without closing; OK closes with it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Vector.CANalyzer;
using Vector.CANalyzer.Database;
using Vector.COMdbLib;

namespace Vector.CANalyzer
{
    /// <summary>
    /// The application's FlexRay messages as symbols. A message's ID is its frame's timing packed
    /// into 32 bits: slot in bits 0-15, base cycle in 16-21, channels in 22-23 (A = 2, B = 1,
    /// AB = 3) and repetition in 24-31.
    /// </summary>
    public static class MessageSymbols
    {
        /// <summary>
        /// Every frame of the loaded databases, with the network of the database's channel.
        /// </summary>
        public static List<SymbolSelectionItem> All(IDatabase database, IConfiguration configuration)
        {
            List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();
            foreach (DatabaseAssignment assignment in database.Databases)
            {
                string network = configuration.GetNetworkName(new ApplicationChannel(assignment.ChannelNumber, BusType.BUS_FLEXRAY));
                foreach (IFlexRayFrame frame in assignment.Database.Cluster.FlexRayFrames)
                {
                    SymbolSelectionItem item = new SymbolSelectionItem();
                    item.ItemType = SymbolItemType.Message;
                    item.BusType = BusType.FlexRay;
                    item.DatabaseName = assignment.Name;
                    item.NetworkName = network;
                    item.MessageName = frame.Name;
                    item.NodeName = frame.TxFlexRayNodes.Count > 0 ? frame.TxFlexRayNodes[0].Name : "";
                    item.ID = PackTiming(frame.SlotID, frame.BaseCycle, frame.CycleRepetition, frame.ChannelMask);
                    items.Add(item);
                }
            }
            return items;
        }

        public static int PackTiming(int slotId, int baseCycle, int cycleRepetition, FlexRayChannel channelMask)
        {
            uint channels = 0;
            if (channelMask == FlexRayChannel.kAChannel) channels = 2;
            else if (channelMask == FlexRayChannel.kBChannel) channels = 1;
            else if (channelMask == FlexRayChannel.kABChannel) channels = 3;
            return (int)(((uint)slotId & 0xFFFF) | (((uint)baseCycle & 0x3F) << 16) | (channels << 22) | (((uint)cycleRepetition & 0xFF) << 24));
        }

        public static string DescribeTiming(int id)
        {
            string[] channels = { "none", "B", "A", "AB" };
            return String.Format("slot {0}, base cycle {1}, repetition {2}, channels {3}",
                id & 0xFFFF, (id >> 16) & 0x3F, (id >> 24) & 0xFF, channels[(id >> 22) & 3]);
        }
    }
}

namespace Vector.SymbolSelection.Controls
{
    [Flags]
    public enum SymbolTypes
    {
        Message = 1
    }

    public class SymbolSelectionOptions
    {
        public bool MultiSelect { get; set; }
        public bool Hexadecimal { get; set; }
    }

    public class DialogAppliedEventArgs : EventArgs
    {
    }

    public delegate void DialogAppliedEventHandler(object sender, DialogAppliedEventArgs e);

    public class SymbolSelectionDialog : Form
    {
        private ListView mSymbols;

        public event DialogAppliedEventHandler DialogApplied;

        /// <summary>
        /// Lists every frame of the loaded databases, with the network of the database's channel.
        /// </summary>
        public SymbolSelectionDialog(IDatabase database, IConfiguration configuration)
        {
            Options = new SymbolSelectionOptions();
            Text = "Symbol Selection";
            Width = 640;
            Height = 400;

            mSymbols = new ListView();
            mSymbols.Name = "symbols";
            mSymbols.Dock = DockStyle.Fill;
            mSymbols.View = View.Details;
            mSymbols.FullRowSelect = true;
            mSymbols.HideSelection = false;
            foreach (string column in new[] { "Message", "Node", "Network", "Database", "Timing" })
            {
                mSymbols.Columns.Add(column, column == "Timing" ? 250 : 90);
            }
            foreach (SymbolSelectionItem item in MessageSymbols.All(database, configuration))
            {
                ListViewItem row = new ListViewItem(new[] { item.MessageName, item.NodeName, item.NetworkName, item.DatabaseName,
                    MessageSymbols.DescribeTiming(item.ID) });
                row.Tag = item;
                mSymbols.Items.Add(row);
            }

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 34;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            Button apply = AddButton(buttons, "apply", "Apply", DialogResult.None);
            apply.Click += delegate { OnDialogApplied(); };
            CancelButton = AddButton(buttons, "cancel", "Cancel", DialogResult.Cancel);
            AcceptButton = AddButton(buttons, "ok", "OK", DialogResult.OK);

            Controls.Add(mSymbols);
            Controls.Add(buttons);
        }

        public SymbolTypes SelectableSymbolTypes { get; set; }
        public SymbolSelectionOptions Options { get; private set; }

        /// <summary>
        /// The symbols picked in the list now.
        /// </summary>
        public IList<SymbolSelectionItem> SelectedItems
        {
            get
            {
                List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();
                foreach (ListViewItem row in mSymbols.SelectedItems)
                {
                    items.Add((SymbolSelectionItem)row.Tag);
                }
                return items;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            mSymbols.MultiSelect = Options.MultiSelect;
            base.OnLoad(e);
        }

        protected void OnDialogApplied()
        {
            if (DialogApplied != null)
            {
                DialogApplied(this, new DialogAppliedEventArgs());
            }
        }

        private static Button AddButton(Control parent, string name, string text, DialogResult result)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.DialogResult = result;
            parent.Controls.Add(button);
            return button;
        }
    }
}
