/*
 * Looks up FlexRay frames, database names, format versions and signal defaults through a
 * DBLibManager built over the host database. It uses the IProvider to turn network names into
 * application channels. A frame can be found by database, message and node names, by a packed
 * VSymbolID carried in a drag-and-drop item, or by timing on a channel. The manager-based lookups
 * must run before Dispose; of these, only the parameterless IsFibexPlus checks for a released
 * manager.
 */
using System.Collections.Generic;
using Vector.CANalyzer;
using Vector.COMdbLib;
using Vector.CANalyzer.Database;
using Vector.CANalyzer.DatabaseUtils;
using Vector.CANalyzer.FlexRay;


namespace Vector.CANalyzer.FlexRay.FramePanel
{
    public class VDatabaseProvider
    {
        #region PUBLIC ------------------------------------------------------------------

        public VDatabaseProvider(IDatabase Database, IProvider provider)
        {
            mProvider = provider;
            mDbLibManager = new DatabaseUtils.DBLibManager(Database);
        }

        public void Dispose()
        {
            mDbLibManager.Dispose();
            // Nulling the field lets IsFibexPlus() return false after disposal.
            mDbLibManager = null;
        }

        #endregion

        #region GENERAL -----------------------------------------------------------------
        /// <summary>
        /// The first transmitting node whose controller's key slot equals the frame ID decides the
        /// flags: a startup-sync key slot sets both sync and startup, a sync key slot sets only
        /// sync, and any other usage clears both. If no node matches, all flags stay false.
        /// </summary>
        public void GetFrameFlags(Vector.COMdbLib.IFlexRayFrame frame, out bool startup, out bool sync, out bool preamble)
        {
            startup = false;
            sync = false;
            preamble = false;
            
            foreach (Vector.COMdbLib.IFlexRayNode node in frame.TxFlexRayNodes)
            {
                Vector.COMdbLib.IFlexRayController controller = node.FlexRayController;
                int slotId = 0;
                // Nodes whose key slot query fails or names another slot are skipped.
                if (controller.GetKeySlotId(out slotId).PropertyOK && slotId == frame.ID)
                {
                    Vector.COMdbLib.FlexRayKeySlotUsage keySlotUsage = controller.KeySlotUsage;
                    switch (keySlotUsage)
                    {
                        case FlexRayKeySlotUsage.kStartupSyncNodeFrameId: sync = true; startup = true; break;
                        case FlexRayKeySlotUsage.kSyncNodeFrameId: sync = true; startup = false; break;
                        default: sync = false; startup = false; break;
                    }
                    return;
                }
            }
        }

        public string GetCANoeDatabaseName(Vector.COMdbLib.IDBNetwork network)
        {
            return mDbLibManager.GetNetworkName(network);
        }

        public Vector.COMdbLib.IFlexRayFrame GetMessage(string databaseName, string messageName, string nodeName, string network)
        {
            // The network name selects an application channel; its clusters are searched for the
            // first one whose database network name equals databaseName.
            ApplicationChannel channel = mProvider.GetApplicationChannel(network);
            
            // The ushort cast keeps only the low 16 bits of the channel number.
            IEnumerable<IFlexRayCluster> clusterSet = mDbLibManager.GetAllFlexRayClustersForChannel((ushort)channel.ChannelNumber);
            foreach (IFlexRayCluster cluster in clusterSet)
            {
                if (mDbLibManager.GetNetworkName(cluster.Database.DBNetwork) == databaseName)
                {
                    // A known node narrows the search to frames that node transmits, while an
                    // unknown node falls back to all frames of the cluster. Either way the first
                    // matching cluster's answer is returned, even if it is null, so later clusters
                    // are not tried.
                    IFlexRayNode node = cluster.FlexRayNodes.GetFlexRayNodeByName(nodeName);
                    if (node != null)
                        return node.TxFlexRayFrames.GetFlexRayFrameByName(messageName);
                    
                    return cluster.FlexRayFrames.GetFlexRayFrameByName(messageName);   
                }
            }
            return null;
        }

