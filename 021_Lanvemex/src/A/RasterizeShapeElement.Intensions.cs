/*
 * For each row from amw + 1 to amx, RasterizeIntensions compares the column lists from
 * ColumnHasMultipleTopNeighbours and ColumnHasMultipleBottomNeighbours with the lists for the row
 * before. At each qualifying edge on that previous row it works out where a narrowing trace
 * starts. ColumnContainsType resolves the shape line behind a cell key into an element key, flags
 * and width. It falls back from the line to its main line and then to the pattern defaults, and
 * records problems in ams.EvidenceMessages. Traces that pass the trim check and the stepping
 * filter are written into the previous row's key and flag arrays from ams.Raster and into
 * ams.floatFormInfo.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace A
{
    internal sealed partial class RasterizeShapeElement : IRasterizeShapeElement
    {
        public void RasterizeIntensions()
        {
            // The evidence check runs once on entry, so any message already recorded skips the
            // whole pass; messages added while the loop runs do not stop it.
            if (amt.ShapeElementType == ShapeElementType.PointElement || ams.EvidenceMessages.Count != 0)
            {
                return;
            }

            // The builder is only read through acty and actt for the previous row; the arrays they
            // return are then written to at each traced column.
            var patternIntensionBuilder = ams.Raster;
            // Row i is always paired with row i - 1, so row amw is read only as a previous row and
            // is never the current one.
            for (int i = amw + 1; i <= amx; i++)
            {
                // Both lists hold column indices; the right-hand list is trimmed from its end and
                // the left-hand list from its start in the loops below.
                var rightLines = ColumnHasMultipleTopNeighbours(i).ToList();
                var leftLines = ColumnHasMultipleBottomNeighbours(i).ToList();
                int prevRow = i - 1;
                var prevRightLines = ColumnHasMultipleTopNeighbours(prevRow).ToList();
                var prevLeftLines = ColumnHasMultipleBottomNeighbours(prevRow).ToList();
                var tracedCellRowStarts = new List<TracedEdgeCellRow>();

                // Drops values from the end until the current right list is no longer than the
                // previous row's; e.g. current [3, 8, 12] against previous [4, 9] leaves [3, 8].
                while (prevRightLines.Count < rightLines.Count)
                {
                    rightLines.Remove(rightLines.Last());
                }
                // Drops values from the front instead; e.g. current [2, 6, 10] against previous
                // [5] leaves [10].
                while (prevLeftLines.Count < leftLines.Count)
                {
                    leftLines.Remove(leftLines.First());
                }

                // Both previous-row lists must be non-empty; otherwise nothing is traced and
                // nothing is written for prevRow.
                if ((prevRightLines.Count != 0) && (prevLeftLines.Count != 0))
                {
                    foreach (int rightColumn in rightLines)
                    {
                        // rightColumn > 0 keeps rightColumn - 1 in range; the cell left of the
                        // edge on the previous row must have a topKey and no rightKey.
                        if ((rightColumn > 0) && (amy[prevRow, rightColumn - 1].topKey != 0)
                            && (amy[prevRow, rightColumn - 1].rightKey == 0))
                        {
                            // These locals are filled by ColumnContainsType through ref and are
                            // declared fresh for each column, so no value carries over from an
                            // earlier edge.
                            FKey16 lastShapeKey = FKey16.Empty;
                            bool lastOverlapNarrowing = false;
                            ushort lastOverlapNarrowingOffset = 0;
                            ShapeFlags lastShapeFlags = default(ShapeFlags);
                            ITableItemRefShapeLine shapeLine;
                            // The || order matters: shapeLine can be null when ColumnContainsType
                            // fails, and IsBare is read only after a true result. Multi-step lines
                            // and lines with a zero width are skipped here.
                            if (!ColumnContainsType(amy[prevRow, rightColumn - 1].topKey, ref lastShapeKey, ref lastOverlapNarrowingOffset, ref lastOverlapNarrowing, ref lastShapeFlags, out shapeLine)
                                || shapeLine.IsBare || lastOverlapNarrowingOffset == 0 || lastOverlapNarrowing)
                            {
                                continue;
                            }

                            // -1 means no previous right line lies left of this edge.
                            int correspondingLeftColumn = -1;
                            int narrowingAmount;

                            if ((byte)TableDirection == 0)
                            {
                                // Find the top left and right columns on the previous row
                                if (prevRightLines.Any((int x) => x < rightColumn))
                                {
                                    correspondingLeftColumn = prevRightLines.Last((int x) => x < rightColumn);
                                }
                                // Example: previous right lines [2, 7] and rightColumn 9 give
                                // correspondingLeftColumn 7; previous left lines [5, 11] then give
                                // narrowingAmount 11, the first left line past 7.
                                if (prevLeftLines.Any((int x) => x > correspondingLeftColumn))
                                {
                                    narrowingAmount = prevLeftLines.First((int x) => x > correspondingLeftColumn);
                                }
                                else
                                {
                                    narrowingAmount = 0;
                                }
                            }
                            else
                            {
                                // Find the top left and right columns on the previous row
                                if (prevRightLines.Any((int x) => x < rightColumn))
                                {
                                    correspondingLeftColumn = prevRightLines.Last((int x) => x < rightColumn);
                                }
                                if (prevLeftLines.Any((int x) => x > correspondingLeftColumn))
                                {
                                    narrowingAmount = prevLeftLines.First((int x) => x > correspondingLeftColumn);
                                }
                                else
                                {
                                    narrowingAmount = 0;
                                }
                            }

                            // break leaves the whole loop over rightLines, so later right columns
                            // on this row are not traced; the left-side loop below still runs.
                            if (correspondingLeftColumn == -1)
                            {
                                break;
                            }
                            else if (narrowingAmount == 0)
                            {
                                break;
                            }

                            // When the flags encode a zero overlap width, the width becomes the
                            // gap between the edge and the matching column, e.g. 9 - 7 = 2.
                            int correspondingLeftColumnShapeWidth = (byte)ShapeFlagsEncoder.GetNarrowingOverlapWidth(lastShapeFlags);
                            if (ShapeFlagsEncoder.GetNarrowingOverlapWidth(lastShapeFlags) == 0)
                            {
                                correspondingLeftColumnShapeWidth = rightColumn - correspondingLeftColumn;
                            }

                            // In 1x1 technique the offset is doubled and then reduced by one, e.g.
                            // 3 becomes 5. The left-side loop only doubles it.
                            if (ams.Is1x1Technic)
                            {
                                lastOverlapNarrowingOffset = (ushort)(lastOverlapNarrowingOffset * 2);
                                lastOverlapNarrowingOffset -= 1;
                            }

                            // Scans leftwards on the previous row over the run of cells sharing
                            // the topKey of the cell next to the edge. It stops at the first cell
                            // with another key, or at -1 if the run reaches column 0.
                            int scanColumn = rightColumn - 1;
                            ushort scanType = amy[prevRow, scanColumn].topKey;
                            while (scanColumn >= 0)
                            {
                                if (amy[prevRow, scanColumn].topKey != scanType)
                                {
                                    break;
                                }
                                scanColumn -= 1;
                            }

                            // Example: cells 4 to 8 share a key and cell 3 differs, so scanColumn
                            // is 3; an offset of 3 then gives a start of 6.
                            int traceStartx = scanColumn + lastOverlapNarrowingOffset;
                            bool isValidSplit = true;

                            // Trimming only happens while IsSplitTableTrimValid is set. It pulls a
                            // start that reaches narrowingAmount - width back to exactly that
                            // column, e.g. start 10 with narrowingAmount 11 and width 2 becomes 9.
                            if (IsSplitTableTrimValid && traceStartx >= narrowingAmount - correspondingLeftColumnShapeWidth && narrowingAmount > 0)
                            {
                                traceStartx = narrowingAmount - correspondingLeftColumnShapeWidth;
                                // The trimmed start must stay right of the matching column's span.
                                // With correspondingLeftColumn 7 and width 2 the limit is 8, so a
                                // start of 9 is kept and a start of 8 is reported and dropped.
                                if (correspondingLeftColumn > 0 && traceStartx <= correspondingLeftColumn + correspondingLeftColumnShapeWidth - 1)
                                {
                                    // The message names the current row, prevRow + 1, with the
                                    // rejected start column.
                                    this.ams.EvidenceMessages.Add(new WovenNarrowedFeatureSplitOverlapOutsideShapeArea(traceStartx, prevRow + 1));
                                    isValidSplit = false;
                                }
                            }
                            if (isValidSplit)
                            {
                                // The table column stored is the cell just left of the edge; that
                                // column, the key, the width and the flags are what the write-back
                                // loop below reads.
                                TracedEdgeCellRow tracedEdgeCellRow = new TracedEdgeCellRow(traceStartx, lastShapeKey, rightColumn - 1, correspondingLeftColumnShapeWidth, lastShapeFlags, shapeLine.Key);
                                tracedCellRowStarts.Add(tracedEdgeCellRow);
                            }

                        }
                    }

                    // Mirrors the right-side loop. leftColumn < ColumnCount - 1 keeps leftColumn +
                    // 1 in range, and the cell right of the edge must have a topKey and no
                    // leftKey.
                    foreach (int leftColumn in leftLines)
                    {
                        if (leftColumn < ams.ColumnCount - 1
                            && amy[prevRow, leftColumn + 1].topKey != 0
                            && amy[prevRow, leftColumn + 1].leftKey == 0)
                        {
                            FKey16 lastShapeKey = FKey16.Empty;
                            bool lastOverlapNarrowing = false;
                            ushort lastOverlapNarrowingOffset = 0;
                            ShapeFlags lastShapeFlags2 = default(ShapeFlags);
                            ITableItemRefShapeLine shapeLine;
                            // As on the right side, only single-step narrowing lines with a
                            // non-zero width go on; a failed lookup may already have added an
                            // evidence message.
                            if (!ColumnContainsType(amy[prevRow, leftColumn + 1].topKey, ref lastShapeKey, ref lastOverlapNarrowingOffset, ref lastOverlapNarrowing, ref lastShapeFlags2, out shapeLine)
                                || shapeLine.IsBare || lastOverlapNarrowingOffset == 0 || lastOverlapNarrowing)
                            {
                                continue;
                            }

                            int correspondingLeftColumn2 = -1;
                            int narrowingAmount;

                            if ((byte)TableDirection == 0)
                            {
                                if (prevRightLines.Any((int x) => x < leftColumn))
                                {
                                    correspondingLeftColumn2 = prevRightLines.Last((int x) => x < leftColumn);
                                }
                                // Uses the same search as the right side but measured from
                                // leftColumn: the last previous right line before it, then the
                                // first previous left line after that.
                                if (prevLeftLines.Any((int x) => x > correspondingLeftColumn2))
                                {
                                    narrowingAmount = prevLeftLines.First((int x) => x > correspondingLeftColumn2);
                                }
                                else
                                {
                                    narrowingAmount = 0;
                                }
                            }
                            else
                            {
                                if (prevRightLines.Any((int x) => x < leftColumn))
                                {
                                    correspondingLeftColumn2 = prevRightLines.Last((int x) => x < leftColumn);
                                }
                                if (prevLeftLines.Any((int x) => x > correspondingLeftColumn2))
                                {
                                    narrowingAmount = prevLeftLines.First((int x) => x > correspondingLeftColumn2);
                                }
                                else
                                {
                                    narrowingAmount = 0;
                                }
                            }

                            // As on the right side, break ends the loop over leftLines for this
                            // row.
                            if (correspondingLeftColumn2 == -1)
                            {
                                break;
                            }
                            else if (narrowingAmount == 0)
                            {
                                break;
                            }
                            int correspondingLeftColumnShapeWidth2 = (byte)ShapeFlagsEncoder.GetNarrowingOverlapWidth(lastShapeFlags2);
                            if (ShapeFlagsEncoder.GetNarrowingOverlapWidth(lastShapeFlags2) == 0)
                            {
                                // The fallback width here is measured from the edge to
                                // narrowingAmount, e.g. narrowingAmount 11 and leftColumn 6 give
                                // 5.
                                correspondingLeftColumnShapeWidth2 = narrowingAmount - leftColumn;
                            }
                            if (ams.Is1x1Technic)
                            {
                                lastOverlapNarrowingOffset = (ushort)(lastOverlapNarrowingOffset * 2);
                            }
                            // Scans rightwards over the run of cells sharing the key next to the
                            // edge. It stops at the first differing column, or at ColumnCount if
                            // the run reaches the last column.
                            int scanColumn2 = leftColumn + 1;
                            ushort scanType2 = amy[prevRow, scanColumn2].topKey;

                            while (scanColumn2 < ams.ColumnCount)
                            {
                                if (amy[prevRow, scanColumn2].topKey != scanType2)
                                {
                                    break;
                                }
                                scanColumn2 += 1;
                            }
                            // Example: cells 7 to 10 share a key and 11 differs, so scanColumn2 is
                            // 11; an offset of 3 gives a start of 8.
                            int traceStartx2 = scanColumn2 - lastOverlapNarrowingOffset;
                            bool isValidSplit2 = true;

                            // Trimming raises a start that falls inside the matching column's span
                            // up to correspondingLeftColumn2 + width. This only happens when that
                            // column is above 0.
                            if (IsSplitTableTrimValid && traceStartx2 < correspondingLeftColumn2 + correspondingLeftColumnShapeWidth2 && correspondingLeftColumn2 > 0)
                            {
                                traceStartx2 = correspondingLeftColumn2 + correspondingLeftColumnShapeWidth2;
                                // Example: correspondingLeftColumn2 2 and width 3 raise the start
                                // to 5; with narrowingAmount 7 the limit is 7 - 3 + 1 = 5, so 5 is
                                // reported and dropped.
                                if (narrowingAmount > 0 && traceStartx2 >= narrowingAmount - correspondingLeftColumnShapeWidth2 + 1)
                                {
                                    this.ams.EvidenceMessages.Add(new WovenNarrowedFeatureSplitOverlapOutsideShapeArea(traceStartx2, prevRow + 1));
                                    isValidSplit2 = false;
                                }
                            }
                            if (isValidSplit2)
                            {
                                // Here the stored table column is the cell just right of the edge.
                                TracedEdgeCellRow tracedEdgeCellRow = new TracedEdgeCellRow(traceStartx2, lastShapeKey, leftColumn + 1, correspondingLeftColumnShapeWidth2, lastShapeFlags2, shapeLine.Key);
                                tracedCellRowStarts.Add(tracedEdgeCellRow);
                            }
                        }
                    }
                    // The previous row's arrays are fetched once, after both loops, and only when
                    // both previous-row lists were non-empty.
                    FKey16[] actColumns = patternIntensionBuilder.acty(prevRow);
                    ShapeFlags[] actFlags = patternIntensionBuilder.actt(prevRow);

                    // Only traces whose steppingDirection is Automatic and whose stepping is not
                    // are written; the other traces collected for this row are dropped.
                    foreach (TracedEdgeCellRow tracedCellRowStart3 in tracedCellRowStarts.Where((TracedEdgeCellRow x) =>
                        x.steppingDirection == ShapeSteppingDirection.Automatic && x.stepping != ShapeSteppingDirection.Automatic))
                    {
                        // In 1x1 technique the stored key has its top bit (0x8000) set; otherwise
                        // the element key is stored unchanged.
                        if (ams.Is1x1Technic)
                        {
                            actColumns[tracedCellRowStart3.tableColumn] = new FKey16((ushort)(tracedCellRowStart3.featureKey.Key | 0x8000));
                        }
                        else
                        {
                            actColumns[tracedCellRowStart3.tableColumn] = tracedCellRowStart3.featureKey;
                        }

                        // Each encoder call takes the current flags and returns them updated: the
                        // stepping direction is forced to Inward, and the narrowing look is copied
                        // from the trace's flags.
                        actFlags[tracedCellRowStart3.tableColumn] = ShapeFlagsEncoder.SetNarrowingSteppingDirection(actFlags[tracedCellRowStart3.tableColumn], ShapeSteppingDirection.Inward);
                        actFlags[tracedCellRowStart3.tableColumn] = ShapeFlagsEncoder.SetNarrowingLook(actFlags[tracedCellRowStart3.tableColumn], ShapeFlagsEncoder.GetNarrowingLook(tracedCellRowStart3.shapeFlags));

                        // i - 1 is prevRow, so the form symbol lands on the same row and column as
                        // the key written above, carrying the trace width.
                        ams.floatFormInfo.SetFormSymbol(i - 1, tracedCellRowStart3.tableColumn, FloatingFormInfoItemSectionKind.Narrowing, Key16.Empty, (ushort)tracedCellRowStart3.width);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the key leads to a narrowing shape line whose filling element
        /// resolves in the catalog. Only then does it fill lastShapeKey, lastOverlapNarrowing,
        /// lastShapeFlags and lastOverlapNarrowingOffset. lastShapeLine is null only when no shape
        /// is found for the key. Some false returns add an evidence message; others, such as
        /// unaccepted line types or empty defaults, return quietly.
        /// </summary>
        private bool ColumnContainsType(ushort searchedKey, ref FKey16 lastShapeKey, ref ushort lastOverlapNarrowingOffset, ref bool lastOverlapNarrowing, ref ShapeFlags lastShapeFlags, out ITableItemRefShapeLine lastShapeLine)
        {
            FVV lastShape = GetShapeAtRow(searchedKey);
            if (lastShape == null)
            {
                lastShapeLine = null;
                // A missing shape is reported with the searched key and TableDirection.
                ams.EvidenceMessages.Add(new ZMJ(searchedKey, TableDirection));
                return false;
            }

            lastShapeLine = lastShape.ShapeLine;
            // The main line supplies the second level of every fallback below, so it must exist;
            // its absence is reported under a key built from the line's MainIndex.
            ITableItemRefShapeLine lastShapePatternGraphItem = ams.CurrentRasterizeSingleShape.LineTable.GetMainLine(lastShapeLine);
            if (lastShapePatternGraphItem == null)
            {
                var errKey = lastShapeLine.Key.CreateShapeLineKey(lastShapeLine.MainIndex, 11);
                ams.EvidenceMessages.Add(new ZMJ(errKey.Key, TableDirection));
                return false;
            }

            var patternDefaults = amt.DefaultShapeLineValues;
            // The line's own type is accepted when it is Narrowing or MultiStepNarrowing. An
            // Undefined or WithoutFunction line is accepted only when its main line is Narrowing.
            if (lastShapeLine.ShapeMainLineType != ShapeMainLineType.Narrowing
                && lastShapeLine.ShapeMainLineType != ShapeMainLineType.MultiStepNarrowing)
            {
                if (lastShapeLine.ShapeMainLineType != ShapeMainLineType.Undefined
                    && lastShapeLine.ShapeMainLineType != ShapeMainLineType.WithoutFunction)
                {
                    return false;
                }
                if (lastShapePatternGraphItem.ShapeMainLineType != ShapeMainLineType.Narrowing)
                {
                    return false;
                }
            }

            // Multi-step handling depends on the line's own type only; an Undefined line accepted
            // through a Narrowing main line takes the single-step path.
            lastOverlapNarrowing = lastShapeLine.ShapeMainLineType == ShapeMainLineType.MultiStepNarrowing;
            UnionKeyOrId? nullableUnion;
            if (lastOverlapNarrowing)
            {
                IMultiStepNarrowingRef multiStepNarrowingRef = null;
                UnionKeyOrId narrowingShapeRef;
                // The filling reference comes from the line, then the main line, then the pattern
                // defaults. Here a reference also needs a non-zero Key.Key, and an empty default
                // ends the lookup without a message.
                nullableUnion = lastShapeLine.MultiStepNarrowing.FillingUnionKeyOrId;
                if (nullableUnion.HasValue
                    && !nullableUnion.GetValueOrDefault().IsEmpty
                    && nullableUnion.GetValueOrDefault().Key.Key != 0)
                {
                    narrowingShapeRef = nullableUnion.GetValueOrDefault();
                    multiStepNarrowingRef = lastShapeLine.MultiStepNarrowing;
                }
                else
                {
                    nullableUnion = lastShapePatternGraphItem.MultiStepNarrowing.FillingUnionKeyOrId;
                    if (nullableUnion.HasValue
                        && !nullableUnion.GetValueOrDefault().IsEmpty
                        && nullableUnion.GetValueOrDefault().Key.Key != 0)
                    {
                        narrowingShapeRef = nullableUnion.GetValueOrDefault();
                        multiStepNarrowingRef = lastShapePatternGraphItem.MultiStepNarrowing;
                    }
                    else if (patternDefaults.MultiStepNarrowingFillingUnionKeyOrId.IsEmpty)
                    {
                        return false;
                    }
                    else
                    {
                        narrowingShapeRef = patternDefaults.MultiStepNarrowingFillingUnionKeyOrId;
                    }
                }

                // The reference must name a catalog element built by the MultiStep generator; each
                // failure records its own message before returning false.
                RegionizedElementEntry narrowingShape = ams.ElementCatalog.GetRegionizedElement(narrowingShapeRef);
                if (narrowingShape == null)
                {
                    ams.EvidenceMessages.Add(new ReferencedStepShapeRefError(lastShapeLine.Key.Key, narrowingShapeRef));
                    return false;
                }
                if (narrowingShape.ElementData == null || narrowingShape.ElementData.GeneratorType != GeneratorType.MultiStep)
                {
                    ams.EvidenceMessages.Add(new ReferencedMultiStepShapeTagError(lastShapeLine.Key.Key, narrowingShapeRef));
                    return false;
                }
                // The table edge stage decides, through IsRightHalf, which half's regionized data
                // is taken.
                FVV stage = GetTableEdgeStage(lastShapeLine.Key);
                if (stage == null)
                {
                    ams.EvidenceMessages.Add(new ZMJ(lastShapeLine.Key.Key, TableDirection));
                    return false;
                }
                IRegionizedKnittingElementData regionizedKnittingElementData = narrowingShape.GetRegionizedData(narrowingShapeRef, ams.Is1x1Technic, stage.IsRightHalf);
                if (regionizedKnittingElementData == null)
                {
                    ams.EvidenceMessages.Add(new WrongMultiStepKnittingElementDataError(lastShapeLine.Key.Key, narrowingShapeRef));
                    return false;
                }
                lastShapeKey = regionizedKnittingElementData.MetaData.Key;
                // When keys are localized and the reference was an Id, the resolved key is written
                // back where the reference came from. multiStepNarrowingRef is null only when the
                // defaults supplied it, so the defaults receive it then.
                if (ams.IsLocalizeKnittingElementKeys)
                {
                    if (narrowingShapeRef.IsId)
                    {
                        if (multiStepNarrowingRef != null)
                        {
                            multiStepNarrowingRef.FillingUnionKeyOrId = new UnionKeyOrId?(new UnionKeyOrId(lastShapeKey));
                        }
                        else
                        {
                            patternDefaults.MultiStepNarrowingFillingUnionKeyOrId = new UnionKeyOrId(lastShapeKey);
                        }
                    }
                }
            }
            else
            {
                INarrowingRef narrowingStepRef = null;
                UnionKeyOrId narrowingShapeRef;
                // The single-step path uses the same line, main line, defaults order, but only
                // requires a non-empty reference.
                nullableUnion = lastShapeLine.Narrowing.FillingUnionKeyOrId;
                if (nullableUnion.HasValue && !nullableUnion.GetValueOrDefault().IsEmpty)
                {
                    narrowingShapeRef = nullableUnion.GetValueOrDefault();
                    narrowingStepRef = lastShapeLine.Narrowing;
                }
                else
                {
                    nullableUnion = lastShapePatternGraphItem.Narrowing.FillingUnionKeyOrId;
                    if (nullableUnion.HasValue && !nullableUnion.GetValueOrDefault().IsEmpty)
                    {
                        narrowingShapeRef = nullableUnion.GetValueOrDefault();
                        narrowingStepRef = lastShapePatternGraphItem.Narrowing;
                    }
                    else if (patternDefaults.NarrowingFillingUnionKeyOrId.IsEmpty)
                    {
                        return false;
                    }
                    else
                    {
                        narrowingShapeRef = patternDefaults.NarrowingFillingUnionKeyOrId;
                    }
                }

                RegionizedElementEntry narrowingStepShape = ams.ElementCatalog.GetRegionizedElement(narrowingShapeRef);
                if (narrowingStepShape == null)
                {
                    ams.EvidenceMessages.Add(new ReferencedStepShapeRefError(lastShapeLine.Key.Key, narrowingShapeRef));
                    return false;
                }
                // A single-step filling element may come from either the Overlap or the Step
                // generator.
                if (narrowingStepShape.ElementData == null ||
                    (narrowingStepShape.ElementData.GeneratorType != GeneratorType.Overlap
                    && narrowingStepShape.ElementData.GeneratorType != GeneratorType.Step))
                {
                    ams.EvidenceMessages.Add(new ReferencedStepShapeTagError(lastShapeLine.Key.Key, narrowingShapeRef));
                    return false;
                }
                FVV stage2 = GetTableEdgeStage(lastShapeLine.Key);
                if (stage2 == null)
                {
                    ams.EvidenceMessages.Add(new ZMJ(lastShapeLine.Key.Key, TableDirection));
                    return false;
                }
                IRegionizedKnittingElementData regionizedKnittingElementData2 = narrowingStepShape.GetRegionizedData(narrowingShapeRef, ams.Is1x1Technic, stage2.IsRightHalf);
                if (regionizedKnittingElementData2 == null)
                {
                    ams.EvidenceMessages.Add(new WrongKnittingElementDataError(lastShapeLine.Key.Key, narrowingShapeRef));
                    return false;
                }
                lastShapeKey = regionizedKnittingElementData2.MetaData.Key;
                // Mirrors the multi-step write-back: the line's or main line's Narrowing
                // reference, or the defaults when neither supplied it.
                if (ams.IsLocalizeKnittingElementKeys)
                {
                    if (narrowingShapeRef.IsId)
                    {
                        if (narrowingStepRef != null)
                        {
                            narrowingStepRef.FillingUnionKeyOrId = new UnionKeyOrId?(new UnionKeyOrId(lastShapeKey));
                        }
                        else
                        {
                            patternDefaults.NarrowingFillingUnionKeyOrId = new UnionKeyOrId(lastShapeKey);
                        }
                    }
                }
            }

            // The look is read from the Narrowing settings on both paths, falling back from the
            // line to the main line and then to the defaults.
            ShapeNarrowingLook? nullableNarrowingLook = lastShapeLine.Narrowing.ShapeNarrowingLook;
            if (nullableNarrowingLook.HasValue)
            {
                lastShapeFlags = ShapeFlagsEncoder.SetNarrowingLook(lastShapeFlags, nullableNarrowingLook.GetValueOrDefault());
            }
            else
            {
                nullableNarrowingLook = lastShapePatternGraphItem.Narrowing.ShapeNarrowingLook;
                if (nullableNarrowingLook.HasValue)
                {
                    lastShapeFlags = ShapeFlagsEncoder.SetNarrowingLook(lastShapeFlags, nullableNarrowingLook.GetValueOrDefault());
                }
                else
                {
                    lastShapeFlags = ShapeFlagsEncoder.SetNarrowingLook(lastShapeFlags, patternDefaults.NarrowingShapeNarrowingLook);
                }
            }
            // Whatever overlap width the flags carried is replaced with Two before they return to
            // the caller.
            lastShapeFlags = ShapeFlagsEncoder.SetNarrowingOverlapWidth(lastShapeFlags, ShapeOverlapWidthNarrowing.Two);
            bool flag = ShapeFlagsEncoder.GetNarrowingOverlapWidth(lastShapeFlags) == ShapeOverlapWidthNarrowing.One && lastOverlapNarrowing;
            if (flag)
            {
                lastShapeFlags = ShapeFlagsEncoder.SetNarrowingOverlapWidth(lastShapeFlags, ShapeOverlapWidthNarrowing.Three);
            }
            // The narrowing width becomes the caller's trace offset, again taken from the line,
            // the main line, then the defaults; a resolved zero makes the caller skip the edge.
            ushort? nullableBaseStepsPerRepeat = lastShapeLine.Narrowing.Width;
            if (nullableBaseStepsPerRepeat.HasValue)
            {
                lastOverlapNarrowingOffset = nullableBaseStepsPerRepeat.GetValueOrDefault();
            }
            else
            {
                nullableBaseStepsPerRepeat = lastShapePatternGraphItem.Narrowing.Width;
                if (nullableBaseStepsPerRepeat.HasValue)
                {
                    lastOverlapNarrowingOffset = nullableBaseStepsPerRepeat.GetValueOrDefault();
                }
                else
                {
                    lastOverlapNarrowingOffset = patternDefaults.NarrowingWidth;
                }
            }
            return true;
        }

        /// <summary>
        /// Whether a narrowed feature's trace start is trimmed to the split of the table (the
        /// narrowing trace's switch, which nothing here sets); kept as set, off until set.
        /// </summary>
        private bool IsSplitTableTrimValid { get; set; }
    }

}
