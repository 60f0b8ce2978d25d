/*
 * Builds multi-step narrowing and widening data for one shape element, line by line. CH(bool)
 * compares each line's left and right edge columns with those of the line before it and collects a
 * MultiSteppingInfo for every neighbouring shape that ColumnContainsType accepts. acte then
 * handles these entries in two passes. When a line has no default edge stepping, or no matching
 * narrowing items, an entry is sent to PH or to CH(info, …), which compute step positions, add
 * item refs to the line table and mark the step columns in the shape key and flag arrays;
 * otherwise the existing narrowing items are replayed into those arrays. Rows that cannot be
 * stepped collect in amo, and CH(bool) turns each remaining row into an evidence message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
    /// <summary>
    /// Represents a <see cref="IShapeElement"/> prepared for rasterizing in the current ShapeMatrisStepping.
    /// </summary>
    internal sealed partial class RasterizeShapeElement : IRasterizeShapeElement
    {
        /// <summary>
        /// Creates the widening steps of a shape line.
        /// </summary>
        /// <param name="info">Stepping step and line information</param>
        /// <param name="lineEdgeCounter">Trapez statistic information</param>
        /// <param name="shapeWidth">Width of the shape</param>
        /// <param name="shapeBorderLast">Last column of shape</param>
        /// <param name="last">Set to true if the shape arrays must not be written</param>
        private void HH(MultiSteppingInfo info, Dictionary<Key16, int> lineEdgeCounter, int shapeWidth, int shapeBorderLast, bool last)
        {
            // The key and flag arrays for row RFZ(info) come through IBY.J and are edited locally;
            // they reach the arrays returned by acty/actt only through the OFZ.J calls at the end,
            // which are skipped when last is true.
            KVV shapeArray = PEZ.J(ams);
            var steps = CSY.J();
            FKey16[] shapeKeyArray = (FKey16[])IBY.J(shapeArray.acty(RFZ.J(info)));
            ShapeFlags[] shapeFlagArray = (ShapeFlags[])IBY.J(shapeArray.actt(RFZ.J(info)));
            // stepCount is RPR of the line's JWZ value divided by LCR of a constant and the SPX
            // value of the flags. A zero divisor here, or a zero stepCount in the next line,
            // throws DivideByZeroException.
            int stepCount = RPR.J(JWZ.J(YFZ.J(info))) / LCR.J(CUJ.J(59332), (byte)SPX.J(CFZ.J(info)));
            int stepWidth = shapeWidth / stepCount;
            // Integer division makes stepWidth zero whenever shapeWidth < stepCount, for example 2
            // / 3. The row is then added to amo so the fallback in CH(bool) can report it, but the
            // method still goes on and builds steps from the same position.
            if (stepWidth == 0)
            {
                NKT.J(amo, ICT.J(LHT.J(TFZ.J(ams)), RFZ.J(info)));
            }
            // A last-marked entry (PFZ) gets an extra bit OR-ed into its top key through GGX, so
            // every column written below carries that marker.
            FKey16 topKey = QFZ.J(info);
            // Mark shape as last
            if (PFZ.J(info))
            {
                GGX.J(ref topKey, (ushort)(topKey.Key | CUJ.J(59336)));
            }
            // Positions start a fraction of a step to the right of XFZ(info) and increase by
            // stepWidth. For last-marked entries, a position matching the parity test is first
            // pulled back by a constant.
            int position = XFZ.J(info) + stepWidth / CUJ.J(59340);
            // Each pass appends one position, so the list is ascending. For example, start 10 and
            // stepWidth 4 give 10, 14, 18, … until stepCount falls to the loop bound.
            while (stepCount > CUJ.J(59360))
            {
                // Correct the stepping value after the shape
                if (PFZ.J(info) && position % CUJ.J(59344) == CUJ.J(59348))
                {
                    position -= CUJ.J(59352);
                }
                KFY.J(steps, position);
                position += stepWidth;
                stepCount -= CUJ.J(59356);
            }
            // column starts at the right border and only moves left as widening items are created.
            int column = shapeBorderLast;
            ushort stepNumber = (ushort)CUJ.J(59364);
            // The widening items belong to the LineTable entry found for the line key
            // IAX(YFZ(info)); every item is created through TMX of that entry.
            var itemRef = CYZ.J(CEZ.J(ams).LineTable,
                                IAX.J(YFZ.J(info)));
            var wideningItemRef = ASZ.J(TMX.J(itemRef));
            // The first item's offset is the gap between the border and the last step position.
            // For example, border 22 and last step 18 give 4.
            PSZ.J(wideningItemRef, (short)(shapeBorderLast - steps.Last()));
            CSZ.J(wideningItemRef, EPX.J(CFZ.J(info)));
            BFZ.J(wideningItemRef, stepNumber);
            stepNumber = (ushort)(stepNumber + CUJ.J(59368));
            // Subtracting that same gap leaves column exactly on steps.Last() (18 in the example).
            // The top key is written there, and the flags are set from CFZ(info) and then combined
            // with a direction through HFZ.
            if (!last)
            {
                column -= (short)(shapeBorderLast - steps.Last());
                shapeKeyArray[column] = topKey;
                shapeFlagArray[column] = CFZ.J(info);
                shapeFlagArray[column] = HFZ.J(shapeFlagArray[column], (ShapeSteppingDirection)(byte)CUJ.J(59372));
            }
            // Walks the step list from its end toward its start. Each item's offset is the
            // difference between step i and an earlier step, and column moves left by the same
            // amount, so every write lands on an earlier step position. stepNumber rises by a
            // constant per item, which keeps the items in creation order.
            for (int i = SQT.J(steps) - CUJ.J(59376); i > CUJ.J(59400); i -= CUJ.J(59396))
            {
                wideningItemRef = ASZ.J(TMX.J(itemRef));
                PSZ.J(wideningItemRef, (short)(KQT.J(steps, i) - KQT.J(steps, i - CUJ.J(59380))));
                CSZ.J(wideningItemRef, EPX.J(CFZ.J(info)));
                BFZ.J(wideningItemRef, stepNumber);
                stepNumber = (ushort)(stepNumber + CUJ.J(59384));
                if (!last)
                {
                    column -= (short)(KQT.J(steps, i) - KQT.J(steps, i - CUJ.J(59388)));
                    shapeKeyArray[column] = topKey;
                    shapeFlagArray[column] = CFZ.J(info);
                    shapeFlagArray[column] = HFZ.J(shapeFlagArray[column], (ShapeSteppingDirection)(byte)CUJ.J(59392));
                }
                // Only the items made inside the loop are handed to VSZ.J together with
                // TMX(itemRef).
                VSZ.J(TMX.J(itemRef), wideningItemRef);
            }

            // With last set, the line-table items already exist but the edited arrays are dropped.
            if (last)
            {
                return;
            }
            // Writes the edited arrays back over the row's arrays, each for its full length.
            OFZ.J(shapeKeyArray, shapeArray.acty(RFZ.J(info)), shapeKeyArray.Length);
            OFZ.J(shapeFlagArray, shapeArray.actt(RFZ.J(info)), shapeFlagArray.Length);
        }

        /// <summary>
        /// Rasterizes the shape element.
        /// </summary>
        public void CH(bool last)
        {
            // Shape elements whose SNZ(amt) kind equals this constant get no stepping at all;
            // their arrays and amo stay untouched.
            if ((byte)SNZ.J(amt) == CUJ.J(59404))
            {
                // Stepping is disabled for this kind of shape element.
                return;
            }

            // Candidates from every line are gathered first, so acte can process them all together
            // and count entries per line.
            List<MultiSteppingInfo> steppingInfos = WFZ.J();

            // Each line from LCR(constant, amw) to amx, inclusive, is paired with previousLine;
            // the candidates always describe the previous line.
            for (int line = LCR.J(CUJ.J(59408), amw); line <= amx; line += CUJ.J(59488))
            {
                // WH(int) and HH(int) supply left and right edge columns. They are turned into
                // lists so the padding below can extend them.
                var originalLeftEdgePositions = WH(line).ToList();
                var originalRightEdgePositions = HH(line).ToList();
                int previousLine = line - CUJ.J(59412);
                var previousLineLeftEdgePositions = WH(previousLine).ToList();
                var previousLineRightEdgePositions = HH(previousLine).ToList();

                // Pads the current lists to the length of the previous line's lists: the left list
                // by repeating its last element, the right list by repeating its first. For
                // example, current left [5] against previous left [5, 12] becomes [5, 5], so
                // edgeIndex can address both lists.
                while (SQT.J(originalLeftEdgePositions) < SQT.J(previousLineLeftEdgePositions))
                {
                    MFY.J(originalLeftEdgePositions, originalLeftEdgePositions.Last());
                }
                while (SQT.J(originalRightEdgePositions) < SQT.J(previousLineRightEdgePositions))
                {
                    MFY.J(originalRightEdgePositions, originalRightEdgePositions.First());
                }

                // A line without left or right edges adds no candidates; the next line is handled
                // as usual.
                if (!originalLeftEdgePositions.Any() ||
                    !originalRightEdgePositions.Any())
                {
                    // Either left or right edge doesn't exist: no stepping possible
                    continue;
                }
                // edgeIndex pairs each edge of the current line with the previous line's edges at
                // the same index; these become the bounds stored in the entry.
                int edgeIndex = CUJ.J(59416);

                #region Narrowing

                // Narrowing looks one column left of each left edge, in the previous line, through
                // amy. A zero top key means no shape occupies that cell, so nothing is recorded.
                foreach (int originalLeft in originalLeftEdgePositions)
                {
                    if (originalLeft > CUJ.J(59420))
                    {
                        ushort itemKey = amy[previousLine, originalLeft - CUJ.J(59424)].topKey;
                        if (itemKey != 0)
                        {
                            FKey16 key = IQR.J();
                            ushort originalFirst = (ushort)CUJ.J(59428);
                            bool isLast = CUJ.J(59432) != 0;
                            ShapeFlags flags = (ShapeFlags)(ushort)CUJ.J(59436);
                            ITableItemRefShapeLine shapeElementData;

                            // ColumnContainsType fills key, first value, last flag, flags and line
                            // data for that top key. The cell counts only if it is found, FTZ is
                            // false, the first value is nonzero and the last flag is set.
                            if (!ColumnContainsType(itemKey,
                                            ref key,
                                            ref originalFirst,
                                            ref isLast,
                                            ref flags,
                                            out shapeElementData) ||
                                FTZ.J(shapeElementData) ||
                                originalFirst == 0 ||
                                !isLast)
                            {
                                continue;
                            }
                            // The entry records the previous line, the neighbour's key, flags,
                            // first value and line data, LEZ(ams), and the previous line's left
                            // and right edges at edgeIndex. The GEZ and ZEZ booleans are set from
                            // constant comparisons.
                            MultiSteppingInfo item = OEZ.J();
                            UEZ.J(item, previousLine);
                            GEZ.J(item, CUJ.J(59440) != 0);
                            KEZ.J(item, key);
                            MEZ.J(item, flags);
                            QEZ.J(item, originalFirst);
                            IEZ.J(item, shapeElementData);
                            SEZ.J(item, LEZ.J(ams));
                            FEZ.J(item, KQT.J(previousLineLeftEdgePositions, edgeIndex));
                            EEZ.J(item, KQT.J(previousLineRightEdgePositions, edgeIndex));
                            ZEZ.J(item, CUJ.J(59444) != 0);
                            NEZ.J(steppingInfos, item);
                        }
                    }
                    // edgeIndex advances together with the foreach, so the next edge reads the
                    // next pair of previous-line edges.
                    edgeIndex += CUJ.J(59448);
                }

                // The widening pass restarts the pairing of edges from the beginning.
                edgeIndex = CUJ.J(59452);
                #endregion

                #region Widening

                // Widening looks one column right of each right edge, and only while that edge
                // lies a constant inside BEZ(ams), so the neighbour column stays within the line.
                foreach (int originalRight in originalRightEdgePositions)
                {
                    if (originalRight < BEZ.J(ams) - CUJ.J(59456))
                    {
                        // The same zero-key test as in narrowing: an empty cell to the right
                        // yields no candidate.
                        ushort itemKey = amy[previousLine, originalRight + CUJ.J(59460)].topKey;
                        if (itemKey != 0)
                        {
                            FKey16 key = IQR.J();
                            ushort originalFirst = (ushort)CUJ.J(59464);
                            bool isLast = CUJ.J(59468) != 0;
                            ShapeFlags flags = (ShapeFlags)(ushort)CUJ.J(59472);
                            ITableItemRefShapeLine shapeElementData;
                            // The acceptance rules match the narrowing pass: the column must be
                            // found, FTZ false, the first value nonzero and the last flag set.
                            if (!ColumnContainsType(itemKey,
                                            ref key,
                                            ref originalFirst,
                                            ref isLast,
                                            ref flags,
                                            out shapeElementData) ||
                                FTZ.J(shapeElementData) ||
                                originalFirst == 0 ||
                                !isLast)
                            {
                                continue;
                            }

                            // The fields mirror the narrowing entry; apart from the lambdas acte
                            // filters with, only the constant-derived GEZ and ZEZ values can
                            // separate the two kinds.
                            MultiSteppingInfo item = OEZ.J();
                            UEZ.J(item, previousLine);
                            GEZ.J(item, CUJ.J(59476) != 0);
                            KEZ.J(item, key);
                            MEZ.J(item, flags);
                            QEZ.J(item, originalFirst);
                            IEZ.J(item, shapeElementData);
                            SEZ.J(item, LEZ.J(ams));
                            FEZ.J(item, KQT.J(previousLineLeftEdgePositions, edgeIndex));
                            EEZ.J(item, KQT.J(previousLineRightEdgePositions, edgeIndex));
                            ZEZ.J(item, CUJ.J(59480) != 0);
                            NEZ.J(steppingInfos, item);
                        }
                    }

                    edgeIndex += CUJ.J(59484);
                }
                #endregion
            }

            // acte returns true when no row in amo still needs handling; then nothing else is
            // needed.
            if (acte(steppingInfos, last))
            {
                return;
            }
            // Fallback: add this shape to all remaining rows
            foreach (IRowData rowData in amo)
            {
                IHX.J(ams.EvidenceMessages,
                                   new DMJ(XEZ.J(rowData)));
            }
        }

        /// <summary>
        /// Applies the collected multi-stepping information to the shape arrays.
        /// </summary>
        /// <param name="finfolist">Step and line stepping information</param>
        /// <param name="last">Set to true if the shape arrays must not be written</param>
        /// <returns>True if no rows remain that need the shape to be added.</returns>
        private bool acte(List<MultiSteppingInfo> finfolist, bool last)
        {
            // counterScope carries lineEdgeCounter into the per-entry scope objects of both
            // passes, so counts for one line key add up across narrowing and widening.
            RasterizeShapeElement.QAV counterScope = new RasterizeShapeElement.QAV();
            // amo is passed to UFZ.J before this call adds any rows, so the result at the end
            // depends on the rows added here.
            UFZ.J(amo); // All rows might be removed if rasterizing multiple times
            counterScope.lineEdgeCounter = GFZ.J();
            // defaultEdgesStepping holds the line keys of LineTable items accepted by bg.ebg.WH.
            // That delegate, like the other bg delegates, is created on first use and kept in a
            // static field.
            var defaultEdgesStepping = MTT.J();
            foreach (var item in System.Linq.Enumerable.Where<ITableItemRefShapeLine>(CEZ.J(ams).LineTable,
                         RasterizeShapeElement.bg.ebk ?? (RasterizeShapeElement.bg.ebk = new Func<ITableItemRefShapeLine, bool>(RasterizeShapeElement.bg.ebg.WH))))
            {
                STT.J(defaultEdgesStepping, IAX.J(item));
            }
            KVV shapeArray = PEZ.J(ams);
            // The first pass takes the entries accepted by bg.ebg.HH. Each gets its own MAV scope,
            // so the predicate narrowingScope.J sees that entry.
            using (var enumerator = KFZ.J(System.Linq.Enumerable.Where<MultiSteppingInfo>(finfolist, RasterizeShapeElement.bg.ebl ??
                                             (RasterizeShapeElement.bg.ebl = new Func<MultiSteppingInfo, bool>(RasterizeShapeElement.bg.ebg.HH)))))
            {
                while (MUJ.J(enumerator))
                {
                    var narrowingScope = new RasterizeShapeElement.MAV();
                    narrowingScope.eck = counterScope;
                    narrowingScope.info = MFZ.J(enumerator);
                    // Top keys of last-marked entries get the same marker bit as in the helper
                    // methods.
                    FKey16 topKey = QFZ.J(narrowingScope.info);
                    // Mark shape as last
                    if (PFZ.J(narrowingScope.info))
                    {
                        GGX.J(ref topKey, (ushort)(topKey.Key | CUJ.J(59492)));
                    }
                    // By default the width is the span NFZ − XFZ plus a constant, divided by a
                    // constant. When IFZ is false, the whole span is used instead.
                    int shapeWidth = (NFZ.J(narrowingScope.info) - XFZ.J(narrowingScope.info) + CUJ.J(59496)) / CUJ.J(59500);
                    if (!IFZ.J(narrowingScope.info))
                    {
                        shapeWidth = NFZ.J(narrowingScope.info) - XFZ.J(narrowingScope.info) + CUJ.J(59504);
                    }

                    // shapeBorderLast is the column reached by moving shapeWidth to the right of
                    // XFZ; the helper methods and the replay start there.
                    int shapeBorderLast = XFZ.J(narrowingScope.info) + shapeWidth;

                    // Counts entries per line key: the first entry stores a constant start value,
                    // and later ones add a constant to it.
                    if (!LFZ.J(narrowingScope.eck.lineEdgeCounter,
                        IAX.J(YFZ.J(narrowingScope.info))))
                    {
                        SFZ.J(narrowingScope.eck.lineEdgeCounter, IAX.J(YFZ.J(narrowingScope.info)), CUJ.J(59508));
                    }
                    else
                    {
                        var dict = narrowingScope.eck.lineEdgeCounter;
                        var key = IAX.J(YFZ.J(narrowingScope.info));
                        var val = FFZ.J(dict, key);
                        EFZ.J(dict, key, val + CUJ.J(59512));
                    }

                    // Without default edge stepping for the line, new narrowing items are
                    // generated from the first column by PH.
                    if (!ZTT.J(defaultEdgesStepping,
                        IAX.J(YFZ.J(narrowingScope.info))))
                    {
                        PH(narrowingScope.info,
                            narrowingScope.eck.lineEdgeCounter,
                            shapeWidth,
                            shapeBorderLast,
                            last);
                        continue;
                    }
                    // If no existing narrowing item of the line matches narrowingScope.J, new
                    // items are generated as well.
                    if (ZSZ.J(System.Linq.Enumerable.ToList<IMultiStepNarrowingItemRef>(NSZ.J(NMX.J(YFZ.J(narrowingScope.info)))), new Predicate<IMultiStepNarrowingItemRef>(narrowingScope.J))
                        == null)
                    {
                        PH(narrowingScope.info,
                            narrowingScope.eck.lineEdgeCounter,
                            shapeWidth,
                            shapeBorderLast,
                            last);
                        continue;
                    }
                    // Otherwise the matching existing items are replayed directly into the row's
                    // shape arrays.
                    var itemScope = new RasterizeShapeElement.KAV();
                    itemScope.ecl = narrowingScope;
                    int column = shapeBorderLast;
                    bool firstStep = (byte)CUJ.J(59516) != 0;

                    FKey16[] shapeKeyArray = shapeArray.acty(RFZ.J(itemScope.ecl.info));
                    ShapeFlags[] shapeFlagArray = shapeArray.actt(RFZ.J(itemScope.ecl.info));

                    itemScope.info1 = itemScope.ecl.info;
                    // Among items accepted by itemScope.J, the first one whose RSZ step is zero
                    // adds the row to amo, and the scan stops there; items with nonzero steps are
                    // passed over.
                    foreach (IMultiStepNarrowingItemRef narrowingItem in System.Linq.Enumerable.Where<IMultiStepNarrowingItemRef>(NSZ.J(NMX.J(YFZ.J(itemScope.ecl.info))),
                                 itemScope.ecm ?? (itemScope.ecm = new Func<IMultiStepNarrowingItemRef, bool>(itemScope.J))))
                    {
                        if (RSZ.J(narrowingItem) != 0)
                        {
                            continue;
                        }
                        NKT.J(amo, ICT.J(LHT.J(TFZ.J(ams)), RFZ.J(itemScope.ecl.info)));
                        break;
                    }

                    // Each item accepted by itemScope.WH moves column left by its step. For
                    // last-marked entries the step is scaled by a constant, and only the first one
                    // is also reduced by a constant. These writes go straight into the arrays from
                    // acty/actt and are not limited by last.
                    foreach (IMultiStepNarrowingItemRef itemRef in System.Linq.Enumerable.Where<IMultiStepNarrowingItemRef>(NSZ.J(NMX.J(YFZ.J(itemScope.ecl.info))),
                                 itemScope.ecn ?? (itemScope.ecn = new Func<IMultiStepNarrowingItemRef, bool>(itemScope.WH))))
                    {
                        int step = RSZ.J(itemRef);
                        if (PFZ.J(itemScope.ecl.info))
                        {
                            step *= CUJ.J(59520);
                            if (firstStep)
                            {
                                step -= CUJ.J(59524);
                                firstStep = (byte)CUJ.J(59528) != 0;
                            }
                        }
                        column -= step; // subtract, because step values of left edge get stored inverse
                        // A column below the bound is not written, but column has already moved,
                        // so later steps continue from it.
                        if (column < CUJ.J(59532))
                        {
                            continue;
                        }
                        shapeKeyArray[column] = topKey;
                        // The flags are the entry's CFZ flags plus a direction from YSZ; FPX and
                        // PJX then merge in the item's JSZ and DSZ values.
                        shapeFlagArray[column] =
                            YSZ.J(CFZ.J(itemScope.ecl.info),
                                (ShapeSteppingDirection)(byte)CUJ.J(59536)); // it's no circle-start or inner shape, 
                                                                             // so add the direction for the rasterizer to fill the gaps
                        shapeFlagArray[column] = FPX.J(shapeFlagArray[column], JSZ.J(itemRef));
                        shapeFlagArray[column] = PJX.J(shapeFlagArray[column], DSZ.J(itemRef));
                    }
                }
            }
            // The second pass takes the entries accepted by bg.ebg.CH. It uses the same counting
            // and tests, but generates items with CH(info, …), starting from the last column.
            using (var enumerator = KFZ.J(System.Linq.Enumerable.Where<MultiSteppingInfo>(finfolist, RasterizeShapeElement.bg.ebm ?? (RasterizeShapeElement.bg.ebm = new Func<MultiSteppingInfo, bool>(RasterizeShapeElement.bg.ebg.CH)))))
            {
                while (MUJ.J(enumerator))
                {
                    var wideningScope = new RasterizeShapeElement.GAV();
                    wideningScope.eco = counterScope;
                    wideningScope.info = MFZ.J(enumerator);
                    FKey16 topKey = QFZ.J(wideningScope.info);
                    // Mark shape as last
                    if (PFZ.J(wideningScope.info))
                    {
                        GGX.J(ref topKey, (ushort)(topKey.Key | CUJ.J(59540)));
                    }
                    int shapeWidth = (NFZ.J(wideningScope.info) - XFZ.J(wideningScope.info) + CUJ.J(59544)) / CUJ.J(59548);
                    if (!IFZ.J(wideningScope.info))
                    {
                        shapeWidth = NFZ.J(wideningScope.info) - XFZ.J(wideningScope.info) + CUJ.J(59552);
                    }

                    int shapeBorderLast = XFZ.J(wideningScope.info) + shapeWidth;

                    if (!LFZ.J(wideningScope.eco.lineEdgeCounter,
                        IAX.J(YFZ.J(wideningScope.info))))
                    {
                        SFZ.J(wideningScope.eco.lineEdgeCounter, IAX.J(YFZ.J(wideningScope.info)), CUJ.J(59556));
                    }
                    else
                    {
                        var dict = wideningScope.eco.lineEdgeCounter;
                        var key = IAX.J(YFZ.J(wideningScope.info));
                        var val = FFZ.J(dict, key);
                        EFZ.J(dict, key, val + CUJ.J(59560));
                    }

                    if (!ZTT.J(defaultEdgesStepping,
                        IAX.J(YFZ.J(wideningScope.info))))
                    {
                        CH(wideningScope.info,
                            wideningScope.eco.lineEdgeCounter,
                            shapeWidth,
                            shapeBorderLast,
                            last);
                        continue;
                    }
                    if (ZSZ.J(System.Linq.Enumerable.ToList<IMultiStepNarrowingItemRef>(NSZ.J(NMX.J(YFZ.J(wideningScope.info)))), new Predicate<IMultiStepNarrowingItemRef>(wideningScope.J))
                        == null)
                    {
                        CH(wideningScope.info,
                            wideningScope.eco.lineEdgeCounter,
                            shapeWidth,
                            shapeBorderLast,
                            last);
                        continue;
                    }
                    var itemScope = new RasterizeShapeElement.UAV();
                    itemScope.ecp = wideningScope;
                    // The replay starts a constant left of the border, or on the border itself
                    // when the span NFZ − XFZ plus a constant passes the parity test.
                    int column = shapeBorderLast - CUJ.J(59564);
                    // Correct the stepping value after the shape
                    if ((NFZ.J(itemScope.ecp.info) - XFZ.J(itemScope.ecp.info) + CUJ.J(59568)) % CUJ.J(59572) ==
                        CUJ.J(59576))
                    {
                        column = shapeBorderLast;
                    }
                    bool firstStep = (byte)CUJ.J(59580) != 0;

                    FKey16[] shapeKeyArray = shapeArray.acty(RFZ.J(itemScope.ecp.info));
                    ShapeFlags[] shapeFlagArray = shapeArray.actt(RFZ.J(itemScope.ecp.info));

                    itemScope.info1 = itemScope.ecp.info;
                    foreach (IMultiStepNarrowingItemRef narrowingItem in System.Linq.Enumerable.Where<IMultiStepNarrowingItemRef>(NSZ.J(NMX.J(YFZ.J(itemScope.ecp.info))),
                                 itemScope.ecq ?? (itemScope.ecq = new Func<IMultiStepNarrowingItemRef, bool>(itemScope.J))))
                    {
                        if (RSZ.J(narrowingItem) != 0)
                        {
                            continue;
                        }
                        NKT.J(amo, ICT.J(LHT.J(TFZ.J(ams)), RFZ.J(itemScope.ecp.info)));
                        break;
                    }

                    // Each accepted item moves column right by its step, scaled and adjusted on
                    // the first step when last-marked. Columns past the array length are not
                    // written.
                    foreach (IMultiStepNarrowingItemRef itemRef in System.Linq.Enumerable.Where<IMultiStepNarrowingItemRef>(NSZ.J(NMX.J(YFZ.J(itemScope.ecp.info))),
                                 itemScope.ecr ?? (itemScope.ecr = new Func<IMultiStepNarrowingItemRef, bool>(itemScope.WH))))
                    {
                        int step = RSZ.J(itemRef);
                        if (PFZ.J(itemScope.ecp.info))
                        {
                            step *= CUJ.J(59584);
                            if (firstStep)
                            {
                                step += CUJ.J(59588);
                                firstStep = (byte)CUJ.J(59592) != 0;
                            }
                        }
                        column += step;
                        if (column >= shapeKeyArray.Length)
                        {
                            continue;
                        }
                        shapeKeyArray[column] = topKey;
                        shapeFlagArray[column] =
                            YSZ.J(CFZ.J(itemScope.ecp.info),
                                (ShapeSteppingDirection)(byte)CUJ.J(59596)); // it's no circle-start or inner shape, 
                                                                             // so add the direction for the rasterizer to fill the gaps
                        shapeFlagArray[column] = FPX.J(shapeFlagArray[column], JSZ.J(itemRef));
                        shapeFlagArray[column] = PJX.J(shapeFlagArray[column], DSZ.J(itemRef));
                    }
                }
            }
            // Compares whether any row remains in amo (1 or 0) with a constant; by the summary
            // above, true means none remain.
            return (System.Linq.Enumerable.Any<IRowData>(amo) ? 1 : 0) == CUJ.J(59600);
        }

        /// <summary>
        /// Creates the narrowing steps of a shape line, starting from the last column.
        /// </summary>
        /// <param name="info">Step and line stepping information</param>
        /// <param name="lineEdgeCounter">Trapez statistic information</param>
        /// <param name="shapeWidth">Width of the shape</param>
        /// <param name="shapeBorderLast">Last boundaries of current shape</param>
        /// <param name="last">Set to true if the shape arrays must not be written</param>
        private void CH(MultiSteppingInfo info, Dictionary<Key16, int> lineEdgeCounter, int shapeWidth, int shapeBorderLast, bool last)
        {
            // As in the other helpers, edits go to arrays obtained through IBY.J and are written
            // back only when last is false.
            KVV shapeArray = PEZ.J(ams);
            var steps = CSY.J();
            FKey16[] shapeKeyArray = (FKey16[])IBY.J(shapeArray.acty(RFZ.J(info)));
            ShapeFlags[] shapeFlagArray = (ShapeFlags[])IBY.J(shapeArray.actt(RFZ.J(info)));
            // The step count is computed as in HH and PH, with the same zero-divisor exceptions.
            int stepCount = RPR.J(JWZ.J(YFZ.J(info))) / LCR.J(CUJ.J(59604), (byte)SPX.J(CFZ.J(info)));

            // When the span NFZ − XFZ plus a constant is divisible by the constant, the border
            // moves left by a constant before any offsets are taken from it.
            if ((NFZ.J(info) - XFZ.J(info) + CUJ.J(59608)) % CUJ.J(59612) == 0)
            {
                // Correct the stepping value after the shape
                shapeBorderLast -= CUJ.J(59616);
            }
            // A step width that rounds down to zero adds the row to amo, and processing continues.
            int stepWidth = shapeWidth / stepCount;
            if (stepWidth == 0)
            {
                NKT.J(amo, ICT.J(LHT.J(TFZ.J(ams)), RFZ.J(info)));
            }
            FKey16 topKey = QFZ.J(info);
            // Mark shape as last
            if (PFZ.J(info))
            {
                GGX.J(ref topKey, (ushort)(topKey.Key | CUJ.J(59620)));
            }
            // Positions start just left of NFZ(info) and decrease by stepWidth, so the list is
            // descending (for example 30, 26, 22). Last-marked entries shift a position matching
            // the parity test up by a constant.
            int position = NFZ.J(info) - stepWidth / CUJ.J(59624) - CUJ.J(59628);
            while (stepCount > CUJ.J(59648))
            {
                // Correct the stepping value after the shape
                if (PFZ.J(info) && position % CUJ.J(59632) == CUJ.J(59636))
                {
                    position += CUJ.J(59640);
                }
                KFY.J(steps, position);
                position -= stepWidth;
                stepCount -= CUJ.J(59644);
            }
            int column = shapeBorderLast;
            ushort stepNumber = (ushort)CUJ.J(59652);

            // A missing LineTable entry for the line key throws the exception WVY.J builds; HH and
            // PH have no such check.
            var itemRef = CYZ.J(CEZ.J(ams).LineTable, IAX.J(YFZ.J(info)));
            if (null == itemRef)
            {
                throw WVY.J(HUJ.J(70144));
            }
            // The first narrowing item's offset is steps.Last() − shapeBorderLast plus a constant.
            // It also records the MSZ and SPX values of the flags, the side taken from HSZ (Right
            // or Left) and the first step number.
            var narrowingItemRef = GSZ.J(NMX.J(itemRef));
            KSZ.J(narrowingItemRef, (short)(steps.Last() - shapeBorderLast + CUJ.J(59656)));
            QSZ.J(narrowingItemRef, MSZ.J(CFZ.J(info)));
            ISZ.J(narrowingItemRef, SPX.J(CFZ.J(info)));
            LSZ.J(narrowingItemRef, (HSZ.J(info) ? MultiStepSide.Right : MultiStepSide.Left));
            SSZ.J(narrowingItemRef, stepNumber);
            stepNumber = (ushort)(stepNumber + CUJ.J(59668));
            // column moves right from the border by the offset read back through RSZ, and the top
            // key and direction flags are written there.
            if (!last)
            {
                column += RSZ.J(narrowingItemRef);
                shapeKeyArray[column] = topKey;
                shapeFlagArray[column] = CFZ.J(info);
                shapeFlagArray[column] = YSZ.J(CFZ.J(info),
                    (ShapeSteppingDirection)(byte)CUJ.J(59672));
            }
            // Because the positions descend, step i − k minus step i is positive (for example 26 −
            // 22 = 4), so each item moves column further right.
            for (int i = SQT.J(steps) - CUJ.J(59676); i > CUJ.J(59704); i -= CUJ.J(59700))
            {
                narrowingItemRef = GSZ.J(NMX.J(itemRef));
                KSZ.J(narrowingItemRef,
                                    (short)(KQT.J(steps, i - CUJ.J(59680)) -
                                     KQT.J(steps, i)));
                QSZ.J(narrowingItemRef, MSZ.J(CFZ.J(info)));
                ISZ.J(narrowingItemRef, SPX.J(CFZ.J(info)));
                LSZ.J(narrowingItemRef, (HSZ.J(info) ? MultiStepSide.Right : MultiStepSide.Left));
                SSZ.J(narrowingItemRef, stepNumber);
                stepNumber = (ushort)(stepNumber + CUJ.J(59692));
                // With last set, items are still created and numbered, but no array cell is
                // written.
                if (last)
                {
                    continue;
                }
                column += RSZ.J(narrowingItemRef);
                shapeKeyArray[column] = topKey;
                shapeFlagArray[column] = CFZ.J(info);
                shapeFlagArray[column] = YSZ.J(CFZ.J(info), (ShapeSteppingDirection)(byte)CUJ.J(59696));
            }

            // Passes text built from HUJ.J, the line key and the line's current number of
            // narrowing items to ESZ.J.
            ESZ.J(FSZ.J(J), PTN.J(HUJ.J(70183), IAX.J(itemRef), System.Linq.Enumerable.Count<IMultiStepNarrowingItemRef>(NSZ.J(NMX.J(itemRef)))));

            if (last)
            {
                return;
            }
            // The edited arrays replace the row's arrays only here, after every step has been
            // written.
            OFZ.J(shapeKeyArray, shapeArray.acty(RFZ.J(info)), shapeKeyArray.Length);
            OFZ.J(shapeFlagArray, shapeArray.actt(RFZ.J(info)), shapeFlagArray.Length);
        }

        /// <summary>
        /// Creates the narrowing steps of a shape line, starting from the first column.
        /// </summary>
        /// <param name="info">Stepping step and line information</param>
        /// <param name="lineEdgeCounter">Trapez statistic information</param>
        /// <param name="shapeWidth">Width of the shape</param>
        /// <param name="shapeBorderLast">Last column of shape</param>
        /// <param name="last">Set to true if the shape arrays must not be written</param>
        private void PH(MultiSteppingInfo info, Dictionary<Key16, int> lineEdgeCounter, int shapeWidth, int shapeBorderLast, bool last)
        {
            // Mirrors HH but creates narrowing items; the arrays come through IBY.J and are
            // written back only when last is false.
            KVV shapeArray = PEZ.J(ams);
            var steps = CSY.J();
            FKey16[] shapeKeyArray = (FKey16[])IBY.J(shapeArray.acty(RFZ.J(info)));
            ShapeFlags[] shapeFlagArray = (ShapeFlags[])IBY.J(shapeArray.actt(RFZ.J(info)));
            // The step count formula and its zero-divisor exceptions are the same as in HH.
            int stepCount = RPR.J(JWZ.J(YFZ.J(info))) / LCR.J(CUJ.J(59708), (byte)SPX.J(CFZ.J(info)));
            int stepWidth = shapeWidth / stepCount;
            if (stepWidth == 0)
            {
                NKT.J(amo, ICT.J(LHT.J(TFZ.J(ams)), RFZ.J(info)));
            }
            FKey16 topKey = QFZ.J(info);
            if (PFZ.J(info))
            {
                GGX.J(ref topKey, (ushort)(topKey.Key | CUJ.J(59712)));
            }
            // Positions ascend from just right of XFZ(info), with the same parity pull-back for
            // last-marked entries.
            int position = XFZ.J(info) + stepWidth / CUJ.J(59716);
            while (stepCount > CUJ.J(59736))
            {
                if (PFZ.J(info) && position % CUJ.J(59720) == CUJ.J(59724))
                {
                    position -= CUJ.J(59728);
                }
                KFY.J(steps, position);
                position += stepWidth;
                stepCount -= CUJ.J(59732);
            }
            int column = shapeBorderLast;
            ushort stepNumber = (ushort)CUJ.J(59740);

            var itemRef = CYZ.J(CEZ.J(ams).LineTable,
                                IAX.J(YFZ.J(info)));
            // The first offset is border minus the last step, so subtracting RSZ of that item puts
            // column on the last step position. Unlike CH(info, …), no side is stored.
            var narrowingItemRef = GSZ.J(NMX.J(itemRef));
            KSZ.J(narrowingItemRef, (short)(shapeBorderLast - steps.Last()));
            QSZ.J(narrowingItemRef, MSZ.J(CFZ.J(info)));
            ISZ.J(narrowingItemRef, SPX.J(CFZ.J(info)));
            SSZ.J(narrowingItemRef, stepNumber);
            stepNumber = (ushort)(stepNumber + CUJ.J(59744));
            if (!last)
            {
                column -= RSZ.J(narrowingItemRef);
                shapeKeyArray[column] = topKey;
                shapeFlagArray[column] = CFZ.J(info);
                shapeFlagArray[column] = YSZ.J(CFZ.J(info),
                    (ShapeSteppingDirection)(byte)CUJ.J(59748));
            }
            // Offsets are step i minus an earlier step; column moves left by each offset and lands
            // on earlier step positions.
            for (int i = SQT.J(steps) - CUJ.J(59752); i > CUJ.J(59772); i -= CUJ.J(59768))
            {
                narrowingItemRef = GSZ.J(NMX.J(itemRef));
                KSZ.J(narrowingItemRef,
                                    (short)(KQT.J(steps, i) -
                                     KQT.J(steps, i - CUJ.J(59756))));
                QSZ.J(narrowingItemRef, MSZ.J(CFZ.J(info)));
                ISZ.J(narrowingItemRef, SPX.J(CFZ.J(info)));

                SSZ.J(narrowingItemRef, stepNumber);
                stepNumber = (ushort)(stepNumber + CUJ.J(59760));
                if (!last)
                {
                    column -= RSZ.J(narrowingItemRef);
                    shapeKeyArray[column] = topKey;
                    shapeFlagArray[column] = CFZ.J(info);
                    shapeFlagArray[column] = YSZ.J(CFZ.J(info),
                        (ShapeSteppingDirection)(byte)CUJ.J(59764));
                }
                // Each item made in the loop is handed to USZ.J together with NMX(itemRef).
                USZ.J(NMX.J(itemRef), narrowingItemRef);
            }

            // Passes text built from HUJ.J, the line key and the line's narrowing item count to
            // ESZ.J, as CH(info, …) does.
            ESZ.J(FSZ.J(J), PTN.J(HUJ.J(70327), IAX.J(itemRef), System.Linq.Enumerable.Count<IMultiStepNarrowingItemRef>(NSZ.J(NMX.J(itemRef)))));
            if (last)
            {
                return;
            }
            // Last step: copy the edited arrays back over the row's key and flag arrays.
            OFZ.J(shapeKeyArray, shapeArray.acty(RFZ.J(info)), shapeKeyArray.Length);
            OFZ.J(shapeFlagArray, shapeArray.actt(RFZ.J(info)), shapeFlagArray.Length);
        }
    }
}