        /// <summary>
        /// messageInfo.ID is read as a packed VSymbolID, as DragData writes it, so the frame is
        /// found by the decoded slot, base cycle, repetition and channel mask rather than by name.
        /// Non-message items, or a DatabaseName that does not give a FlexRay cluster, return null.
        /// </summary>
        public Vector.COMdbLib.IFlexRayFrame GetMessage(SymbolSelectionItem messageInfo)
        {
            // Get item type and database object
            if ((messageInfo != null) && (messageInfo.ItemType == SymbolItemType.Message))
            {
                IFlexRayCluster cluster = mDbLibManager.GetNetwork(messageInfo.DatabaseName) as IFlexRayCluster;

                if (cluster != null)
                {
                    ApplicationChannel channel = mProvider.GetApplicationChannel(messageInfo.NetworkName);
                    VSymbolID symbolId = new VSymbolID(VSymbolType.stFrame, (uint)messageInfo.ID, messageInfo.DatabaseName, messageInfo.MessageName, messageInfo.NodeName, messageInfo.NetworkName, channel.ChannelNumber);
                    return cluster.FlexRayFrames.GetFlexRayFrameByTiming((int)symbolId.SlotId, (int)symbolId.BaseCycle, (int)symbolId.Repetition, symbolId.ChannelMask);
                }
            }
            return null;
        }

        /// <summary>
        /// Only the first cluster on the channel is consulted, because the loop returns on its
        /// first pass; a channel with no clusters gives null. channelMask is cast straight to
        /// FlexRayChannel, not passed through VSymbolID's two-bit encoding.
        /// </summary>
        public Vector.COMdbLib.IFlexRayFrame GetMessage(uint appChannel, uint frameID, uint cycleOffset, uint cycleRepetition, uint channelMask)
        {
            IEnumerable<IFlexRayCluster> clusterSet = mDbLibManager.GetAllFlexRayClustersForChannel((ushort)appChannel);
            foreach (IFlexRayCluster cluster in clusterSet)
                return cluster.FlexRayFrames.GetFlexRayFrameByTiming((int)frameID, (int)cycleOffset, (int)cycleRepetition, (FlexRayChannel)channelMask);
            return null;
        }

        /// <summary>
        /// True as soon as any cluster in the whole database has an ftXmlSignal format version;
        /// false with no clusters or after Dispose.
        /// </summary>
        public bool IsFibexPlus()
        {
            if (mDbLibManager != null)
            {
                IEnumerable<IFlexRayCluster> clusterSet = mDbLibManager.GetAllFlexRayClusters();
                foreach (IFlexRayCluster cluster in clusterSet)
                {
                    if ((cluster.Database != null) && (cluster.Database.FormatVersion != null) && (cluster.Database.FormatVersion.VersionType == FormatVersionType.ftXmlSignal))
                        return true;
                }
            }
            return false;
        }

        public bool IsMinFibex30(int appChannel)
        {
            IEnumerable<IFlexRayCluster> clusterSet = mDbLibManager.GetAllFlexRayClustersForChannel((ushort)appChannel);
            foreach (IFlexRayCluster cluster in clusterSet)
            {
                // Relies on the declaration order of FormatVersionType: any type at or after
                // ftAuto counts.
                if ((cluster.Database.FormatVersion != null) && (cluster.Database.FormatVersion.VersionType >= FormatVersionType.ftAuto))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same test as IsFibexPlus(), but limited to the clusters of one application channel.
        /// </summary>
        public bool IsFibexPlus(int appChannel)
        {
            IEnumerable<IFlexRayCluster> clusterSet = mDbLibManager.GetAllFlexRayClustersForChannel((ushort)appChannel);
            foreach (IFlexRayCluster cluster in clusterSet)
            {
                if ((cluster.Database.FormatVersion != null) && (cluster.Database.FormatVersion.VersionType == FormatVersionType.ftXmlSignal))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 0 for a null signal; otherwise the value written by GetDefaultValue replaces the
        /// 0.
        /// </summary>
        public long GetSignalDefaultValue(IMappedSignal sig)
        {
            long defaultValue = 0;
            if (sig != null)
                sig.Signal.XMLSignalSpecialValues.GetDefaultValue(out defaultValue);
            return defaultValue;
        }

        #endregion

        #region MEMBERS -----------------------------------------------------------------
        private DBLibManager mDbLibManager;
        private IProvider mProvider;
        #endregion

    }
}
