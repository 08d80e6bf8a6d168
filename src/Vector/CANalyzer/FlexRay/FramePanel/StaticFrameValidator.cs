/*
 * Checks a list of static FlexRay frames against the provider's hardware, channel and cluster
 * settings, and records the outcome on each frame through its Valid flag and ErrorText. Validate
 * first calls BuildValidationList to map each frame position to the slots it shares with other
 * frames. It then runs the per-frame checks in ValidateRow, and compares every pair of frames that
 * share a slot on the same cluster. GetRegisterFrameList reads the Valid flags afterwards, so it
 * gives a meaningful result only after Validate has run on the same list. Hardware type and
 * measurement state are queried from the provider at each check, so results follow the current
 * state.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    /// <summary>
    /// Provides methods for validating a list of static FlexRay frames. The validation is based on
    /// the VN configuration capabilities.
    /// </summary>
    public class StaticFrameValidator : IValidator
    {
        #region members & constructors

        /// <summary>
        /// Source of hardware type, measurement state, configured channel count and per-cluster
        /// parameters; nothing from it is cached.
        /// </summary>
        private IProvider mProvider;

        /// <summary>
        /// The provider is stored as given, without a null check; it is dereferenced as soon as a
        /// non-null frame is processed.
        /// </summary>
        public StaticFrameValidator(IProvider provider)
        {
            mProvider = provider;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Performs the static frame validation for the given list. The algorithm is as follows:
        /// 
        /// 1. for each frame in the list the slotIds are computed (even if ICR is active)
        /// 2. for each frame precheck the config values (limits, conditions, required flags...)
        /// 3. build a lut for all duplicated slots
        /// 4. for each frame and for each used slot
        ///      - check if the slot/frame has a duplicated user
        ///		 - check each user of this slot for conflicts
        /// 
        /// 3 and 4 will still give only a syntax check result without knowing the processes using the slots.
        /// To avoid this issue the user of the class should perform the test: 
        ///      for each used process of a frame lookup the matching frame in other networks and
        ///      check if they are doing conflict.
        /// Unfortunately this calls are linked to the io layer of VN/Configuration.
        /// </summary>
        public void Validate(FrameList frameList)
        {
            // Keyed by frame position; the values are the slot ids that this position shares with
            // at least one other frame.
            VMultiMap<uint, uint> dupMap = new VMultiMap<uint, uint>();

            // Must run before the loop, which only does pairwise checks for positions found in
            // dupMap.
            BuildValidationList(dupMap, frameList);

            for (int framePos = 0; framePos < frameList.Count; framePos++)
            {
                FrFrame frame = (FrFrame)frameList[framePos];
                if (frame != null)
                {
                    // Valid is reset to true on every run, and every check below only sets it to
                    // false, so one failing check is enough to mark the frame invalid.
                    frame.Valid = true;

                    // Ignored frames are skipped while a measurement runs on VN hardware: they
                    // stay valid and get no row or conflict checks. BuildValidationList tests
                    // IsMeasurementStarting instead, so a frame skipped here may still be in
                    // dupMap and act as a partner for other frames.
                    if (mProvider.IsVNHardware() && mProvider.IsMeasurementStarted() && frame.Ignored)
                    {
                        continue;
                    }

                    ValidateRow(frame);

                    if (dupMap.ContainsKey((uint)framePos))
                    {
                        // For each shared slot, every dupMap entry is scanned to find the other
                        // positions that list the same slot; over the outer loop each pair is
                        // visited from both sides, and only the current frame is marked.
                        foreach (uint slot in dupMap[(uint)framePos])
                        {
                            foreach (KeyValuePair<uint, IList<uint>> entry in dupMap)
                            {
                                if (entry.Value.Contains(slot))
                                {
                                    int dupFramePos = (int)entry.Key;
                                    // skip the current frame row
                                    if (dupFramePos == framePos)
                                    {
                                        continue;
                                    }

                                    FrFrame dupFrame = (FrFrame)frameList[dupFramePos];
                                    if (dupFrame != null)
                                    {
                                        // Frames on different clusters may use the same slot
                                        // without conflict.
                                        if (frame.Cluster == dupFrame.Cluster)
                                        {
                                            // Two frames in one slot must agree on in-cycle
                                            // repetition.
                                            if (frame.InCycleRepetition != dupFrame.InCycleRepetition)
                                            {
                                                frame.Valid = false;
                                                // A message is written only if ErrorText is still
                                                // empty, so text from ValidateRow or from an earlier
                                                // partner takes precedence.
                                                if (frame.ErrorText.Length == 0) frame.ErrorText = Strings.STR_ERROR_INCYCLEREP;
                                            }
                                            else
                                            {
                                                // These two results choose the branch: conflicting
                                                // and equal cycle multiplexing leads to a full flag
                                                // comparison; conflicting but unequal multiplexing
                                                // makes only a channel-mask conflict an error; no
                                                // conflict allows the pair.
                                                bool hasCycleMuxConflict = frame.HasCycleMuxConflict(dupFrame);
                                                bool isCycleMuxEqual = frame.IsCycleMuxEqual(dupFrame);

                                                if (hasCycleMuxConflict && isCycleMuxEqual)
                                                {
                                                    // Masks that differ yet conflict are rejected here;
                                                    // identical masks pass this test and are checked
                                                    // against the flag rules below.
                                                    if (!frame.IsChannelMaskEqual(dupFrame) &&
                                                        frame.HasChannelMaskConflict(dupFrame))
                                                    {
                                                        frame.Valid = false;
                                                        if (frame.ErrorText.Length == 0) frame.ErrorText = Strings.STR_ERROR_CHANMASK;
                                                    }
                                                    // Each later test first requires Valid to still be
                                                    // true, so the first error found, including one from
                                                    // ValidateRow, stops the remaining tests for this
                                                    // partner.
                                                    if (frame.Valid == true)
                                                    {
                                                        if (frame.Sync != dupFrame.Sync ||
                                                            frame.Startup != dupFrame.Startup)
                                                        {
                                                            frame.Valid = false;
                                                            if (frame.ErrorText.Length == 0) frame.ErrorText = Strings.STR_ERROR_FRAMEFLAGS;
                                                        }
                                                    }
                                                    // Payload preamble and event triggering only have to
                                                    // match when both frames use exactly the same
                                                    // channels.
                                                    if (frame.Valid == true && frame.IsChannelMaskEqual(dupFrame))
                                                    {
                                                        if (frame.PayloadPreamble != dupFrame.PayloadPreamble ||
                                                            frame.EventTriggered != dupFrame.EventTriggered)
                                                        {
                                                            frame.Valid = false;
                                                            if (frame.ErrorText.Length == 0) frame.ErrorText = Strings.STR_ERROR_FRAMEFLAGS;
                                                        }
                                                    }
                                                    // Two non-sync frames on the same channels may not
                                                    // both request an initial update before the
                                                    // measurement has started; sync frames are excluded,
                                                    // since ValidateRow already requires InitialUpdate
                                                    // on them.
                                                    if (frame.Valid == true &&
                                                        !frame.Sync && !dupFrame.Sync &&
                                                        frame.InitialUpdate && dupFrame.InitialUpdate &&
                                                        frame.IsChannelMaskEqual(dupFrame) &&
                                                        !mProvider.IsMeasurementStarted())
                                                    {
                                                        frame.Valid = false;
                                                        if (frame.ErrorText.Length == 0) frame.ErrorText = Strings.STR_ERROR_INITUPDATE;
                                                    }
                                                    // The leading-coldstart inhibit flag only has to
                                                    // match on VN or FCC2 hardware.
                                                    if (frame.Valid == true && (frame.IsChannelMaskEqual(dupFrame) &&
                                                        (mProvider.IsVNHardware() || mProvider.IsFCC2Hardware()) &&
                                                        frame.InhibitLeadingColdstart != dupFrame.InhibitLeadingColdstart))
                                                    {
                                                        frame.Valid = false;
                                                        if (frame.ErrorText.Length == 0) frame.ErrorText = Strings.STR_ERROR_FRAMEFLAGS;
                                                    }
                                                }
                                                else if (hasCycleMuxConflict && !isCycleMuxEqual)
                                                {
                                                    // With different multiplexing, the frames conflict
                                                    // only if their channel masks also conflict.
                                                    if (frame.HasChannelMaskConflict(dupFrame))
                                                    {
                                                        frame.Valid = false;
                                                        if (frame.ErrorText.Length == 0) frame.ErrorText = Strings.STR_ERROR_CYCMUXCONFLICT;
                                                    }
                                                }
                                            }
                                        } // end cluster check
                                    } // end (FrFrame)
                                }
                            } // end foreach (IList)
                        } // end inner loop (IList)
                    } // end Contains
                } // end frame != null
            } // end outer loop (List/Multimap)
        } // end method Validate

        /// <summary>
        /// Performs the row validation for a given frame.
        /// </summary>
        private void ValidateRow(FrFrame frame)
        {
            // Checks a single frame against the provider limits and its own flag combinations;
            // most failures append a line to ErrorText.
            if (frame == null) return;

            // A cluster number above the provider's configured channel count is rejected.
            if (frame.Cluster > mProvider.GetConfiguredChannels())
            {
                frame.Valid = false;
                // A newline is added only when text already exists, so the combined message never
                // starts with an empty line.
                if (frame.ErrorText.Length != 0) frame.ErrorText += "\n";
                frame.ErrorText += Strings.STR_ERROR_CLUSTER;
            }

            // Static frame IDs must lie within 1..1023.
            if (frame.FrameID < 1 || frame.FrameID > 1023)
            {
                frame.Valid = false;
                frame.ErrorText = Strings.STR_ERROR_RANGEIDSTATIC;
            }
            
            // When the cluster parameters are null, or the cluster is 0, both limit checks below
            // are skipped.
            ClusterParameter cluster = mProvider.GetClusterParameter(frame.Cluster);
            // limit the frame ID by numberStaticSlots
            if (frame.Cluster > 0 && cluster != null &&
                cluster.numberStaticSlots > -1 && frame.FrameID > cluster.numberStaticSlots)
            {
                // A negative numberStaticSlots turns this limit off; with 60 slots, FrameID 61
                // fails and the message ends in "60.".
                frame.Valid = false;
                frame.ErrorText = Strings.STR_ERROR_RANGEIDSTATICDEF + cluster.numberStaticSlots.ToString() + ".";
            }

            // A payloadLengthStatic of 0 or less turns this check off; with 8, a frame whose
            // PayloadLength is 10 fails and the message ends in "8.".
            if (frame.Cluster > 0 && cluster != null && cluster.payloadLengthStatic > 0 && frame.PayloadLength != cluster.payloadLengthStatic)
            {
                frame.Valid = false;
                if (frame.ErrorText.Length != 0) frame.ErrorText += "\n";
                frame.ErrorText += Strings.STR_ERROR_RANEGPAYLOADLENGTH + cluster.payloadLengthStatic.ToString() + ".";
            }

            // validate all frame flags
            if (frame.InCycleRepetition == true)
            {
                // With in-cycle repetition a frame may be neither startup nor sync, and it must
                // inhibit leading coldstart; each violation adds its own line.
                if (frame.Startup)
                {
                    frame.Valid = false;
                    if (frame.ErrorText.Length != 0) frame.ErrorText += "\n";
                    frame.ErrorText += Strings.STR_ERROR_ICR_STARTUP;
                }
                if (frame.Sync)
                {
                    frame.Valid = false;
                    if (frame.ErrorText.Length != 0) frame.ErrorText += "\n";
                    frame.ErrorText += Strings.STR_ERROR_ICR_SYNC;
                }
                if (!frame.InhibitLeadingColdstart)
                {
                    frame.Valid = false;
                    if (frame.ErrorText.Length != 0) frame.ErrorText += "\n";
                    frame.ErrorText += Strings.STR_ERROR_ICR_LCS;
                }
            }
            else
            {
                // Without in-cycle repetition a startup frame must also be sync, and a non-startup
                // frame must inhibit leading coldstart.
                if (frame.Startup)
                {
                    if (!frame.Sync)
                    {
                        frame.Valid = false;
                        if (frame.ErrorText.Length != 0) frame.ErrorText += "\n";
                        frame.ErrorText += Strings.STR_ERROR_STARTUP;
                    }
                }
                else
                {
                    if (!frame.InhibitLeadingColdstart)
                    {
                        frame.Valid = false;
                        if (frame.ErrorText.Length != 0) frame.ErrorText += "\n";
                        frame.ErrorText += Strings.STR_ERROR_LCS;
                    }
                }
            }

            // Every sync frame must request an initial update, whatever its repetition mode.
            if (frame.Sync && !frame.InitialUpdate)
            {
                frame.Valid = false;
                if (frame.ErrorText.Length != 0) frame.ErrorText += "\n";
                frame.ErrorText += Strings.STR_ERROR_SYNC_INITUPDATE;
            }
        } // end ValidateRow

        /// <summary>
        /// Builds the validation table for each slot that is used by more than one frame.
        /// </summary>
        private void BuildValidationList(VMultiMap<uint, uint> dupMap, FrameList list)
        {
            // Fills dupMap so that every position using a slot that is also used elsewhere lists
            // that slot, including the first user.
            int count = list.Count;
            // Maps each slot id to the position of the first frame that used it.
            SortedList hashMap = new SortedList();

            for (int pos = 0; pos < count; pos++)
            {
                FrFrame frame = (FrFrame)list[pos];
                if (frame != null)
                {
                    // Ignored frames on VN hardware are left out of the slot table while a
                    // measurement is starting.
                    if (mProvider.IsVNHardware() && mProvider.IsMeasurementStarting() && frame.Ignored)
                    {
                        continue;
                    }

                    // A frame may occupy several slots, and each of them is recorded separately.
                    foreach (uint item in frame.SlotIds)
                    {
                        if (!hashMap.Contains(item))
                        {
                            hashMap.Add(item, (uint)pos);
                        }
                        else
                        {
                            // Example: three frames at positions 0, 1 and 2 all use slot 5.
                            // Position 0 fills hashMap. Position 1 adds (1,5) and then (0,5).
                            // Position 2 adds (2,5), and (0,5) is not added again, giving 0, 1 and
                            // 2 each listing 5.
                            dupMap.Add((uint)pos, item);

                            // some frameIds have more than 2 usages
                            uint firstPos = (uint)hashMap[item];
                            // The first user is added only once per slot, however many later
                            // frames share it.
                            if (dupMap.ContainsKey(firstPos) == false || dupMap[firstPos].Contains(item) == false)
                            {
                                dupMap.Add(firstPos, item);
                            }
                        }
                    }
                }
            }
        } // end BuildValidationList
        #endregion // public methods

        /// <summary>
        /// Returns the valid frames with one entry per combination of FrameID, CycleOffset,
        /// CycleRepetition, ChannelMask and Cluster, keeping the list order of first appearance.
        /// </summary>
        public ArrayList GetRegisterFrameList(FrameList frameList)
        {
            ArrayList ret = new ArrayList();
            for (int pos = 0; pos < frameList.Count; pos++)
            {
                FrFrame frame = (FrFrame)frameList[pos];
                // Null frames and frames marked invalid by Validate are left out.
                if (frame != null && frame.Valid)
                {
                    bool found = false;
                    // The result list is searched linearly for each frame, so the cost grows with
                    // the square of the number of valid frames.
                    for (int regFramePos = 0; regFramePos < ret.Count; regFramePos++)
                    {
                        FrFrame dupFrame = (FrFrame)ret[regFramePos];
                        // Because a frame is appended only when no match exists, the result holds
                        // at most one entry per key.
                        if (dupFrame.FrameID == frame.FrameID &&
                            dupFrame.CycleOffset == frame.CycleOffset &&
                            dupFrame.CycleRepetition == frame.CycleRepetition &&
                            dupFrame.ChannelMask == frame.ChannelMask &&
                            dupFrame.Cluster == frame.Cluster)
                        {
                            found = true;
                            // On non-VN hardware a later frame that requests an initial update
                            // replaces a kept frame that does not, at the same position in the
                            // list.
                            if (!mProvider.IsVNHardware() &&
                                !dupFrame.InitialUpdate && frame.InitialUpdate)
                            {
                                ret[regFramePos] = frame;
                            }
                        }
                    }

                    // The first frame with a new key is appended, so the result keeps the order of
                    // the input list.
                    if (!found)
                    {
                        ret.Add(frame);
                    }
                }
            }

            return ret;
        }
    } // end class StaticFrameValidator
}  // end namespace
