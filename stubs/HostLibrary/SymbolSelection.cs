// Stand-in for the host's symbol selection dialog (a host part): a modal dialog that lists the
// frames of the application's databases, from which the user picks messages. Apply hands the
// current pick on without closing; OK closes with it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Vector.CANalyzer;
using Vector.CANalyzer.Database;
using Vector.COMdbLib;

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
            foreach (string column in new[] { "Message", "Slot", "Base cycle", "Repetition", "Channels", "Node", "Network", "Database" })
            {
                mSymbols.Columns.Add(column, 75);
            }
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
                    item.ID = PackTiming(frame);
                    ListViewItem row = new ListViewItem(new[] { frame.Name, frame.SlotID.ToString(), frame.BaseCycle.ToString(),
                        frame.CycleRepetition.ToString(), frame.ChannelMask.ToString().Replace("k", "").Replace("Channel", ""), item.NodeName, network, assignment.Name });
                    row.Tag = item;
                    mSymbols.Items.Add(row);
                }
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

        /// <summary>
        /// The frame's timing packed into a symbol ID: slot in bits 0-15, base cycle in 16-21,
        /// channels in 22-23 (A = 2, B = 1, AB = 3) and repetition in 24-31.
        /// </summary>
        public static int PackTiming(IFlexRayFrame frame)
        {
            uint channels = 0;
            if (frame.ChannelMask == FlexRayChannel.kAChannel) channels = 2;
            else if (frame.ChannelMask == FlexRayChannel.kBChannel) channels = 1;
            else if (frame.ChannelMask == FlexRayChannel.kABChannel) channels = 3;
            return (int)(((uint)frame.SlotID & 0xFFFF) | (((uint)frame.BaseCycle & 0x3F) << 16) |
                (channels << 22) | (((uint)frame.CycleRepetition & 0xFF) << 24));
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
