/*
 * Builds the knitting ranges of a single shape and, on request, writes them into the raster data
 * of the shape's knitting range areas. WH(bool, bool, bool) drives the work: it sweeps the areas
 * by position, keeps a set of active areas and one current area, and moves a row counter that is
 * snapped to whole rows through the shape's stitch density. For each placement it records a start
 * row and an end position. With apply set, J(areas, startRows, ranges, endPositions, unitLength)
 * then fills each raster's positions, density keys and row counts, and WH(List<TRV>) resets
 * placements that match no range. acvl cuts the shape lines into ranges wherever the stitch
 * density key changes, and the J overloads that take startRows turn a position into a row count
 * measured from a matching range.
 */
using A;
using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace A
{
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// Sweeps the areas that this.J(filter, null) returns. summarize turns off the recording of
        /// start rows and end positions and, at the end, merges adjoining ranges. apply writes the
        /// results into raster data and placements. The loop ends when processed reaches the area
        /// count taken before the loop, or when NNE.J matches actPos against a constant.
        /// </summary>
        private IList<TRV> WH(bool summarize, bool filter, bool apply)
        {
            var state = new SingleShapeBusiness.JEV();
            double shapeTop = acvt();
            List<SingleShapeBusiness.BNV> areas = this.J(filter, default(Guid?));
            // ToList makes a separate list, so the later calls that take areas leave allAreas as
            // it was. The raster pass after the loop needs every area, including the ones the loop
            // handled.
            List<SingleShapeBusiness.BNV> allAreas = areas.ToList<SingleShapeBusiness.BNV>();
            List<TRV> ranges = QPS.J();
            // With no areas there is nothing to sweep. If apply is set, the placements still get
            // their reset pass, and ranges is returned unchanged.
            if (!System.Linq.Enumerable.Any<SingleShapeBusiness.BNV>(areas))
            {
                if (apply)
                {
                    this.WH(ranges);
                }
                return ranges;
            }
            // Both maps are keyed by the Guid that GIF.J gives for an area's placement data
            // (VTS.J), and they carry the sweep's results into the raster pass.
            Dictionary<Guid, int> startRows = LTS.J();
            Dictionary<Guid, double> endPositions = STS.J();
            // rowsPerUnit comes from the shape's own stitch density entry, the same expression
            // later used as the merge key. Rows are derived as length * rowsPerUnit / unitLength.
            double rowsPerUnit = YKE.J(RKE.J(OBT.J(aud)));
            double unitLength = VDT.J(DDT.J(XBJ.J(AWX.J(aud))));
            // The sweep starts at the WH value of the area that FTS.J picks. position is derived
            // from that value and shapeTop, and the starting row depends on whether the start lies
            // below shapeTop.
            state.actPos = FTS.J(areas, CUJ.J(81200)).WH;
            double position = ZCZ.J(state.actPos, shapeTop);
            int row = (state.actPos < shapeTop) ? CUJ.J(81208) : CUJ.J(81204);
            state.activeKnittingRangeAreas = ETS.J();
            SingleShapeBusiness.BNV currentArea = null;
            int processed = CUJ.J(81212);
            int count = ZTS.J(areas);
            while (processed != count)
            {
                // With no current area, areas accepted by state.J join the active set, one of them
                // becomes current, and row and position jump toward actPos.
                if (currentArea == null)
                {
                    JTS.J(state.activeKnittingRangeAreas, 
                        Enumerable.Where(areas, state.eyq ?? (state.eyq = new Func<BNV, bool>(state.J))));
                    currentArea = Enumerable.FirstOrDefault(state.activeKnittingRangeAreas, state.eyr ?? (state.eyr = new Func<BNV, bool>(state.WH)));
                    // Worked example before LMR.J is applied: actPos - position = 2.0, rowsPerUnit
                    // 10 and unitLength 1 give 20 rows.
                    int rowDelta = (int)LMR.J((state.actPos - position) * rowsPerUnit / unitLength);
                    // Above the threshold the jump adds to the running count; otherwise the count
                    // restarts at the jump plus a constant.
                    if (row > CUJ.J(81216))
                    {
                        row += rowDelta;
                    }
                    else
                    {
                        row = rowDelta + CUJ.J(81220);
                    }
                    // position moves by the length the whole rows take, not straight to actPos.
                    // For example, 20 rows * 1 / 10 = 2.0, so position stays on the row grid
                    // whenever LMR.J drops a fraction.
                    position += rowDelta * unitLength / rowsPerUnit;
                    state.actPos = HH(areas, state.activeKnittingRangeAreas);
                }
                else
                {
                    // The active areas accepted by state.HH are copied with ToList before the
                    // walk, so the RTS.J calls inside the loop cannot change the sequence being
                    // enumerated.
                    List<SingleShapeBusiness.BNV>.Enumerator enumerator = NTS.J(
                        Enumerable.ToList(
                            Enumerable.Where(state.activeKnittingRangeAreas, state.eys ?? (state.eys = new Func<BNV, bool>(state.HH)))));
                    try
                    {
                        // List<T>.Enumerator is a mutable struct, so it is passed by ref to YTS.J
                        // and XTS.J. A copy would advance while this one stayed put.
                        while (YTS.J(ref enumerator))
                        {
                            SingleShapeBusiness.BNV area = XTS.J(ref enumerator);
                            // Only the current area gets its ranges built by this.J, which returns
                            // the new position. Every other area in the walk is just passed to
                            // RTS.J together with both lists.
                            if (area == currentArea)
                            {
                                position = this.J(currentArea, shapeTop, position, state.actPos, ranges, ref row, apply);
                                currentArea = null;
                                RTS.J(state.activeKnittingRangeAreas, area);
                                RTS.J(areas, area);
                                // The end position is stored per placement Guid only when not
                                // summarizing, and it is the position reached right after this
                                // area.
                                if (area != null && !summarize)
                                {
                                    TTS.J(endPositions, GIF.J(VTS.J(area)), position);
                                }
                                // If active areas remain, state.CH picks the next current area at
                                // once, so the sweep carries on without going back through the
                                // no-current branch.
                                if (System.Linq.Enumerable.Any<SingleShapeBusiness.BNV>(state.activeKnittingRangeAreas))
                                {
                                    currentArea = Enumerable.FirstOrDefault(state.activeKnittingRangeAreas, state.eyt ?? (state.eyt = new Func<BNV, bool>(state.CH)));
                                }
                            }
                            else
                            {
                                RTS.J(state.activeKnittingRangeAreas, area);
                                RTS.J(areas, area);
                            }
                            // processed counts every area seen in this walk, current or not,
                            // toward the count taken before the loop.
                            processed += CUJ.J(81224);
                        }
                    }
                    finally
                    {
                        enumerator.Dispose();
                    }
                    // newAreas are the remaining areas accepted by state.PH, and they join the
                    // active set below.
                    List<SingleShapeBusiness.BNV> newAreas = 
                        Enumerable.ToList(
                            Enumerable.Where(areas, state.eyu ?? (state.eyu = new Func<BNV, bool>(state.PH))));
                    if (System.Linq.Enumerable.Any<SingleShapeBusiness.BNV>(newAreas))
                    {
                        if (currentArea != null)
                        {
                            // When the largest value the bu.etq.HH selector gives over newAreas
                            // exceeds currentArea.J, the current area's ranges are built up to
                            // actPos before the new areas join, and position moves on.
                            if (Enumerable.Max(newAreas, SingleShapeBusiness.bu.evz ?? (SingleShapeBusiness.bu.evz = new Func<BNV, int>(SingleShapeBusiness.bu.etq.HH))) > currentArea.J)
                            {
                                position = this.J(currentArea, shapeTop, position, state.actPos, ranges, ref row, apply);
                            }
                        }
                        JTS.J(state.activeKnittingRangeAreas, newAreas);
                        // state.AH then picks the current area again from the enlarged set, and
                        // the result may be null.
                        currentArea = Enumerable.FirstOrDefault(state.activeKnittingRangeAreas, state.eyv ?? (state.eyv = new Func<BNV, bool>(state.AH)));
                        if (currentArea != null && !summarize)
                        {
                            // The DTS.J check keeps the first row recorded for a placement Guid,
                            // so a later pass that picks the same area does not overwrite it.
                            if (!DTS.J(startRows, GIF.J(VTS.J(currentArea))))
                            {
                                ATS.J(startRows, GIF.J(VTS.J(currentArea)), row);
                            }
                        }
                    }
                    state.actPos = HH(areas, state.activeKnittingRangeAreas);
                    // The sweep also stops when NNE.J matches the new actPos against the CUJ.acqt
                    // constant, even if processed has not reached count.
                    if (NNE.J(ref state.actPos, CUJ.acqt(81228)))
                    {
                        break;
                    }
                }
            }
            // The raster pass takes allAreas because the loop has passed handled areas to RTS.J
            // along with areas. The placement pass runs afterwards, over the ranges already built.
            if (apply)
            {
                this.J(allAreas, startRows, ranges, endPositions, unitLength);
                this.WH(ranges);
            }
            if (summarize)
            {
                // If FAS.J of ranges is at or below the threshold, the ranges are returned
                // unmerged.
                if (FAS.J(ranges) <= CUJ.J(81236))
                {
                    return ranges;
                }
                // key is the shape's own stitch density entry, the same expression that gave
                // rowsPerUnit.
                ITableItemStitchDensityViewModel key = RKE.J(OBT.J(aud));
                List<TRV> merged = QPS.J();
                List<TRV>.Enumerator rangeEnumerator = CDS.J(ranges);
                try
                {
                    while (PVS.J(ref rangeEnumerator))
                    {
                        TRV range = HDS.J(ref rangeEnumerator);
                        // Ranges without a density entry, and ranges that this.WH matches against
                        // key, are left out of merged.
                        if (HHS.J(range) != null)
                        {
                            if (!this.WH(key, HHS.J(range)))
                            {
                                TRV previous = Enumerable.LastOrDefault(merged);
                                if (previous != null)
                                {
                                    // A range joins the last kept one when NNE.J matches the
                                    // previous end with this range's start and this.WH accepts
                                    // their two density entries. For example, rows 12 and 8 merge
                                    // into one range with 20 rows that ends where the later one
                                    // ends. PTS.J then gets the later range's VRS.J value.
                                    double previousEnd = JHF.WH(previous);
                                    if (NNE.J(ref previousEnd, DHF.WH(range)) && this.WH(HHS.J(previous), HHS.J(range)))
                                    {
                                        AHF.WH(previous, JHF.WH(range));
                                        PTS.J(previous, VRS.J(range));
                                        KRS.J(previous, CHS.J(previous) + CHS.J(range));
                                        continue;
                                    }
                                }
                                // A range that does not join becomes the new last kept range.
                                TJS.J(merged, range);
                            }
                        }
                    }
                }
                finally
                {
                    rangeEnumerator.Dispose();
                }
                return merged;
            }
            return ranges;
        }

        /// <summary>
        /// Writes each area's raster from the sweep results. Start rows come from J(startRows,
        /// area, ranges). End positions come from endPositions, or else from the area's own J
        /// value. Either summed values are written, or a walk over the ranges builds positions,
        /// density keys and row counts.
        /// </summary>
        private void J(List<SingleShapeBusiness.BNV> areas, Dictionary<Guid, int> startRows, List<TRV> ranges, Dictionary<Guid, double> endPositions, double unitLength)
        {
            List<SingleShapeBusiness.BNV>.Enumerator enumerator = NTS.J(areas);
            try
            {
                while (YTS.J(ref enumerator))
                {
                    SingleShapeBusiness.YEV areaScope = new SingleShapeBusiness.YEV();
                    areaScope.knittingRangeArea = XTS.J(ref enumerator);
                    SingleShapeBusiness.REV rasterScope = new SingleShapeBusiness.REV();
                    IKnittingRangePlacementDataViewModel knittingRangePlacementDataViewModel = VTS.J(areaScope.knittingRangeArea);
                    rasterScope.rasterDateViewModel = WQF.J(knittingRangePlacementDataViewModel);
                    // Only when WDS.J holds for the raster are its start set to the area's WH
                    // value and its flag set from a constant.
                    if (WDS.J(rasterScope.rasterDateViewModel))
                    {
                        OVS.J(rasterScope.rasterDateViewModel, areaScope.knittingRangeArea.WH);
                        GQF.J(rasterScope.rasterDateViewModel, CUJ.J(81240) != 0);
                    }
                    // The start row must be set before the walk, because the walk compares each
                    // range's VRS.J row with the raster's GTS.J.
                    CTS.J(rasterScope.rasterDateViewModel, this.J(startRows, areaScope.knittingRangeArea, ranges));
                    // Areas whose end the sweep did not store fall back to the area's J value.
                    // That covers every area when the sweep ran with summarize.
                    rasterScope.linearEndPos = (OTS.J(endPositions, GIF.J(knittingRangePlacementDataViewModel)) ? GEE.J(endPositions, GIF.J(knittingRangePlacementDataViewModel)) : areaScope.knittingRangeArea.J);
                    // The three lists stay parallel, because each write below adds one entry to
                    // every list. Index i in each list therefore describes the same segment.
                    List<double> positions = UTS.J();
                    List<Lanvemex.Components.Data.Key16> densityKeys = MTT.J();
                    List<int> rowCounts = CSY.J();
                    // If every range passes areaScope.J, including when ranges is empty, the
                    // raster gets summed values instead of a walk.
                    if (System.Linq.Enumerable.All<TRV>(ranges, new Func<TRV, bool>(areaScope.J)))
                    {
                        int[] stitchCounts = new int[CUJ.J(81244)];
                        // Each array is sized and indexed by constants, and the filled slot holds
                        // a sum over the area's SRS.J pairs.
                        stitchCounts[CUJ.J(81248)] = Enumerable.Sum(SRS.J(areaScope.knittingRangeArea), SingleShapeBusiness.bu.ewb ?? (SingleShapeBusiness.bu.ewb = new Func<KeyValuePair<ITableItemKnittingRangeViewModel, TRV>, int>(SingleShapeBusiness.bu.etq.J)));
                        WTS.J(rasterScope.rasterDateViewModel, stitchCounts);
                        double[] lengths = new double[CUJ.J(81252)];
                        lengths[CUJ.J(81256)] = Enumerable.Sum(SRS.J(areaScope.knittingRangeArea), SingleShapeBusiness.bu.ewc ?? (SingleShapeBusiness.bu.ewc = new Func<KeyValuePair<ITableItemKnittingRangeViewModel, TRV>, double>(SingleShapeBusiness.bu.etq.adcl)));
                        HTS.J(rasterScope.rasterDateViewModel, lengths);
                        Lanvemex.Components.Data.Key16[] keys = new Lanvemex.Components.Data.Key16[CUJ.J(81260)];
                        keys[CUJ.J(81264)] = RPT.J();
                        QTS.J(rasterScope.rasterDateViewModel, keys);
                    }
                    else
                    {
                        int row = CUJ.J(81268);
                        bool started = (byte)CUJ.J(81272) != 0;
                        // lastPos starts at the raster's HQF.J position, and each written position
                        // is measured from it as a gap.
                        double lastPos = HQF.J(rasterScope.rasterDateViewModel);
                        using (IEnumerator<TRV> rangeEnumerator = AHS.J(Enumerable.Where(ranges, rasterScope.eyw ?? (rasterScope.eyw = new Func<TRV, bool>(rasterScope.J)))))
                        {
                            while (MUJ.J(rangeEnumerator))
                            {
                                TRV range = PHS.J(rangeEnumerator);
                                // VVY.J compares the range's placement Guid with this area's.
                                // Matching ranges add to row, while other ranges become segments
                                // of their own.
                                if (VVY.J(GIF.J(UVS.J(range)), GIF.J(VTS.J(areaScope.knittingRangeArea))))
                                {
                                    // Once started, the range that reaches linearEndPos ends the
                                    // walk, and only rows up to that end count. For example, range
                                    // start 10, end position 12.5, density 4 and unitLength 1 give
                                    // 10 rows before LMR.J.
                                    if (started && JHF.WH(range) >= rasterScope.linearEndPos)
                                    {
                                        double remaining = rasterScope.linearEndPos - DHF.WH(range);
                                        double density = YKE.J(HHS.J(range));
                                        int rowDelta = (int)LMR.J(remaining * density / unitLength);
                                        row += rowDelta;
                                        // If the count is not above the threshold, no closing
                                        // segment is written.
                                        if (row <= CUJ.J(81276))
                                        {
                                            break;
                                        }
                                        // rowDelta / density divides an int by a double, so
                                        // nothing is truncated. With the example values, 10 / 4 *
                                        // 1 = 2.5, so the position written is 12.5 - lastPos.
                                        KTS.J(positions, DHF.WH(range) + rowDelta / density * unitLength - lastPos);
                                        STT.J(densityKeys, RPT.J());
                                        KFY.J(rowCounts, row);
                                        break;
                                    }
                                    int startRow = VRS.J(range);
                                    // Ranges whose VRS.J row lies before the raster's start row
                                    // are skipped.
                                    if (GTS.J(rasterScope.rasterDateViewModel) > startRow)
                                    {
                                        continue;
                                    }
                                    // For the first counted range, only the rows from the raster's
                                    // start row onward count, plus a constant. For example, start
                                    // row 30 and GTS.J 25 give 5 plus that constant. Later ranges
                                    // add their full CHS.J count.
                                    if (!started)
                                    {
                                        row += startRow - GTS.J(rasterScope.rasterDateViewModel) + CUJ.J(81280);
                                        started = (byte)CUJ.J(81284) != 0;
                                    }
                                    else
                                    {
                                        row += CHS.J(range);
                                    }
                                }
                                else
                                {
                                    // A range of another area first flushes the rows gathered so
                                    // far as a segment with the RPT.J key, placed at the gap from
                                    // lastPos to this range's start. row is then reset.
                                    if (row > CUJ.J(81288))
                                    {
                                        KFY.J(rowCounts, row);
                                        STT.J(densityKeys, RPT.J());
                                        KTS.J(positions, DHF.WH(range) - lastPos);
                                        row = CUJ.J(81292);
                                    }
                                    else if (!started)
                                    {
                                        OVS.J(rasterScope.rasterDateViewModel, DHF.WH(range));
                                    }
                                    // The other area's range is then written with its own row
                                    // count, its J value as position and a key from
                                    // NRE.J(PRS.J(range)), and lastPos moves to its end.
                                    KFY.J(rowCounts, CHS.J(range));
                                    KTS.J(positions, range.J);
                                    STT.J(densityKeys, NRE.J(PRS.J(range)));
                                    started = ((byte)CUJ.J(81296) != 0);
                                    lastPos = JHF.WH(range);
                                }
                            }
                        }
                        // The lists are written only after the walk, so a break above still writes
                        // what was gathered.
                        HTS.J(rasterScope.rasterDateViewModel, MTS.J(positions));
                        QTS.J(rasterScope.rasterDateViewModel, SPE.J(densityKeys));
                        WTS.J(rasterScope.rasterDateViewModel, ITS.J(rowCounts));
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }

        /// <summary>
        /// Visits the placements of each shape element's lines accepted by bu.etq.HC, in
        /// bu.etq.adbx order. A placement that no range matches through placementScope.J, and whose
        /// BIF.J array is empty, gets its raster reset: a flag from a constant, a start from
        /// TWX.J(ITF.J(...)) and a constant start row. BTS.J then gets a flag that depends on the
        /// branch taken.
        /// </summary>
        private void WH(List<TRV> ranges)
        {
            using (IEnumerator<IShapeElementViewModel> enumerator = FBT.J(SBT.J(aud)))
            {
                while (MUJ.J(enumerator))
                {
                    ReadOnlyObservableCollection<ITableItemShapeLineViewModel> tableItemShapeLines = AHX.J(EBT.J(enumerator));
                    Func<ITableItemShapeLineViewModel, bool> func = SingleShapeBusiness.bu.ewd;
                    if (func == null)
                    {
                        func = (SingleShapeBusiness.bu.ewd = new Func<ITableItemShapeLineViewModel, bool>(SingleShapeBusiness.bu.etq.HC));
                    }
                    using (IEnumerator<ITableItemShapeLineViewModel> enumerator2 = CHX.J(System.Linq.Enumerable.OrderBy<ITableItemShapeLineViewModel, int>(Enumerable.Where(tableItemShapeLines, func), SingleShapeBusiness.bu.ewe ?? (SingleShapeBusiness.bu.ewe = new Func<ITableItemShapeLineViewModel, int>(SingleShapeBusiness.bu.etq.adbx)))))
                    {
                        while (MUJ.J(enumerator2))
                        {
                            using (IEnumerator<IKnittingRangePlacementDataViewModel> enumerator3 = ZIE.J(VFE.J(HHX.J(enumerator2))))
                            {
                                while (MUJ.J(enumerator3))
                                {
                                    SingleShapeBusiness.TEV placementScope = new SingleShapeBusiness.TEV();
                                    placementScope.knittingRangePlacementData = NIE.J(enumerator3);
                                    if (!System.Linq.Enumerable.Any<TRV>(ranges, new Func<TRV, bool>(placementScope.J)) && BIF.J(WQF.J(placementScope.knittingRangePlacementData)).Length == 0)
                                    {
                                        GQF.J(WQF.J(placementScope.knittingRangePlacementData), CUJ.J(81304) != 0);
                                        OVS.J(WQF.J(placementScope.knittingRangePlacementData), TWX.J(ITF.J(placementScope.knittingRangePlacementData)));
                                        CTS.J(WQF.J(placementScope.knittingRangePlacementData), CUJ.J(81308));
                                        BTS.J(placementScope.knittingRangePlacementData, CUJ.J(81312) != 0);
                                    }
                                    else
                                    {
                                        BTS.J(placementScope.knittingRangePlacementData, CUJ.J(81300) != 0);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cuts the shape's lines into ranges, one for each run of the same stitch density key, up
        /// to highestShapeLine. A passed shapeViewModel is adopted only while aud is null, so a set
        /// aud is kept. Each range gets its start when opened and its end and row count when
        /// closed.
        /// </summary>
        internal List<TRV> acvl(ISingleShapeViewModel shapeViewModel = null)
        {
            SingleShapeBusiness.XEV scope = new SingleShapeBusiness.XEV();
            List<TRV> list = QPS.J();
            if (shapeViewModel != null)
            {
                if (this.aud == null)
                {
                    this.aud = shapeViewModel;
                }
            }
            IShapeElementViewModel shapeElementModel = IBT.J(this.aud);
            // maxY is stored on scope for the predicates it supplies, including the one that picks
            // highestShapeLine. Enumerable.First throws if no line matches.
            scope.maxY = TBT.J(Enumerable.Select(
                Enumerable.Where(AHX.J(shapeElementModel), SingleShapeBusiness.bu.ewf ?? (SingleShapeBusiness.bu.ewf = new Func<ITableItemShapeLineViewModel, bool>(SingleShapeBusiness.bu.etq.CC))), SingleShapeBusiness.bu.ewg ?? (SingleShapeBusiness.bu.ewg = new Func<ITableItemShapeLineViewModel, double>(SingleShapeBusiness.bu.etq.adbd))));
            scope.highestShapeLine = Enumerable.First(AHX.J(shapeElementModel), new Func<ITableItemShapeLineViewModel, bool>(scope.J));
            TRV range = new TRV();
            scope.currentStitchDensityKey = RPT.J();
            double position = CUJ.acqt(81316);
            int rowCount = CUJ.J(81324);
            // Lines accepted by scope.WH are visited in bu.etq.adby order. A line with BWX.J
            // children is walked child by child in bu.etq.adbz order; a line without children
            // counts only if its TBF.J rows are non-zero.
            using (IEnumerator<ITableItemShapeLineViewModel> enumerator = CHX.J(System.Linq.Enumerable.OrderBy(Enumerable.Where(AHX.J(shapeElementModel), new Func<ITableItemShapeLineViewModel, bool>(scope.WH)), SingleShapeBusiness.bu.ewh ?? (SingleShapeBusiness.bu.ewh = new Func<ITableItemShapeLineViewModel, int>(SingleShapeBusiness.bu.etq.adby)))))
            {
                while (MUJ.J(enumerator))
                {
                    ITableItemShapeLineViewModel tableItemShapeLineViewModel = HHX.J(enumerator);
                    if (Enumerable.Any(BWX.J(tableItemShapeLineViewModel)))
                    {
                        using (IEnumerator<ITableItemShapeLineViewModel> enumerator2 = CHX.J(System.Linq.Enumerable.OrderBy<ITableItemShapeLineViewModel, int>(BWX.J(tableItemShapeLineViewModel), SingleShapeBusiness.bu.ewi ?? (SingleShapeBusiness.bu.ewi = new Func<ITableItemShapeLineViewModel, int>(SingleShapeBusiness.bu.etq.adbz)))))
                        {
                            while (MUJ.J(enumerator2))
                            {
                                ITableItemShapeLineViewModel tableItemShapeLineViewModel2 = HHX.J(enumerator2);
                                var key = OHS.J(tableItemShapeLineViewModel2).Key;
                                Lanvemex.Components.Data.Key16 key2 = RPT.J();
                                // Children whose key equals the RPT.J key neither open nor close a
                                // range, but their length and rows still add to position and
                                // rowCount.
                                if (key != key2.Key)
                                {
                                    var key3 = scope.currentStitchDensityKey.Key;
                                    Lanvemex.Components.Data.Key16 key4 = RPT.J();
                                    // While the current key still equals the RPT.J key, the first
                                    // real key is adopted and the open range gets its density
                                    // entry without closing anything. Enumerable.First throws if
                                    // no entry matches.
                                    if (key3 == key4.Key)
                                    {
                                        scope.currentStitchDensityKey = OHS.J(tableItemShapeLineViewModel2);
                                        TRV tRV2 = range;
                                        PHF.WH(tRV2, Enumerable.First(RBJ.J(TBJ.J(XBJ.J(NYE.J(OBT.J(aud))))), scope.eyx ?? (scope.eyx = new Func<ITableItemStitchDensityViewModel, bool>(scope.J))));
                                    }
                                    var key5 = scope.currentStitchDensityKey.Key;
                                    Lanvemex.Components.Data.Key16 key6 = OHS.J(tableItemShapeLineViewModel2);
                                    // A different real key closes the open range at the current
                                    // position and opens a new one there with rowCount reset. For
                                    // example, if position starts at 0, lengths 2 and 3 under key
                                    // A and then 4 under key B give ranges 0-5 and 5-9.
                                    if (key5 != key6.Key)
                                    {
                                        Lanvemex.Components.Data.Key16 key7 = OHS.J(tableItemShapeLineViewModel2);
                                        var key8 = key7.Key;
                                        Lanvemex.Components.Data.Key16 key9 = RPT.J();
                                        if (key8 != key9.Key)
                                        {
                                            AHF.WH(range, position);
                                            KRS.J(range, rowCount);
                                            TJS.J(list, range);
                                            rowCount = CUJ.J(81328);
                                            TRV tRV3 = new TRV();
                                            VHF.WH(tRV3, position);
                                            range = tRV3;
                                            scope.currentStitchDensityKey = OHS.J(tableItemShapeLineViewModel2);
                                            TRV tRV4 = range;
                                            PHF.WH(tRV4, Enumerable.First(RBJ.J(TBJ.J(XBJ.J(NYE.J(OBT.J(aud))))), scope.eyy ?? (scope.eyy = new Func<ITableItemStitchDensityViewModel, bool>(scope.WH))));
                                        }
                                    }
                                }
                                // Child lines add their MWX.J length, so position is a running
                                // sum.
                                position += MWX.J(tableItemShapeLineViewModel2);
                                rowCount += TBF.J(tableItemShapeLineViewModel2);
                            }
                        }
                    }
                    else if (TBF.J(tableItemShapeLineViewModel) != 0)
                    {
                        var key10 = scope.currentStitchDensityKey.Key;
                        Lanvemex.Components.Data.Key16 key11 = RPT.J();

                        if (key10 == key11.Key)
                        {
                            scope.currentStitchDensityKey = OHS.J(tableItemShapeLineViewModel);
                            TRV tRV5 = range;
                            PHF.WH(tRV5, Enumerable.First(RBJ.J(TBJ.J(XBJ.J(NYE.J(OBT.J(aud))))), scope.eyz ?? (scope.eyz = new Func<ITableItemStitchDensityViewModel, bool>(scope.HH))));
                        }
                        var key12 = scope.currentStitchDensityKey.Key;
                        Lanvemex.Components.Data.Key16 key13 = OHS.J(tableItemShapeLineViewModel);
                        if (key12 != key13.Key)
                        {
                            Lanvemex.Components.Data.Key16 key14 = OHS.J(tableItemShapeLineViewModel);
                            var key15 = key14.Key;
                            Lanvemex.Components.Data.Key16 key16 = RPT.J();
                            if (key15 != key16.Key)
                            {
                                AHF.WH(range, position);
                                KRS.J(range, rowCount);
                                TJS.J(list, range);
                                rowCount = CUJ.J(81332);
                                TRV tRV6 = new TRV();
                                VHF.WH(tRV6, position);
                                range = tRV6;
                                scope.currentStitchDensityKey = OHS.J(tableItemShapeLineViewModel);
                                TRV tRV7 = range;
                                PHF.WH(tRV7, Enumerable.First(RBJ.J(TBJ.J(XBJ.J(NYE.J(OBT.J(aud))))), scope.eza ?? (scope.eza = new Func<ITableItemStitchDensityViewModel, bool>(scope.CH))));
                            }
                        }
                        // Unlike child lines, a line without children sets position from WIR.J of
                        // its QWX.J point instead of adding to it.
                        System.Windows.Point point = QWX.J(tableItemShapeLineViewModel);
                        position = WIR.J(ref point);
                        rowCount += TBF.J(tableItemShapeLineViewModel);
                    }
                    // The walk stops only after highestShapeLine has been handled, so its rows are
                    // included.
                    if (tableItemShapeLineViewModel == scope.highestShapeLine)
                    {
                        break;
                    }
                }
            }
            // The still-open range is closed with the final position and row count, so the list
            // ends with the range of the last key seen.
            AHF.WH(range, position);
            KRS.J(range, rowCount);
            TJS.J(list, range);
            return list;
        }

        /// <summary>
        /// Returns the start row for an area, checking in order: a row the sweep stored in
        /// startRows; the first range matched by areaScope.J, plus the rows from its start to the
        /// raster's HQF.J position; the first range matched by areaScope.WH, measured to the area's
        /// WH value instead; otherwise a constant.
        /// </summary>
        private int J(Dictionary<Guid, int> startRows, SingleShapeBusiness.BNV area, List<TRV> ranges)
        {
            SingleShapeBusiness.NEV areaScope = new SingleShapeBusiness.NEV();
            areaScope.knittingRangeArea = area;
            if (DTS.J(startRows, GIF.J(VTS.J(areaScope.knittingRangeArea))))
            {
                return WXS.J(startRows, GIF.J(VTS.J(areaScope.knittingRangeArea)));
            }
            IKnittingRangePlacementRasterDataViewModel knittingRangePlacementRasterDataViewModel = WQF.J(VTS.J(areaScope.knittingRangeArea));
            double unitLength = VDT.J(DDT.J(XBJ.J(AWX.J(this.aud))));
            TRV tRV = Enumerable.FirstOrDefault<TRV>(ranges, new Func<TRV, bool>(areaScope.J));
            if (tRV != null)
            {
                double offset = HQF.J(knittingRangePlacementRasterDataViewModel) - DHF.WH(tRV);
                // Worked example: range row 40, density 8, raster at 12.5, range start 10 and
                // unitLength 1 give 40 plus 20.0 rounded by FHZ.J with the given MidpointRounding
                // mode.
                return DRS.J(tRV) + (int)FHZ.J(YKE.J(HHS.J(tRV)) * offset / unitLength, (System.MidpointRounding)CUJ.J(81336));
            }
            TRV tRV2 = Enumerable.FirstOrDefault<TRV>(ranges, new Func<TRV, bool>(areaScope.WH));
            if (tRV2 != null)
            {
                double offset2 = areaScope.knittingRangeArea.WH - DHF.WH(tRV2);
                return DRS.J(tRV2) + (int)FHZ.J(YKE.J(HHS.J(tRV2)) * offset2 / unitLength, (System.MidpointRounding)CUJ.J(81340));
            }
            return CUJ.J(81344);
        }

        /// <summary>
        /// Does the same lookup for a placement on its own. A stored row wins; otherwise the rows
        /// from the matching range's start to the raster position plus the knitting height are
        /// added to the range's DRS.J row; otherwise a constant is returned.
        /// </summary>
        private int J(Dictionary<Guid, int> startRows, 
            IKnittingRangePlacementDataViewModel placementData, List<TRV> ranges)
        {
            SingleShapeBusiness.ZEV zEV = new SingleShapeBusiness.ZEV();
            zEV.placementData = placementData;
            if (DTS.J(startRows, GIF.J(zEV.placementData)))
            {
                return WXS.J(startRows, GIF.J(zEV.placementData));
            }
            zEV.knittingRangePlacementRasterDataViewModel = WQF.J(zEV.placementData);
            TRV tRV = Enumerable.FirstOrDefault<TRV>(ranges, new Func<TRV, bool>(zEV.J));
            if (tRV != null)
            {
                double t = HQF.J(zEV.knittingRangePlacementRasterDataViewModel);

                Lanvemex.Components.Data.PatternData.Tables.KnittingHeight v = DMF.J(zEV.placementData);
                // Adding Height measures to the far end of the placement. For example, raster 12,
                // height 3 and range start 10 give 5 units before scaling by density and
                // unitLength.
                double num = t + v.Height - DHF.WH(tRV);

                double unitLength = VDT.J(DDT.J(XBJ.J(AWX.J(aud))));
                return DRS.J(tRV) + (int)FHZ.J(YKE.J(HHS.J(tRV)) * num / unitLength, (System.MidpointRounding)CUJ.J(81348));
            }
            return CUJ.J(81352);
        }

        /// <summary>
        /// Returns TBT.J over the bu.etq.adbf values of the shape lines accepted by bu.etq.PC, with
        /// a new double array appended. That array's elements default to 0.0, so those zeros are
        /// part of the sequence TBT.J sees. WH uses the result as shapeTop.
        /// </summary>
        private double acvt()
        {
            ReadOnlyObservableCollection<ITableItemShapeLineViewModel> shapeLines = JFE.J(YFE.J(this.aud));
            Func<ITableItemShapeLineViewModel, bool> func = SingleShapeBusiness.bu.ewj;
            if (func == null)
            {
                func = (SingleShapeBusiness.bu.ewj = new Func<ITableItemShapeLineViewModel, bool>(SingleShapeBusiness.bu.etq.PC));
            }
            return TBT.J(Enumerable.Concat<double>(
                Enumerable.Select(
                    Enumerable.Where(shapeLines, func), 
                    SingleShapeBusiness.bu.ewk ?? (SingleShapeBusiness.bu.ewk = new Func<ITableItemShapeLineViewModel, double>(SingleShapeBusiness.bu.etq.adbf))), 
                new double[CUJ.J(81356)]));
        }
    }
}
