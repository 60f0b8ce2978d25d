/*
 * Builds a mirrored copy of a pattern element. Mirror creates an empty element of the same size
 * with the same default needle actions. It then scans each row's knitting element keys to collect
 * the bounding boxes of knitting element regions, merging boxes found to overlap. Plain needle and
 * control data is copied row by row, skipping the knitting element kinds: rows are reordered for a
 * horizontal mirror, and mirrorable needle kinds are reversed for a vertical one. Last, each
 * collected box is copied to its mirrored place, and when knitting elements are mirrored too,
 * their keys are remapped through a table built from left/right region pairs and reinserted.
 */
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Technic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Vision.Mirroring
{
    /// <summary>
    /// This class provides the mirroring functionality for pattern elements.
    /// Internal class.
    /// </summary>
    internal sealed class PatternElementMirroring : IPEMirroring
    {
        /// <summary>
        /// Mirrors the given pattern element at the defined axis.
        /// </summary>
        /// <param name="orgPE">The PE to mirror.</param>
        /// <param name="mirrorAtVerticalAxis">A flag indicating wether to mirror the PE on the vertical axis.</param>
        /// <param name="mirrorAtHorizontalAxis">A flag indicating wether to mirror the PE on the horizontal axis.</param>
        /// <param name="mirrowKEs">A flag indicating wether to mirror the knitting elements too.</param>
        /// <returns>The new mirrored pattern element.</returns>
        public IPatternElementData Mirror(IPatternElementData orgPE, bool mirrorAtVerticalAxis, bool mirrorAtHorizontalAxis, bool mirrowKEs)
        {
            // Only the row width is read up front; the height is always re-read from orgPE.StateData,
            // and toPE is sized to the same width and height by CreatePatternElement below.
            int width = orgPE.StateData.NrOfNeedles;
            // The new element comes from the dependency injection factory and is the only object
            // written to; orgPE is only read throughout.
            IPatternElementData toPE = DependencyInjectionFactory.GetInstance<IPatternElementData>();

            IDefaultNeedleData defaultNeedleDataFormPE = orgPE.StateData.DefaultNeedleData;

            IDefaultNeedleData defaultNeedleDataToPE = toPE.StateData.DefaultNeedleData;

            // The default needle data of the new element is copied before CreatePatternElement, so the rows
            // created next start from the same defaults as the source.
            defaultNeedleDataToPE.DefaultNeedleActionFrontValue = defaultNeedleDataFormPE.DefaultNeedleActionFrontValue;
            defaultNeedleDataToPE.DefaultNeedleActionRearValue = defaultNeedleDataFormPE.DefaultNeedleActionRearValue;

            toPE.CreatePatternElement(width, orgPE.StateData.NrOfRows);


            // copy rows
            var occupiedPlitines = new HashSet<FKey16>();
            // One bit per needle and row, indexed by zero-based row, marks needles that already
            // belong to a collected region, so the scan below does not look up the same region
            // again from another needle inside it.
            var usedPlaces = new BitArray[orgPE.StateData.NrOfRows];
            for (int j = 0; j < orgPE.StateData.NrOfRows; j++)
            {
                usedPlaces[j] = new BitArray(width);
            }
            // Each entry is a four-int box in RegionClomn order (Left, Right, Up, Down), as built
            // from RegionBounds further down.
            var regionsClolumns = new List<int[]>();
            foreach (var row in orgPE.StateData.Rows)
            {
                var ke = row.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys);
                for (int i = 0; i < width; ++i)
                {
                    // RowNumber is 1-based while usedPlaces is 0-based, hence the subtraction.
                    if (usedPlaces[row.RowNumber - 1][i])
                        continue;

                    if (ke.IsEmptyAt(i))
                        continue;

                    var keAtThePosition = ke.GetAt(i);
                    // Only the low 16 bits of the stored key are used to find the regionized
                    // knitting element.
                    var keLowerWord = new FKey16((ushort)(keAtThePosition.Key & 0xFFFF));
                    var relatedRegion = orgPE.GetRegionizedKnittingElement(keLowerWord, true);
                    // Needles whose key has no regionized knitting element get no box and are
                    // skipped here.
                    if (relatedRegion == null)
                        continue;

                    // A fresh RegionBounds is taken per region found; GetPlaces fills its Left,
                    // Right, Up and Down and returns per-row bit masks of the region's needles,
                    // which are indexed by row index further down.
                    var pVersion = DependencyInjectionFactory.GetInstance<RegionBounds>();
                    var regionPlaces = pVersion.GetPlaces(orgPE.StateData, relatedRegion, row.RowNumber, i, true);

                    var tempColumns = new int[] { pVersion.Left, pVersion.Right, pVersion.Up, pVersion.Down };
                    bool isMerged = false;
                    if (regionsClolumns.Count > 0)
                    {
                        bool check;
                        // After a merge the grown box may now overlap a box it missed before, so
                        // the list is scanned again until a full pass merges nothing.
                        do
                        {
                            check = false;
                            int number2Remove = -1;
                            for (int j = 0; j < regionsClolumns.Count; j++)
                            {
                                var existingColumns = regionsClolumns[j];
                                // Overlap means an existing box's start or end lies within the new
                                // box's range on both axes. Example: existing {2,5,0,1} and new
                                // {4,8,1,3}: end X 5 is in 4..8 and end Y 1 is in 1..3, so they
                                // merge.
                                if (((existingColumns[(int)RegionClomn.startX] >= tempColumns[(int)RegionClomn.startX] && existingColumns[(int)RegionClomn.startX] <= tempColumns[(int)RegionClomn.endX])
                                    || (existingColumns[(int)RegionClomn.endX] >= tempColumns[(int)RegionClomn.startX] && existingColumns[(int)RegionClomn.endX] <= tempColumns[(int)RegionClomn.endX]))
                                    && ((existingColumns[(int)RegionClomn.startY] >= tempColumns[(int)RegionClomn.startY] && existingColumns[(int)RegionClomn.startY] <= tempColumns[(int)RegionClomn.endY])
                                    || (existingColumns[(int)RegionClomn.endY] >= tempColumns[(int)RegionClomn.startY] && existingColumns[(int)RegionClomn.endY] <= tempColumns[(int)RegionClomn.endY])))
                                {
                                    check = true;
                                    isMerged = true;
                                    number2Remove = j;
                                    // The new box grows to cover both; the example above gives
                                    // {2,8,0,3}.
                                    tempColumns[(int)RegionClomn.startX] = Math.Min(tempColumns[(int)RegionClomn.startX], existingColumns[(int)RegionClomn.startX]);
                                    tempColumns[(int)RegionClomn.endX] = Math.Max(tempColumns[(int)RegionClomn.endX], existingColumns[(int)RegionClomn.endX]);

                                    tempColumns[(int)RegionClomn.startY] = Math.Min(tempColumns[(int)RegionClomn.startY], existingColumns[(int)RegionClomn.startY]);
                                    tempColumns[(int)RegionClomn.endY] = Math.Max(tempColumns[(int)RegionClomn.endY], existingColumns[(int)RegionClomn.endY]);
                                    // Only one merge per pass; the absorbed box is removed below
                                    // and the do-while starts a new pass.
                                    break;
                                }
                            }
                            if (number2Remove >= 0 && number2Remove < regionsClolumns.Count)
                            {
                                regionsClolumns.RemoveAt(number2Remove);
                            }
                        } while (check);
                        // The merged or unmerged box is added once, after all boxes it absorbed
                        // have been removed.
                        regionsClolumns.Add(tempColumns);
                    }
                    else
                    {
                        regionsClolumns.Add(tempColumns);
                    }

                    if (isMerged)
                    {
                        // For a merged box, the full column span of its first row is marked as
                        // used.
                        for (int b = tempColumns[(int)RegionClomn.startX]; b <= tempColumns[(int)RegionClomn.endX]; b++)
                        {
                            usedPlaces[tempColumns[(int)RegionClomn.startY]][b] = true;
                        }

                        // Rows below the first receive the same BitArray object, not a copy, so
                        // they share its bits from then on.
                        for (int j = tempColumns[(int)RegionClomn.startY] + 1; j <= tempColumns[(int)RegionClomn.endY]; j++)
                        {
                            // fill relative KE region places
                            usedPlaces[j] = usedPlaces[tempColumns[(int)RegionClomn.startY]];
                        }
                    }
                    else
                    {
                        // An unmerged region marks exactly its own needles, row by row, from the
                        // masks GetPlaces returned.
                        for (int j = pVersion.Up; j <= pVersion.Down; ++j)
                        {
                            usedPlaces[j].Or(regionPlaces[j]);
                        }
                    }
                }
            }

            // mirror KEs
            var dictPlaitine = new Dictionary<FKey16, FKey16>();
            // dictPlaitine maps an original knitting element key to its mirrored key; it is filled
            // only in this branch and read only under the same condition further down.
            if (mirrorAtVerticalAxis && mirrowKEs)
            {
                // Each right region maps to its left counterpart and back, eight entries in all;
                // the indexer used below throws KeyNotFoundException for any region outside these
                // pairs.
                var rsMirrors = new Dictionary<Guid, Guid>();
                rsMirrors.Add(KnittingElementRegions.RegionIdStandardRight, KnittingElementRegions.RegionIdStandardLeft);
                rsMirrors.Add(KnittingElementRegions.RegionId1x1L1Right, KnittingElementRegions.RegionId1x1L1Left);
                rsMirrors.Add(KnittingElementRegions.RegionId2x1Right, KnittingElementRegions.RegionId2x1Left);
                rsMirrors.Add(KnittingElementRegions.RegionIdFreeRight, KnittingElementRegions.RegionIdFreeLeft);

                rsMirrors.Add(KnittingElementRegions.RegionIdStandardLeft, KnittingElementRegions.RegionIdStandardRight);
                rsMirrors.Add(KnittingElementRegions.RegionId1x1L1Left, KnittingElementRegions.RegionId1x1L1Right);
                rsMirrors.Add(KnittingElementRegions.RegionId2x1Left, KnittingElementRegions.RegionId2x1Right);
                rsMirrors.Add(KnittingElementRegions.RegionIdFreeLeft, KnittingElementRegions.RegionIdFreeRight);

                // occupiedPlitines is a set, so each key is handled once and the dictPlaitine.Add
                // calls below cannot meet a duplicate key.
                foreach (var keAtThePosition in occupiedPlitines)
                {
                    var targetKey = new FKey16((ushort)(keAtThePosition.Key & 0xFFFF));
                    var ke = orgPE.GetKnittingElementHost(targetKey).KnittingElement;
                    var kestate = ke.StateData;
                    // Only double-colored elements with fewer than two regions receive a mirrored
                    // region and a key mapping.
                    if (ke.KnittingElementType == KnittingElementTypes.DoubleColored)
                    {
                        if (ke.StateData.Regions.Count() < 2)
                        {
                            var copyKE = new CopyKe();
                            // The key masked with 0xFFF0 is read as a SourceRegion and resolved to
                            // its region Guid, which the pair table then swaps.
                            var regionGuid = KnittingElementRegions.ResolveRegion((SourceRegion)(ushort)(keAtThePosition.Key & 0xFFF0));
                            copyKE.targetGuid = rsMirrors[regionGuid];

                            var targetRegion = KnittingElementRegions.ResolveRegion(copyKE.targetGuid);

                            // The mirrored key is the element's low word plus the numeric value of
                            // the target region.
                            var fkey = new FKey16((ushort)(targetKey.Key + (ushort)targetRegion));
                            // The first region is set to the standard left Guid before the check,
                            // so the check sees that Guid.
                            kestate.Regions.OfType<IKnittingElementRegionData>().First().RegionGuid = KnittingElementRegions.RegionIdStandardLeft;
                            // If the element already has a region with the target Guid, only the
                            // mapping is recorded; otherwise IKEMirroring first mirrors the
                            // element into that region.
                            if (kestate.Regions.OfType<IKnittingElementRegionData>().Any(copyKE.KnittingElementRegionsPredicate))
                            {
                                dictPlaitine.Add(keAtThePosition, fkey);
                            }
                            else
                            {
                                DependencyInjectionFactory.GetInstance<IKEMirroring>().MirrorKE(ke, copyKE.targetGuid);
                                dictPlaitine.Add(keAtThePosition, fkey);
                            }
                        }
                    }
                    // Each element in the set is added to the new pattern element, whatever its
                    // type.
                    toPE.AddKnittingElement(ke);
                }
            }

            // copy the non KE needles here
            foreach (var row in orgPE.StateData.Rows)
            {
                int orgRowNumber;
                // Horizontal mirror reverses row order: with 10 rows, row number 1 goes to index 9
                // and row 10 to index 0.
                if (mirrorAtHorizontalAxis)
                {
                    orgRowNumber = orgPE.StateData.NrOfRows - row.RowNumber;
                }
                else
                {
                    orgRowNumber = row.RowNumber - 1;
                }

                var toRow = toPE.StateData.GetRowByIndex(orgRowNumber);
                var nks = row.UsedNeedleData;
                foreach (var dataPoints in nks)
                {
                    switch (dataPoints)
                    {
                        // Knitting element data is left out here; it is copied with the region
                        // boxes further down.
                        case NeedleDataKind.KeKeys:
                        case NeedleDataKind.KeOffsetsX:
                        case NeedleDataKind.KeOffsetsY:
                        case NeedleDataKind.KeRegion:
                        case NeedleDataKind.KeMarker:
                            continue;
                    }
                    var origN2B = row.GetOrDefault<INeedleDataBase>(dataPoints).GetWriteable();
                    // Only kinds the row reports as mirrorable are reversed; others keep their
                    // needle order even for a vertical mirror.
                    if (row.IsMirrorable(dataPoints) && mirrorAtVerticalAxis)
                    {
                        origN2B.Reverse();
                    }
                    toRow.Set(dataPoints, origN2B);
                }
                var controlKinds = row.UsedControlData;
                foreach (var controlKind in controlKinds)
                {
                    // Control data is copied unchanged for every kind except None; it is never
                    // reversed.
                    if (controlKind != ControlDataKind.None)
                    {
                        var controlData = row.GetOrDefault<IControlDataBase>(controlKind).GetWriteable();
                        toRow.Set(controlKind, controlData);
                    }
                }
            }
            // copy the extracting the KEs
            foreach (var colmns in regionsClolumns)
            {
                // The row range is taken from entries 1 through 3 of the stored box array.
                for (int rowIndex = colmns[1]; rowIndex <= colmns[3]; rowIndex++)
                {
                    int mirroredRowIndex;
                    if (mirrorAtHorizontalAxis)
                    {
                        // Example: 10 rows, colmns[1] = 2, colmns[2] = 4: rowIndex 2 maps to 10 -
                        // 4 - 1 + 0 = 5, rowIndex 3 to 6.
                        mirroredRowIndex = orgPE.StateData.NrOfRows - colmns[2] - 1 + rowIndex - colmns[1];
                    }
                    else
                    {
                        mirroredRowIndex = rowIndex;
                    }
                    var fRow = orgPE.StateData.GetRowByIndex(rowIndex);
                    var toRow = toPE.StateData.GetRowByIndex(mirroredRowIndex);
                    int colmnStart;
                    if (mirrorAtVerticalAxis)
                    {
                        // Example: width 20 and colmns[0] = 3 give a start column of 20 - 3 - 1 =
                        // 16.
                        colmnStart = width - colmns[0] - 1;
                    }
                    else
                    {
                        colmnStart = colmns[0];
                    }
                    // Run length taken from entries 2 and 0: colmns[2] = 7 and colmns[0] = 3 give
                    // 5 needles.
                    int regionSize = colmns[2] - colmns[0] + 1;
                    var nommalKeys = fRow.UsedNeedleData;
                    foreach (var key in nommalKeys)
                    {
                        var orgNd = fRow.GetOrDefault<INeedleDataBase>(key);
                        var targetNewAddedNeedle = toRow.GetOrDefault<INeedleDataBase>(key).GetWriteable();

                        // Each needle kind of the source row, including the knitting element
                        // kinds, is copied as a run of regionSize needles into the writable target
                        // starting at colmnStart.
                        targetNewAddedNeedle.CopyFrom(colmnStart, orgNd,
                            colmns[1],
                            regionSize);
                        if (mirrorAtVerticalAxis && mirrowKEs)
                        {
                            // The copied run is flipped in place only when knitting elements are
                            // mirrored as well.
                            targetNewAddedNeedle.Reverse(colmnStart, regionSize);
                        }
                        toRow.Set(key, targetNewAddedNeedle);
                    }
                    // process KE needle again;
                    if (mirrorAtVerticalAxis && mirrowKEs)
                    {
                        // Keys and offsets are re-read from the target row, which already holds
                        // the copied and reversed run.
                        if (fRow.UsedNeedleData.Contains(NeedleDataKind.KeKeys))
                        {
                            var keox = toRow.GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX);
                            var keoy = toRow.GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY);
                            var ke = toRow.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys);

                            for (int i = colmnStart; i < colmnStart + regionSize; ++i)
                            {
                                // Only positions holding a key recorded in dictPlaitine are
                                // reinserted.
                                if (dictPlaitine.ContainsKey(ke.GetAt(i)))
                                {
                                    var keyState = new GetKE();
                                    var keyAtThePosition = ke.GetAt(i);
                                    var keLowerWord = new FKey16((ushort)(keyAtThePosition.Key & 0xFFFF));
                                    // The element is looked up in toPE, which holds the elements
                                    // added in the mirroring step above.
                                    var hitTageKE = toPE.GetKnittingElementHost(keLowerWord).KnittingElement;
                                    var keLocatedRestionState = hitTageKE.StateData;
                                    if (hitTageKE.KnittingElementType == KnittingElementTypes.DoubleColored)
                                    {
                                        var oldKeAlittorGuid = dictPlaitine[ke.GetAt(i)];
                                        var oldKeRegionGuid = (SourceRegion)(ushort)(oldKeAlittorGuid.Key & 0xFFFF);
                                        keyState.scGuid = KnittingElementRegions.ResolveRegion(oldKeRegionGuid);
                                        // First throws InvalidOperationException when no region of
                                        // the element has the resolved Guid.
                                        var hitState = keLocatedRestionState.Regions.OfType<IKnittingElementRegionData>().First(keyState.PredicateScGuid);
                                        if (hitState != null)
                                        {
                                            // Only design rows of the region count; the Y offset
                                            // at this needle selects one of them and is
                                            // range-checked against their count.
                                            var tartgetRows = keLocatedRestionState.GetRowsOfRegion(hitState).Where(x => x.IsDesignRow).ToArray();
                                            if (keoy.GetAt(i) < tartgetRows.Length)
                                            {
                                                var tartgetKe = tartgetRows.ElementAt(keoy.GetAt(i)).RowNumber;
                                                Position<int> oldKePosition = new Position<int>();
                                                // X is mirrored inside the element: with 6 needles
                                                // and an X offset of 1, the source needle is 6 - 1 -
                                                // 1 = 4.
                                                oldKePosition.X = hitTageKE.StateData.NrOfNeedles - keox.GetAt(i) - 1;

                                                oldKePosition.Y = tartgetKe;

                                                Position<int> newkePosition = new Position<int>();
                                                newkePosition.X = i;
                                                newkePosition.Y = mirroredRowIndex;

                                                // One needle by one row of KeKeys data is inserted
                                                // from the element into the new pattern at the
                                                // mirrored position, with technic mode off.
                                                var executor = DependencyInjectionFactory.GetInstance<IKEInsert>();
                                                executor.IsTechnicMode = false;

                                                var insterDataGrp = NeedleDataKind.KeKeys;
                                                executor.InsertTo(hitTageKE.StateData, toPE.StateData, oldKePosition, newkePosition, 1, 1, insterDataGrp, false, false);
                                            }
                                        }
                                    }
                                }
                            }
                            // The keys are read again after the inserts, and each key in the run
                            // that has an entry in dictPlaitine is replaced by its mirrored key
                            // before being written back.
                            var newKes = toRow.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys).GetWriteable();
                            for (int j = colmnStart; j < colmnStart + regionSize; ++j)
                            {
                                if (dictPlaitine.ContainsKey(newKes[j]))
                                {
                                    newKes[j] = dictPlaitine[newKes[j]];
                                }
                            }
                            toRow.Set(NeedleDataKind.KeKeys, newKes);
                        }
                    }
                }
            }

            // The source element is returned unchanged; all results are in toPE.
            return toPE;
        }

        /// <summary>
        /// The region columns in the defined order.
        /// </summary>
        private enum RegionClomn
        {
            /// <summary>
            /// The values index the four-int boxes built from RegionBounds Left, Right, Up and
            /// Down, so this order must match that construction.
            /// </summary>
            startX,
            endX,
            startY,
            endY
        }

        /// <summary>
        /// Holds the target Guid so its predicate can be passed as a method group to Any above.
        /// </summary>
        private sealed class CopyKe
        {
            public Guid targetGuid;

            internal bool KnittingElementRegionsPredicate(IKnittingElementRegionData x)
            {
                return x.RegionGuid == targetGuid;
            }
        }

        /// <summary>
        /// Holds the Guid looked up so its predicate can be passed as a method group to First
        /// above.
        /// </summary>
        private sealed class GetKE
        {
            public Guid scGuid;

            internal bool PredicateScGuid(IKnittingElementRegionData x)
            {
                return x.RegionGuid == scGuid;
            }
        }
    }
}
