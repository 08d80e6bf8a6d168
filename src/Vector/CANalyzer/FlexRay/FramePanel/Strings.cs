/*
 * Holds the user-visible texts of the frame panel as static readonly strings, grouped into grid
 * column headers, transmission modes, button, tab and view labels, and validation error messages.
 * Each member is read-only, and no text is looked up or formatted here, so callers that need a
 * number in an error message append it themselves.
 */
namespace Vector.CANalyzer.FlexRay.FramePanel
{
    /// <summary>
    /// Texts of the frame panel. The "...DEF" and payload length error texts are followed by a
    /// number and a full stop.
    /// </summary>
    public static class Strings
    {
        // column headers
        public static readonly string STR_ACTION = "Action";
        public static readonly string STR_NAME = "Name";
        /// <summary>
        /// The frame's ID column is labelled as a slot, the FlexRay term for the frame's position
        /// in the communication cycle.
        /// </summary>
        public static readonly string STR_FRAMEID = "Slot ID";
        public static readonly string STR_CYCLEOFFSET = "Cycle offset";
        public static readonly string STR_CYCLEREP = "Repetition";
        public static readonly string STR_CLUSTER = "Cluster";
        public static readonly string STR_CHANMASK = "Channels";
        public static readonly string STR_SYNC = "Sync";
        public static readonly string STR_NF = "NF";
        public static readonly string STR_PAYLOADPREAMBLE = "Payload preamble";
        public static readonly string STR_TRANSMISSIONFLAG = "Transmission";
        public static readonly string STR_INITUPDATE = "Initial update";
        public static readonly string STR_PAYLOADLENGTH = "Payload length";
        /// <summary>
        /// The maximum and current payload lengths get separate headers; STR_ERROR_PAYLOADLENGTHMAX
        /// is the error text for when the current length is greater than the maximum.
        /// </summary>
        public static readonly string STR_MAXPAYLOAD = "Max. payload length";
        public static readonly string STR_CURPAYLOAD = "Current payload length";
        /// <summary>
        /// Header of the column showing which payload bytes a signal occupies.
        /// </summary>
        public static readonly string STR_RANGE = "Bytes";
        public static readonly string STR_RAW_VALUE = "Raw value";
        public static readonly string STR_PHYS_VALUE = "Physical value";
        public static readonly string STR_UNIT = "Unit";

        // transmission modes, in the order of the transmission combo box items
        public static readonly string STR_TIMETRIGGERED = "Time triggered";
        public static readonly string STR_EVENTTRIGGERED = "Event triggered";

        // buttons, tabs and labels
        public static readonly string STR_SEND = "Send";
        public static readonly string STR_ADDROW = "Add row";
        public static readonly string STR_DELETEROW = "Delete row";
        public static readonly string STR_DATABASE = "Database...";
        public static readonly string STR_HELP = "Help";
        public static readonly string STR_STATICFRAMES = "Static frames";
        public static readonly string STR_DYNAMICFRAMES = "Dynamic frames";
        public static readonly string STR_PAYLOADVIEW = "Payload";
        public static readonly string STR_RAW_VIEW = "Raw data";
        public static readonly string STR_SIG_VIEW = "Signals";
        /// <summary>
        /// The byte view shows each payload byte by number, with hexadecimal and decimal columns
        /// side by side.
        /// </summary>
        public static readonly string STR_BYTENR = "Byte";
        public static readonly string STR_HEX = "Hex";
        public static readonly string STR_DEC = "Dec";

        // validation errors
        public static readonly string STR_ERROR_CLUSTER = "The cluster is not configured.";
        public static readonly string STR_ERROR_RANGEIDSTATIC = "The slot ID of a static frame must be between 1 and 1023.";
        /// <summary>
        /// Ends in a comma and a space so that the count can follow; with 60 static slots the full
        /// text reads "...number of static slots, 60."
        /// </summary>
        public static readonly string STR_ERROR_RANGEIDSTATICDEF = "The slot ID of a static frame must not be greater than the number of static slots, ";
        public static readonly string STR_ERROR_RANGEIDDYNAMIC = "The slot ID of a dynamic frame must be between 1 and 2047.";
        /// <summary>
        /// Completed with the lowest allowed dynamic slot ID and a full stop, e.g. "...must be at
        /// least 61."
        /// </summary>
        public static readonly string STR_ERROR_RANGEIDDYNAMICDEF = "The slot ID of a dynamic frame must be at least ";
        /// <summary>
        /// Completed with the required length and a full stop, e.g. "...must be 16."
        /// </summary>
        public static readonly string STR_ERROR_RANEGPAYLOADLENGTH = "The payload length of a static frame must be ";
        public static readonly string STR_ERROR_PAYLOADLENGTHMAX = "The payload length must not be greater than the max. payload length.";
        /// <summary>
        /// These texts cover rules on a frame's own flags: a startup frame must be sync, a leading
        /// coldstart frame must be a startup frame, a sync frame needs an initial update, and
        /// in-cycle repetition excludes all three roles.
        /// </summary>
        public static readonly string STR_ERROR_STARTUP = "A startup frame must also be a sync frame.";
        public static readonly string STR_ERROR_LCS = "Only a startup frame can be a leading coldstart frame.";
        public static readonly string STR_ERROR_SYNC_INITUPDATE = "A sync frame needs an initial update.";
        public static readonly string STR_ERROR_ICR_STARTUP = "A frame with in-cycle repetition cannot be a startup frame.";
        public static readonly string STR_ERROR_ICR_SYNC = "A frame with in-cycle repetition cannot be a sync frame.";
        public static readonly string STR_ERROR_ICR_LCS = "A frame with in-cycle repetition cannot be a leading coldstart frame.";
        /// <summary>
        /// The remaining texts report a clash with another frame in the same slot, given as a
        /// differing in-cycle repetition, channel, frame flags or initial update, or as cycles that
        /// overlap.
        /// </summary>
        public static readonly string STR_ERROR_INCYCLEREP = "Another frame uses this slot with other in-cycle repetition.";
        public static readonly string STR_ERROR_CHANMASK = "Another frame uses this slot in the same cycles on a conflicting channel.";
        public static readonly string STR_ERROR_FRAMEFLAGS = "Another frame uses this slot in the same cycles with other frame flags.";
        public static readonly string STR_ERROR_INITUPDATE = "Another frame uses this slot in the same cycles with initial update.";
        public static readonly string STR_ERROR_CYCMUXCONFLICT = "Another frame uses this slot in overlapping cycles.";
    }
}
