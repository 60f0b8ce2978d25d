/*
 * Keeps yarn-carrier rows of a pattern's YC table consistent with the YC track table and the
 * current machine. When YC rows change, OnYcTableChanged fills empty stepper basepositions from
 * the matching track row through the static BasepositionOrders lookup. It then checks each of
 * layers 3, 4 and 5 for duplicate track/baseposition pairs and clears that layer in both tables
 * when a duplicate appears. Machine-dependent defaults such as DoNotMove and the additional
 * carrier mask are recomputed per row from clamp counts gathered once in ClampAndMcAttributeInfo.
 * Used rows that are invalid for the current machine can be moved to the first unused row in key
 * range 0x1a to 0x3f, with their color usage rewritten, unless a global Sintral function call
 * still refers to them.
 */
namespace A
{
    using Lanvemex;
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.PatternElement;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Vision.Services.PatternEngineering.EvidenceMessages;
    using Lanvemex.ExtensionMethods;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Holds no instance state apart from the static lookup table; every public method takes the
    /// tables it works on as arguments.
    /// </summary>
    internal sealed class YarnCarrierDependencies : IYarnCarrierDependencies
    {
        // Fields
        private static readonly Dictionary<byte, List<ITableItemYcEnums.Baseposition>> BasepositionOrders;

        // Methods
        static YarnCarrierDependencies()
        {
            // Five entries are added, each a different permutation of Baseposition values 1 to 4;
            // a track value outside these five keys has no entry.
            Dictionary<byte, List<ITableItemYcEnums.Baseposition>> dictionary = new Dictionary<byte, List<ITableItemYcEnums.Baseposition>>();
            Dictionary<byte, List<ITableItemYcEnums.Baseposition>> dictionary2 = dictionary;
            byte key = 0x6a;
            List<ITableItemYcEnums.Baseposition> list = new List<ITableItemYcEnums.Baseposition> {
                (ITableItemYcEnums.Baseposition) 2,
                (ITableItemYcEnums.Baseposition) 1,
                (ITableItemYcEnums.Baseposition) 4,
                (ITableItemYcEnums.Baseposition) 3
            };
            dictionary2.Add(key, list);
            Dictionary<byte, List<ITableItemYcEnums.Baseposition>> dictionary3 = dictionary;
            byte num = 0x6d;
            List<ITableItemYcEnums.Baseposition> list2 = new List<ITableItemYcEnums.Baseposition> {
                (ITableItemYcEnums.Baseposition) 1,
                (ITableItemYcEnums.Baseposition) 2,
                (ITableItemYcEnums.Baseposition) 3,
                (ITableItemYcEnums.Baseposition) 4
            };
            dictionary3.Add(num, list2);
            Dictionary<byte, List<ITableItemYcEnums.Baseposition>> dictionary4 = dictionary;
            byte num2 = 0x70;
            List<ITableItemYcEnums.Baseposition> list3 = new List<ITableItemYcEnums.Baseposition> {
                (ITableItemYcEnums.Baseposition) 1,
                (ITableItemYcEnums.Baseposition) 3,
                (ITableItemYcEnums.Baseposition) 4,
                (ITableItemYcEnums.Baseposition) 2
            };
            dictionary4.Add(num2, list3);
            Dictionary<byte, List<ITableItemYcEnums.Baseposition>> dictionary5 = dictionary;
            byte num3 = 0x73;
            List<ITableItemYcEnums.Baseposition> list4 = new List<ITableItemYcEnums.Baseposition> {
                (ITableItemYcEnums.Baseposition) 3,
                (ITableItemYcEnums.Baseposition) 4,
                (ITableItemYcEnums.Baseposition) 1,
                (ITableItemYcEnums.Baseposition) 2
            };
            dictionary5.Add(num3, list4);
            Dictionary<byte, List<ITableItemYcEnums.Baseposition>> dictionary6 = dictionary;
            byte num4 = 0x76;
            List<ITableItemYcEnums.Baseposition> list5 = new List<ITableItemYcEnums.Baseposition> {
                (ITableItemYcEnums.Baseposition) 4,
                (ITableItemYcEnums.Baseposition) 3,
                (ITableItemYcEnums.Baseposition) 2,
                (ITableItemYcEnums.Baseposition) 1
            };
            dictionary6.Add(num4, list5);
            BasepositionOrders = dictionary;
        }

