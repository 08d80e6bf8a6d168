/*
 * Starts a drag-and-drop of one panel frame as a symbolic FlexRay message item. The frame is
 * matched to its database frame, and that frame's names plus a packed VSymbolID built from its
 * timing go into the item. DragInProgress is true only while DragDataList runs.
 * VDataExchangeClient checks this flag to ignore the panel's own drop.
 */
using Vector.CANalyzer.FlexRay.FramePanel;
using Vector.CANalyzer.DataExchange;
using Vector.CANalyzer;
using Vector.CANalyzer.FlexRay;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    class VDataExchangeServer
    {
        private bool mDragInProgress;
        internal bool DragInProgress { get { return mDragInProgress; } }

        internal void DragData(FrFrame frame, IProvider canoe)
        {
            if (frame == null) return;
            using (IExchangeDataList dragList = DataExchangeFactory.CreateExchangeDataList())
            {

                SymbolSelectionItem messageData = new SymbolSelectionItem();
                // Overwritten below once a database frame is found; without one nothing is
                // dragged.
                messageData.ID = -1;

                // frame.Cluster serves as the application channel both here and for the network
                // name below.
                Vector.COMdbLib.IFlexRayFrame message = canoe.DatabaseProvider.GetMessage(frame.Cluster, frame.FrameID, frame.CycleOffset, frame.CycleRepetition, frame.ChannelMask);
                if (message != null)
                {
                    messageData.ItemType = SymbolItemType.Message;
                    messageData.BusType = BusType.FlexRay;
                    messageData.MessageName = message.Name;

                    // Only the first transmitting node names the item; a frame without
                    // transmitters gets an empty node name.
                    if (message.TxFlexRayNodes.Count > 0u)
                        messageData.NodeName = message.TxFlexRayNodes[0].Name;
                    else
                        messageData.NodeName = "";

                    messageData.DatabaseName = canoe.DatabaseProvider.GetCANoeDatabaseName(message.DBNetwork);
                    messageData.NetworkName = messageData.EnvVarName = canoe.GetCANoeNetworkName((int)frame.Cluster);
                    
                    Vector.CANalyzer.ApplicationChannel channel = canoe.GetApplicationChannel(messageData.NetworkName);
                    // Timing comes from the database frame rather than the panel frame, so the
                    // packed ID matches what GetMessage(SymbolSelectionItem) decodes.
                    VSymbolID symbolId = new VSymbolID(VSymbolType.stFrame, message.ID, (uint)message.BaseCycle, (uint)message.CycleRepetition, message.ChannelMask, messageData.DatabaseName, messageData.MessageName, messageData.NodeName, messageData.NetworkName, channel.ChannelNumber);
                    
                    // Example: a repetition of 128 sets bit 31, so this int is negative;
                    // VDataExchangeClient casts it back to uint and recovers the same bits.
                    messageData.ID = (int)symbolId.UniqueId;
                    
                    // An empty database name skips the drag, though DragInProgress is still reset
                    // after it.
                    if (messageData.DatabaseName != "")
                    {
                        dragList.AddSymbolicData(messageData, null);
                        // Set just before the drag so that a ProcessSymbolicInfo call made while
                        // DragDataList runs skips this item.
                        mDragInProgress = true;
                        DataExchange.DragAndDrop.DragDataList(dragList);
                    }
                    mDragInProgress = false;
                }
            }
        }

    }
}
