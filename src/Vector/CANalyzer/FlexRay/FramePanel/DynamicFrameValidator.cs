/*
 * Checks a list of frames for single-frame range errors and for conflicts between frames that
 * claim the same slots, and prepares the subset to register. Validate first has
 * BuildValidationList map each frame index to the slot IDs it shares with another frame. It then
 * resets each frame's Valid flag, applies the checks in ValidateRow, and compares the frame with
 * every other frame of the same cluster that shares a slot. GetRegisterFrameList rebuilds the same
 * map and reads the Valid flags that Validate sets, returning valid frames with equal-timing
 * duplicates merged.
 */
using System;
using Vector.CANalyzer.FlexRay;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
	public class DynamicFrameValidator : IValidator
	{
		private IProvider mProvider;
		public DynamicFrameValidator(IProvider provider)
		{
			this.mProvider = provider;
		}

		public void Validate(FrameList frameList)
		{
			// Keys are frame indices and values are the slot IDs that index shares with another
			// frame; a frame with no shared slot has no entry.
			VMultiMap<UInt32,UInt32> dupMap = new VMultiMap<UInt32,UInt32>();
			this.BuildValidationList(dupMap, frameList);

			for (int count = 0; count < frameList.Count; count++)
			{
				FrFrame frame = (FrFrame)frameList[count];

				if (frame != null)
				{
					// validate each item in the FlexRayFrames list
					frame.Valid = true;
					// Valid is reset before the checks, so a frame rejected by an earlier run
					// becomes valid again once its problems are gone.
					this.ValidateRow(frame);	

					// Only frames that share a slot get the pairwise checks. Ignored is reset here
					// and set again only by the initial-update rule below.
					if (dupMap.ContainsKey((uint)count))
					{
						frame.Ignored = false;

						foreach (UInt32 slot in dupMap[(uint)count])
						{
							// The map is keyed by frame, so finding the other owners of a slot
							// means scanning every entry. Each conflicting pair is visited once
							// from each side, and errors are set only on the frame of the current
							// pass.
							foreach (System.Collections.Generic.KeyValuePair<uint,System.Collections.Generic.IList<uint>> kvp in dupMap)
							{
								if (kvp.Value.Contains(slot))
								{
									int otherIndex = (int)kvp.Key;

									if (otherIndex != count)
									{
										FrFrame fDup = (FrFrame)frameList[otherIndex];
										if(fDup != null && frame.Cluster == fDup.Cluster)
										{
											// Frames in different clusters never conflict, and a
											// pair with different in-cycle repetition is rejected
											// outright. The conflict errors only write ErrorText
											// while it is empty, so the first error found stays.
											if (frame.InCycleRepetition != fDup.InCycleRepetition)
											{
												frame.Valid = false;
												if (frame.ErrorText.Length == 0)
												{
													frame.ErrorText = Strings.STR_ERROR_INCYCLEREP;
												}
											}
											else
											{
												bool isCycleMuxConflict = frame.HasCycleMuxConflict(fDup);
												bool isCycleMuxEqual = frame.IsCycleMuxEqual(fDup);
												// With the same cycle multiplexing on shared slots,
												// equal channel masks with differing payload
												// preamble flags are an error unless both frames are
												// event triggered.
												if(isCycleMuxConflict && isCycleMuxEqual)
												{
													if( (!frame.EventTriggered)||
														(!fDup.EventTriggered) )
													{
														if (frame.IsChannelMaskEqual(fDup) && (frame.PayloadPreamble != fDup.PayloadPreamble))
														{
															frame.Valid = false;
															if (frame.ErrorText.Length == 0)
															{
																frame.ErrorText = Strings.STR_ERROR_FRAMEFLAGS;
															}
														}
													}

													// Checked only if the frame survived every earlier
													// check. Two initial-update frames on the same
													// channels are rejected unless measurement is
													// starting, and a frame whose first error this is
													// gets marked Ignored, which BuildValidationList
													// honours when measurement starts.
													if((frame.Valid)
														&& frame.InitialUpdate
														&& fDup.InitialUpdate
														&& frame.IsChannelMaskEqual(fDup)
														&& !mProvider.IsMeasurementStarting())
													{
														frame.Valid = false;
														if (frame.ErrorText.Length == 0)
														{
															frame.ErrorText = Strings.STR_ERROR_INITUPDATE;
															frame.Ignored = true;
														}
													}
												}
												else if(isCycleMuxConflict && !isCycleMuxEqual && frame.HasChannelMaskConflict(fDup))
												{
													// Overlapping but different cycle multiplexing on
													// conflicting channel masks is an error unless both
													// frames are event triggered.
													if((!frame.EventTriggered)||
														(!fDup.EventTriggered))
													{
														frame.Valid = false;
														if (frame.ErrorText.Length == 0)
														{
															frame.ErrorText = Strings.STR_ERROR_CYCMUXCONFLICT;
														}
													}
													else
														continue;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Cluster and payload errors are appended on a new line, while the two ID range errors
		/// replace any text already there. Example: with 60 static slots the lowest allowed ID is
		/// 61 and the message ends in "61."; a negative static slot count or cluster 0 skips that
		/// check.
		/// </summary>
		private void ValidateRow(FrFrame frame)
		{
			if (frame == null)
			{
				return;
			}

			if (frame.Cluster > mProvider.GetConfiguredChannels())
			{
				frame.Valid = false;
				if (frame.ErrorText.Length != 0)
				{
					frame.ErrorText += "\n";
				}
				frame.ErrorText += Strings.STR_ERROR_CLUSTER;
			}

			if (frame.FrameID < 1 || frame.FrameID > 2047)
			{
				frame.Valid = false;
				frame.ErrorText = Strings.STR_ERROR_RANGEIDDYNAMIC;   
			}

            ClusterParameter clusterParameter = mProvider.GetClusterParameter(frame.Cluster);
            if(frame.Cluster > 0
                && clusterParameter != null
                    && clusterParameter.numberStaticSlots > -1
                        && frame.FrameID < (UInt32)(clusterParameter.numberStaticSlots + 1) )
            {
                frame.Valid = false;
                frame.ErrorText =  Strings.STR_ERROR_RANGEIDDYNAMICDEF
                                    + (clusterParameter.numberStaticSlots + 1) 
                                    + ".";
            }

			if (frame.PayloadLength > frame.PayloadLengthMax)
			{
				frame.Valid = false;
				if (frame.ErrorText.Length != 0)
				{
					frame.ErrorText += "\n";
				}
				frame.ErrorText += Strings.STR_ERROR_PAYLOADLENGTHMAX;
			}
		}
		
		/// <summary>
		/// Records the first frame index for each slot; each later claimant is added to dupMap with
		/// that slot, and so is the first owner, once. Example: if frames 0, 2 and 3 all use slot
		/// 5, at i=2 both 2 and 0 get slot 5, and at i=3 only 3 is added because 0 already holds
		/// it.
		/// </summary>
		private void BuildValidationList(VMultiMap<uint, uint> dupMap, FrameList list)
		{
			int n = list.Count;

			System.Collections.SortedList dictSlotsToFrames = new System.Collections.SortedList();

			for (int i = 0; i < n; i++)
			{
				FrFrame frame = (FrFrame)list[i];

				if (frame != null)
				{
					// Ignored frames are left out only while the provider reports both conditions,
					// so they neither claim slots nor conflict with other frames.
					if(!(this.mProvider.IsVNHardware() && this.mProvider.IsMeasurementStarting() && frame.Ignored))
					{
						foreach (UInt32 slotID in frame.SlotIds)
						{
							if(!dictSlotsToFrames.Contains(slotID))
							{
								dictSlotsToFrames.Add(slotID, (uint)i);
							}
							else    //new conflict found
							{
								dupMap.Add((uint)i, slotID);
								uint firstOwner = (uint)dictSlotsToFrames[slotID];
								if ( !(dupMap.ContainsKey(firstOwner) && dupMap[firstOwner].Contains(slotID)))
									dupMap.Add(firstOwner, slotID);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns valid frames in list order. Frames with equal ID, cycle offset, repetition,
		/// channel mask and cluster are kept once, preferring one with InitialUpdate set.
		/// </summary>
		public System.Collections.ArrayList GetRegisterFrameList(FrameList frameList)
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList();

			VMultiMap<UInt32,UInt32> dupMap = new VMultiMap<UInt32,UInt32>();
			this.BuildValidationList(dupMap, frameList);

			for(int i = 0; i < frameList.Count; i++)
			{
				FrFrame frame = (FrFrame)frameList[i];
				// Invalid frames lose their map entries, so they are never taken as the source of
				// PayloadLengthMax below.
				if(frame != null && !frame.Valid)
				{
					if(dupMap.ContainsKey((uint)i))
					{
						dupMap.Remove((uint)i);
					}
				}
			}

			for (int i = 0; i < frameList.Count; i++)
			{
				FrFrame frame1 = (FrFrame)frameList[i];

				if(frame1 != null && frame1.Valid)
				{
					bool contains = false;
					// Linear search for an equal frame already accepted; a later InitialUpdate
					// frame replaces an earlier one without it and takes over that position in the
					// list.
					for (int j = 0; j < list.Count; j++)
					{
						FrFrame frame2 = (FrFrame)list[j];

							if (((frame1.FrameID == frame2.FrameID) &&
							(frame1.CycleOffset == frame2.CycleOffset) && (frame1.CycleRepetition == frame2.CycleRepetition) &&
							(frame1.ChannelMask == frame2.ChannelMask)) && (frame1.Cluster == frame2.Cluster))
						{
							contains = true;
							if (!frame2.InitialUpdate && frame1.InitialUpdate)
							{
								list[j] = frame1;
							}
						}

					}
					if (!contains)
					{
						// Only the first frame of each equal group gets here, so only that frame
						// receives the merged PayloadLengthMax.
						if (dupMap.ContainsKey((uint)i))
						{
							foreach (System.Collections.Generic.KeyValuePair<uint,System.Collections.Generic.IList<uint>> kvp in dupMap)
							{
								// Matches on slot lists containing the frame ID; among matching
								// frames of the same cluster the largest PayloadLengthMax is copied
								// to the registered frame, which changes the frame object in
								// frameList as well.
								if (kvp.Value.Contains(frame1.FrameID))
								{
									FrFrame frame3 = (FrFrame)frameList[(int)kvp.Key];						

									if ((frame3 != null) && ((frame3.FrameID == frame1.FrameID) &&
										(frame3.CycleOffset == frame1.CycleOffset) && (frame3.CycleRepetition == frame1.CycleRepetition) &&
										(frame3.ChannelMask == frame1.ChannelMask)) && (frame3.Cluster == frame1.Cluster) && (frame1.PayloadLengthMax < frame3.PayloadLengthMax))
									{
										frame1.PayloadLengthMax = frame3.PayloadLengthMax;
									}
								}
							}
						}

						list.Add(frame1);
					}
				}
			}
			return list;
		}

	}
}
