/*
 * Declares the column order of the static-frame, dynamic-frame and signal grids, and the values
 * used for FlexRay frame flags, sync states and symbol kinds.
 */
using System;


namespace Vector.CANalyzer.FlexRay.FramePanel
{
    public enum VStaticColumns
    {
        colAction,
        colName,
        colFrameID,
        colCycleOffset,
        colCycleRepetition,
        colCluster,
        colChannelMask,
        colSyn,
        colNF,           
        colPayloadPreamble,
        colSendFlag,
        colInitialUpdate,
        colPayloadLength,
        /// <summary>
        /// colLast follows the last real column, so its value, 13, is the column count.
        /// </summary>
        colLast
    }

    /// <summary>
    /// Shares names with VStaticColumns but lacks colSyn and colNF, so matching names differ from
    /// colPayloadPreamble onward (7 here, 9 there); never cast one enum to the other.
    /// </summary>
    internal enum VDynamicColumns
    {
        colAction,
        colName,
        colFrameID,
        colCycleOffset,
        colCycleRepetition,
        colCluster,
        colChannelMask,        
        colPayloadPreamble,
        colSendFlag,
        colInitialUpdate,
        colPayloadLength,
        colMaxPayloadLength,        
        colCurPayloadLength,
        colLast
    }

    internal enum VSignalColumns
    {
        colName,
        colRawValue,        
        colPhysValue,
        colUnit,
    }

    /// <summary>
    /// Each value is a single bit, so values can be OR-ed together, e.g. kSync | kStartup = 0x03.
    /// </summary>
    public enum VFrameFlags
    {
        kSync                       = 0x01,              
        kStartup                    = 0x02,              
        kEventTriggered             = 0x10,
        kPayloadPreamble            = 0x20,
        kNoPDUContext               = 0x80,
        kInhibitLeadingColdstart    = 0x100,
        kNullframe                  = 0x400
    }

    public enum VSyncFlags
    {
        kNone,              // Frame docs not yet checked
        kSync,              // Flag "Sync" is set
        kStartup,           // Flags "Syn" and "NF" are set
        kStartupLCS,        // Flags "Syn" and "NF" must be set because of the LCS-Check
        /// <summary>
        /// kCount equals the number of states before it, 4.
        /// </summary>
        kCount
    }

    public enum VSymbolType
    {
        stFrame,
        stPDU,
        stUndefined
    }
}