        /// <summary>
        /// Does nothing unless the YC table's presenter exposes an ITableData that holds a YcTrack
        /// table. Changed keys whose row is missing or unused are skipped.
        /// </summary>
        public void OnYcTableChanged(ITableYc tableYc, IEnumerable<Key16> changedItems)
        {
            ITableYcTrack track = null;
            if (((tableYc != null) ? tableYc.Presenter?.Tables : null) is ITableData parentTableData)
                track = parentTableData.TableOf<ITableYcTrack>(TableKind.YcTrack);
            if (track == null || tableYc == null)
                return;
            bool createTableEvent = false;
            foreach (Key16 key in changedItems)
            {
                ITableItemYc item = tableYc.Get(key);
                if (item == null || !item.IsUsed)
                    continue;
                // Runs before the uniqueness checks so that freshly filled basepositions are
                // included in them.
                if (this.UpdateBasepositionsFromTrack(item, track, tableYc))
                    createTableEvent = true;
                // Range(3, 3) yields layers 3, 4 and 5, which AreBasepositionsUnique and
                // ResetBasepositions map to the backward, forward and tail stepper fields.
                foreach (int i in Enumerable.Range(3, 3))
                {
                    byte layer = (byte) i;
                    if (this.AreBasepositionsUnique(layer, tableYc) == false)
                    {
                        // A duplicate clears the whole layer in both tables, not only the row that
                        // changed.
                        this.ResetBasepositions(layer, track, tableYc);
                        createTableEvent = true;
                    }
                }
            }

            // ForceModify is raised once after all keys are processed, however many rows or layers
            // changed.
            if (createTableEvent)
                tableYc.ForceModify();
        }

        /// <summary>
        /// Returns true only when the YC row was stored with at least one new stepper baseposition;
        /// null arguments or no matching track row yield false.
        /// </summary>
        public bool UpdateBasepositionsFromTrack(ITableItemYc modifiedYc, ITableYcTrack ycTrackTable, ITableYc ycTable)
        {
            if (modifiedYc != null && ycTrackTable != null && ycTable != null)
            {
                // Index into the chosen ordering, from 0 to 2 for keys at or above 0x1a; for
                // example key 0x1d gives (0x1d - 0x1a) % 3 = 0 and key 0x1f gives 2. Only the
                // first three entries of an ordering are read.
                ushort num = (ushort)((modifiedYc.Key.Key - 0x1a) % 3);
                // The matching track row is the first used one on the same Track with MoveLayer 3.
                // The cast to the writable interface yields null when the row does not implement
                // it, and the method then returns false.
                ITableItemYcTrackRw track = ycTrackTable.FirstOrDefault(delegate (ITableItemYcTrack t)
                {
                    if (t.IsUsed && t.Track == modifiedYc.Track)
                    {
                        return t.MoveLayer == 3;
                    }
                    return false;
                }) as ITableItemYcTrackRw;
                if (track != null)
                {
                    ITableItemYcRw modified = modifiedYc.GetWriteable();
                    byte? nullable = track.BackStepperBasepositionLeft;
                    // Only empty (zero) basepositions are filled, so values already set on the YC
                    // row are kept. The dictionary indexer throws KeyNotFoundException for a track
                    // value that is not one of the five keys.
                    if (nullable.HasValue && (modifiedYc.BackwardStepperBaseposition == 0))
                    {
                        List<ITableItemYcEnums.Baseposition> positionsOrder = BasepositionOrders[track.BackStepperBasepositionLeft.Value];
                        modified.BackwardStepperBaseposition = positionsOrder[num];
                    }

                    // The right-hand track value drives the forward stepper, as the left one
                    // drives the backward stepper.
                    nullable = track.BackStepperBasepositionRight;
                    if (nullable.HasValue && (modifiedYc.ForwardStepperBaseposition == 0))
                    {
                        List<ITableItemYcEnums.Baseposition> buffer2 = BasepositionOrders[track.BackStepperBasepositionRight.Value];
                        modified.ForwardStepperBaseposition = buffer2[num];
                    }

                    // The tail stepper takes its ordering from the track's
                    // InsertSetBasepositionForSubMainTail value.
                    nullable = track.InsertSetBasepositionForSubMainTail;
                    if (nullable.HasValue && (modifiedYc.TailStepperBaseposition == 0))
                    {
                        List<ITableItemYcEnums.Baseposition> buffer3 = BasepositionOrders[track.InsertSetBasepositionForSubMainTail.Value];
                        modified.TailStepperBaseposition = buffer3[num];
                    }

                    // The row is written back only when a value differs from modifiedYc, so rows
                    // that already had all three basepositions return false.
                    if ((modified.BackwardStepperBaseposition != modifiedYc.BackwardStepperBaseposition) || (modified.ForwardStepperBaseposition != modifiedYc.ForwardStepperBaseposition) || (modified.TailStepperBaseposition != modifiedYc.TailStepperBaseposition))
                    {
                        ycTable.Set(modified);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds one int per used row in key range 0x1a to 0x3f: the layer's stepper track number
        /// shifted left by 8 (the row's Track when that number is zero), ORed with the layer's
        /// baseposition (the carrier type byte when that is zero). For example, track 2 and
        /// baseposition 3 give (2 &lt;&lt; 8) | 3 = 515. Returns false at the first repeated value,
        /// and true when all values differ or no rows qualify.
        /// </summary>
        public bool AreBasepositionsUnique(byte layer, ITableYc ycTable)
        {
            HashSet<int> set = new HashSet<int>();
            int num = 0;
            int num2 = 8;
            foreach (ITableItemYc item in from t in ycTable
                                          where t.Key.Key >= 0x1a && t.Key.Key <= 0x3f && t.IsUsed
                                          select t)
            {
                // Layer 3 reads the backward stepper fields, 4 the forward ones and 5 the tail
                // ones.
                switch (layer - 3)
                {
                    case 0:
                        num = ((item.BackwardStepperYgTrackNo != 0) ? item.BackwardStepperYgTrackNo : item.Track) << num2;
                        num |= (item.BackwardStepperBaseposition != 0) ? (byte)item.BackwardStepperBaseposition : (byte) item.YarnCarrierType;
                        break;

                    case 1:
                        num = ((item.ForwardStepperYgTrackNo != 0) ? item.ForwardStepperYgTrackNo : item.Track) << num2;
                        num |= (item.ForwardStepperBaseposition != 0) ? (byte)item.ForwardStepperBaseposition : (byte) item.YarnCarrierType;
                        break;

                    case 2:
                        num = ((item.TailStepperYgTrackNo != 0) ? item.TailStepperYgTrackNo : item.Track) << num2;
                        num |= (item.TailStepperBaseposition != 0) ? (byte)item.TailStepperBaseposition : (byte) item.YarnCarrierType;
                        break;
                }
                if (set.Contains(num))
                {
                    return false;
                }
                set.Add(num);
            }
            return true;
        }

        /// <summary>
        /// Clears the given layer in two passes. The first pass resets the stepper track number and
        /// baseposition on every row in key range 0x1a to 0x3f, used or not. The second clears the
        /// matching baseposition field on every used track row with MoveLayer 3.
        /// </summary>
        public void ResetBasepositions(byte layer, ITableYcTrack trackTable, ITableYc ycTable)
        {
            foreach (ITableItemYcRw yc in from t in ycTable
                                          where t.Key.Key >= 0x1a && t.Key.Key <= 0x3f
                                          select t)
            {
                switch (layer - 3)
                {
                    case 0:
                        // Rows already at zero are not written back, so Set is called only for
                        // rows that actually change.
                        if ((yc.BackwardStepperYgTrackNo != 0) || (yc.BackwardStepperBaseposition != 0))
                        {
                            yc.BackwardStepperYgTrackNo = 0;
                            yc.BackwardStepperBaseposition = 0;
                            ycTable.Set(yc);
                        }
                        break;

                    case 1:
                        if ((yc.ForwardStepperYgTrackNo != 0) || (yc.ForwardStepperBaseposition != 0))
                        {
                            yc.ForwardStepperYgTrackNo = 0;
                            yc.ForwardStepperBaseposition = 0;
                            ycTable.Set(yc);
                        }
                        break;

                    case 2:
                        if ((yc.TailStepperYgTrackNo != 0) || (yc.TailStepperBaseposition != 0))
                        {
                            yc.TailStepperYgTrackNo = 0;
                            yc.TailStepperBaseposition = 0;
                            ycTable.Set(yc);
                        }
                        break;
                }
            }
            foreach (ITableItemYcTrackRw trackRw in from t in trackTable
                                                    where t.IsUsed && t.MoveLayer == 3
                                                    select t)
            {
                switch (layer - 3)
                {
                    case 0:
                        if (trackRw.BackStepperBasepositionLeft != null)
                        {
                            trackRw.BackStepperBasepositionLeft = null;
                        }
                        break;

                    case 1:
                        if (trackRw.BackStepperBasepositionRight != null)
                        {
                            trackRw.BackStepperBasepositionRight = null;
                        }
                        break;

                    case 2:
                        if (trackRw.InsertSetBasepositionForSubMainTail != null)
                        {
                            trackRw.InsertSetBasepositionForSubMainTail = null;
                        }
                        break;
                }
                // A track row is kept only while at least one of its three baseposition fields
                // still holds a value other than its YcLayer; otherwise it is removed from the
                // track table.
                if ((trackRw.BackStepperBasepositionLeft.HasValue && trackRw.BackStepperBasepositionLeft.Value != trackRw.YcLayer)
                    || (trackRw.BackStepperBasepositionRight.HasValue && trackRw.BackStepperBasepositionRight.Value != trackRw.YcLayer)
                    || (trackRw.InsertSetBasepositionForSubMainTail.HasValue && trackRw.InsertSetBasepositionForSubMainTail.Value != trackRw.YcLayer))
                {
                    trackTable.Set(trackRw);
                }
                else
                {
                    trackTable.Remove(trackRw.Key);
                }
                // ForceModify runs for every visited track row, whether it was kept or removed.
                trackTable.ForceModify();
            }
        }

        /// <summary>
        /// Reapplies machine-dependent defaults to every YC row, with clamp counts and the
        /// supported carrier attribute gathered once and shared by all rows. Row updates are
        /// skipped when tables is null or the machine's presenter is not IPatternData, but
        /// templates are still reloaded when reloadTemplates is true.
        /// </summary>
        public void UpdateYcTableMachineDependentData(ITableData tables, IMachineData machineData, FabricType fabricType, bool reloadTemplates)
        {
            IPatternData patternData = machineData.Presenter as IPatternData;
            if (tables != null && patternData != null)
            {
                ClampAndMcAttributeInfo clampAndMcAttributeInfo = new ClampAndMcAttributeInfo(machineData, patternData);
                ITableYc ycTable = tables.TableOf<ITableYc>(TableKind.Yc);
                if (ycTable != null)
                {
                    ycTable.ForEach(item => this.AssignDefaultTypeToTableItemYcToYg(item, ycTable, clampAndMcAttributeInfo));
                    // The single-bed flag is passed so that IsFixedKnittingPosSet answers for the
                    // current fabric type; the table is marked modified afterwards.
                    YcTableHelper.UpdateFixedKnittingPositions(machineData.IsFixedKnittingPosSet(fabricType == FabricType.FT_SINGLE_BED), ycTable);
                    ycTable.ForceModify();
                }
            }
            if (reloadTemplates)
            {
                DependencyInjectionFactory.GetInstance<ITemplateManager>().ReloadTemplates(tables, machineData);
            }
        }

        /// <summary>
        /// True when any used row is flagged invalid for the current machine; unused rows never
        /// count.
        /// </summary>
        public bool HasInvalidYarnCarrierAssigned(ITableYc tableYc) =>
            tableYc.Any<ITableItemYc>(delegate (ITableItemYc t)
            {
                if (t.IsUsed)
                    return !t.IsValidForCurrentMachine;
                return false;
            });

        /// <summary>
        /// Returns a map from each moved invalid key to the key whose machine coordinates it now
        /// uses; the map is empty when nothing moved.
        /// </summary>
        public Dictionary<Key16, Key16> MoveInvalidYarnCarrierToMagazine(ITableYc tableYc)
        {
            Dictionary<Key16, Key16> movedCarriers = new Dictionary<Key16, Key16>();
            // Invalid keys are collected into an array before any row is rewritten, so the Set
            // calls below do not change which rows are visited.
            Key16[] invalidKeys = tableYc.Where(t => t.IsUsed && !t.IsValidForCurrentMachine).Select(t => t.Key).ToArray();
            ITableDataPresenter parentTable = tableYc.Presenter;
            Dictionary<Key16, SintralFunctionParser> sintralFunctionCalls = new Dictionary<Key16, SintralFunctionParser>();
            ITableRefGlobalSintralFunctionCall functionCallTable = parentTable.Tables.TableOfRef<ITableRefGlobalSintralFunctionCall>(TableKind.GlobalSintralFunctionCall);
            if (functionCallTable != null)
            {
                // Only function calls that have a Position are parsed, keyed by their table key.
                functionCallTable.Where(t => t.Position.HasValue).ForEach(t => sintralFunctionCalls.Add(t.Key, new SintralFunctionParser(t.InstructionCode)));
            }
            foreach (Key16 invalidKey in invalidKeys)
            {
                ITableItemYc invalidItem = tableYc.Get(invalidKey);
                // A carrier counts as used by a function call when any YgHome definition of a
                // parsed call names its MachineCoordinates as YarnColor and has a Track.
                bool usedByFunctionCall = sintralFunctionCalls
                    .SelectMany(call => call.Value.YgHomeDefinitions.Where(definition => definition.YarnColor.Equals(invalidItem.MachineCoordinates)))
                    .Any(definition => definition.Track.HasValue);
                if (!sintralFunctionCalls.Any() || !usedByFunctionCall)
                {
                    // A move counts only when an unused row was found and its key is not
                    // Key16.Invalid. Color usage is rewritten only after the YC row itself has
                    // been moved.
                    if (this.GetNextUnusedYg(invalidKey, tableYc, out Key16 validYgKey) && validYgKey.Key != Key16.Invalid.Key)
                    {
                        this.ChangeYarnCarrierUsageAssignments(invalidKey, validYgKey, parentTable);
                        movedCarriers.Add(invalidKey, validYgKey);
                    }
                }
            }
            // One output window message is published for the whole batch, not one per carrier.
            if (movedCarriers.Any())
            {
                EventAggregator.Publish<OutputWindowMessage>(new OutputWindowMessage(new InvalidYarnCarrierPositionsMessage()), true, "");
            }
            return movedCarriers;
        }

        /// <summary>
        /// DoNotMove is recomputed for every row. The additional carrier mask is set only for Free
        /// rows or when the machine's user-defined type is a head or tail stripe, and only when a
        /// matching supported carrier attribute exists. The stripe case uses McAttrib4 and the
        /// other case McAttrib3.
        /// </summary>
        private void AssignDefaultTypeToTableItemYcToYg(ITableItemYc ycItem, ITableYc destinationTable, ClampAndMcAttributeInfo clampAndMcAttributeInfo)
        {
            ITableItemYcRw destYc = ycItem.GetWriteable();
            destYc.DoNotMove = this.IsDoNotMoveByDefault(clampAndMcAttributeInfo.MachineData, clampAndMcAttributeInfo.LeftClampCount, clampAndMcAttributeInfo.RightClampCount, ycItem);
            if (destYc.YarnCarrierType == YcType.Free || clampAndMcAttributeInfo.MachineData.YcTypes.UserDefinedYgType.IsHeadOrTailStripeOnYg())
            {
                if (clampAndMcAttributeInfo.McAttribYcItem != null)
                {
                    destYc.SetAdditionalYgYarnCarriersMask(clampAndMcAttributeInfo.MachineData.YcTypes.UserDefinedYgType.IsHeadOrTailStripeOnYg() ? YcType.McAttrib4 : YcType.McAttrib3, (int) clampAndMcAttributeInfo.McAttribYcItem.AdditionalYgYarnCarriersOnYgRow);
                }
            }
            destinationTable.Set(destYc);
        }

        /// <summary>
        /// The default is the product of the leading and trailing default counts halved with
        /// integer division, for example 3 * 5 / 2 = 7. It is returned unless a fixed knitting
        /// position is set and at least one clamp position is configured. In that case the count
        /// for the requested side is returned, halved when only every second clamp is used, so 7
        /// left positions give 3.
        /// </summary>
        private static long GetClampCount(bool isLeftClamp, IMachineData machineData, bool isFixedKnittingPosSet)
        {
            long num = (machineData.YcTypes.LeadingZeroYgDefaultCount * machineData.YcTypes.TrailingZeroYgDefaultCount) / 2L;
            IMcAttribClampItem clampItem = machineData.Attrib.Clamp.UsedConfig;
            if (machineData == null || ((!isFixedKnittingPosSet || (clampItem.CountClampPosLeft + clampItem.CountClampPosRight) == 0L) ? 0 : 1) == 0)
            {
                return num;
            }
            if (isLeftClamp)
            {
                return (clampItem.UseOnlyEverySecondClamp ? (clampItem.CountClampPosLeft / 2L) : clampItem.CountClampPosLeft);
            }
            return (clampItem.UseOnlyEverySecondClamp ? (clampItem.CountClampPosRight / 2L) : clampItem.CountClampPosRight);
        }

        /// <summary>
        /// Returns true only for rows whose Track lies from 1 to LeadingZeroYgDefaultCount and that
        /// are not PlatingDoubleEylet or UPlusMinus carriers under a head or tail stripe type. Free
        /// rows also need both clamp counts above 1. For example, with a leading count of 4, a Free
        /// row on track 2 with clamp counts 3 and 1 gets false.
        /// </summary>
        private bool IsDoNotMoveByDefault(IMachineData machineData, long leftClampCount, long rightClampCount, ITableItemYc ycItem)
        {
            bool flag = machineData.YcTypes.UserDefinedYgType.IsHeadOrTailStripeOnYg();
            if (flag && ((ycItem.YarnCarrierType == YcType.PlatingDoubleEylet) || (ycItem.YarnCarrierType == YcType.UPlusMinus)))
            {
                return false;
            }
            if (!flag && (ycItem.Track > machineData.YcTypes.LeadingZeroYgDefaultCount))
            {
                return false;
            }
            if ((ycItem.Track > machineData.YcTypes.LeadingZeroYgDefaultCount) || (ycItem.Track == 0))
            {
                return false;
            }
            if ((ycItem.YarnCarrierType == YcType.Free) && (leftClampCount == 0L))
            {
                return false;
            }
            if ((ycItem.YarnCarrierType == YcType.Free) && (leftClampCount <= 1L))
            {
                return false;
            }
            if ((ycItem.YarnCarrierType == YcType.Free) && (rightClampCount <= 1L))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Points the invalid row at the first unused row in key range 0x1a to 0x3f by setting its
        /// MachineCoordinates to that row's key, then returns that key. Returns false with
        /// Key16.Invalid when the invalid key is absent or no unused row exists.
        /// </summary>
        private bool GetNextUnusedYg(Key16 invalidNeedleYgKey, ITableYc ycTable, out Key16 validYgKey)
        {
            if (!ycTable.ContainsKey(invalidNeedleYgKey))
            {
                validYgKey = Key16.Invalid;
                return false;
            }
            ITableItemYc invalidNeedleCarrier = ycTable.FirstOrDefault(t => t.Key.Key >= 0x1a && t.Key.Key <= 0x3f && !t.IsUsed);
            if (invalidNeedleCarrier == null)
            {
                validYgKey = Key16.Invalid;
                return false;
            }
            ITableItemYcRw invalidNeedleRow = ycTable.Get(invalidNeedleYgKey).GetWriteable();
            invalidNeedleRow.MachineCoordinates = invalidNeedleCarrier.Key;
            byte currentBaseposition = (byte) invalidNeedleRow.BasePosition;
            // Basepositions 1 and 2 become 1 and all others become 3; for example 2 gives 1 and 4
            // gives 3.
            invalidNeedleRow.BasePosition = (ITableItemYcEnums.Baseposition) ((currentBaseposition >= 1 && currentBaseposition <= 2) ? 1 : 3);
            invalidNeedleRow.DoNotMove = true;
            ycTable.Set(invalidNeedleRow);
            // The row is read again after the first Set. BasePosition and DoNotMove are reapplied
            // after ResetStepperData and ResetTrackData so that the stored row keeps the values
            // set in the first pass.
            invalidNeedleRow = ycTable.Get(invalidNeedleYgKey).GetWriteable();
            ITableItemYcEnums.Baseposition invalidBaseposition = invalidNeedleRow.BasePosition;
            invalidNeedleRow.ResetStepperData();
            invalidNeedleRow.ResetTrackData();
            invalidNeedleRow.DoNotMove = true;
            invalidNeedleRow.BasePosition = invalidBaseposition;
            ycTable.Set(invalidNeedleRow);
            validYgKey = invalidNeedleCarrier.Key;
            return true;
        }

        /// <summary>
        /// Rewrites color usage from the invalid key to the new key through the injected
        /// IReplaceColors, using the design state of a pattern or the state of a pattern element.
        /// Any other presenter type, or a missing IReplaceColors instance, leaves everything
        /// unchanged. Only the pattern element case marks its YC table modified afterwards.
        /// </summary>
        private void ChangeYarnCarrierUsageAssignments(Key16 invalidYarnCarrierKey, Key16 newYarnCarrierKey, ITableDataPresenter dataTable)
        {
            IReplaceColors instance = DependencyInjectionFactory.GetInstance<IReplaceColors>();
            if (instance == null)
                return;
            if (dataTable is IPatternData patternData)
            {
                instance.State = patternData.DesignStateData;
                instance.ReplaceColorOfMovedYc(invalidYarnCarrierKey, newYarnCarrierKey, false);
            }
            else
            {
                if (!(dataTable is IPatternElementData patternElement))
                    return;
                instance.State = patternElement.StateData;
                instance.ReplaceColorOfMovedYc(invalidYarnCarrierKey, newYarnCarrierKey, false);
                ITableYc ycTable = dataTable.Tables.TableOf<ITableYc>(TableKind.Yc);
                if (ycTable == null)
                    return;
                ycTable.ForceModify();
            }
        }

        /// <summary>
        /// Holds per-machine values computed once in its constructor, so
        /// AssignDefaultTypeToTableItemYcToYg does not recompute them for each row.
        /// </summary>
        internal sealed class ClampAndMcAttributeInfo
        {
            public IMachineData MachineData { get; }

            public long LeftClampCount { get; }

            public long RightClampCount { get; }

            public IMcAttribSupportedYcItem McAttribYcItem { get; }

            public ClampAndMcAttributeInfo(IMachineData machineData, IPatternData patternData)
            {
                this.MachineData = machineData;
                this.LeftClampCount = YarnCarrierDependencies.GetClampCount(true, machineData, patternData.KnittingSettings.IsFixedKnittingPosSet);
                this.RightClampCount = YarnCarrierDependencies.GetClampCount(false, machineData, patternData.KnittingSettings.IsFixedKnittingPosSet);
                // Takes the first supported carrier type of kind LeftStripeInYarnCarrier under a
                // head or tail stripe type, and LeftFlexInYarnCarrier otherwise. It is null when
                // none matches, and AssignDefaultTypeToTableItemYcToYg then skips the mask.
                this.McAttribYcItem = machineData.Attrib.SupportedYc.PossibleYcTypes.FirstOrDefault(delegate (IMcAttribSupportedYcItem item) {
                    if (!machineData.YcTypes.UserDefinedYgType.IsHeadOrTailStripeOnYg())
                    {
                        return item.ByteToEnum == McAttribItemType.LeftFlexInYarnCarrier;
                    }
                    return item.ByteToEnum == McAttribItemType.LeftStripeInYarnCarrier;
                });
            }
        }
    }
}
