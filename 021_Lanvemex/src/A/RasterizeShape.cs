/*
 * Rasterizes a shape's edge fade-outs into the per-row knitting tables of ams.Knitting, visiting
 * every sixteenth row of the cell grid amy. Rasterize turns each row's left and right edge keys
 * into JAV flow lines and has IsFadeoutActive resolve each one's fade-out width and its needle
 * action or regionized knitting data. It then trims overlapping Left/Right pairs and writes them
 * through ApplyJobMatrixElement, and finally turns columns that carry shortening flags into heel
 * needles. ApplyShadowIeForNoForPartialSetup sets shortening flags where a right edge meets a left
 * edge, and ApplyFadeOutRegionOnBoundaries writes fade-out keys and flags beside edges, reading
 * the defaults that Rasterize stores in ami. Every needle write follows the same rule: it lands
 * only where the stored priority is not above the shape's own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace A
{
    /// <summary>
    ///     The rasterize shape base.
    /// </summary>
    internal sealed partial class RasterizeShapeElement : IRasterizeShapeElement
    {
        /// <summary>
        /// Rasterizes this shape table matrix.
        /// </summary>
        public void Rasterize()
        {
            // amj.X and amk.X bound the columns scanned in each row, and both ends are included.
            var tables = ams.Knitting;
            int left = amj.X;
            int right = amk.X;
            // ami is replaced on every call, so the fade-out defaults and the
            // failedKnittingElements record used below come from this new VAV and not from an
            // earlier run.
            ami = new VAV { defaultShapeLineValues = DefaultShapeLineValues(amt), };
            // These defaults apply wherever a line and its table entry set no fade-out assignment
            // or width, both here and in TryGetFadeOutMetrics.
            ami.defaultFadeOutKeAssignment = DefaultKeAssignment(ami.defaultShapeLineValues);
            ami.defaultFadeOutWidth = DefaultWidth(ami.defaultShapeLineValues);
            // Rows advance in steps of 16 from amw up to and including amx.
            for (int y = amw; y <= amx; y += 16) {
                var jobMatrixElementQueue = new List<JAV>();
                // Each nonzero key flips flag, so edges alternate in kind along the row. With
                // ToRight the first edge becomes a Right line, the second a Left line, and so on;
                // with ToLeft the first edge is a Left line.
                bool flag = SteppingDirection == ShapeSteppingDirection.ToRight;
                for (ushort column = (ushort)left; column <= right; ++column) {
                    ushort keyA = amy[y, column].leftKey;
                    ushort keyB = amy[y, column].rightKey;
                    // A cell's leftKey is handled before its rightKey, so one cell can yield two
                    // flow lines, and each of them flips the parity.
                    if (keyA != 0) {
                        flag = !flag;
                        if (flag) {
                            var flowLineA = new JAV(FindLine(amy[y, column].leftKey), JDV.Left, column, DirectionType.Left);
                            // A line is queued only if its fade-out resolves to a needle action or
                            // to knitting data. The call sets the line's FadeOutWidth whether or
                            // not the line is queued.
                            if (IsFadeoutActive(flowLineA)) {
                                jobMatrixElementQueue.Add(flowLineA);
                            }
                        } else {
                            var flowLine = new JAV(FindLine(amy[y, column].leftKey), JDV.Right, column, DirectionType.Right);
                            if (IsFadeoutActive(flowLine)) {
                                jobMatrixElementQueue.Add(flowLine);
                            }
                        }
                    }

                    // This mirrors the leftKey branch for the cell's right key and continues the
                    // same parity.
                    if (keyB != 0) {
                        flag = !flag;
                        if (flag) {
                            var flowLineC = new JAV(FindLine(amy[y, column].rightKey), JDV.Left, column, DirectionType.Left);
                            if (IsFadeoutActive(flowLineC)) {
                                jobMatrixElementQueue.Add(flowLineC);
                            }
                        } else {
                            var flowLineD = new JAV(FindLine(amy[y, column].rightKey), JDV.Right, column, DirectionType.Right);
                            if (IsFadeoutActive(flowLineD)) {
                                jobMatrixElementQueue.Add(flowLineD);
                            }
                        }
                    }
                }

                // Rows with no queued line skip both the writing and the shortening cleanup below.
                if (jobMatrixElementQueue.Count != 0) {
                    JAV boundaryLeft = null;
                    JAV boundaryRight = null;
                    // The queue is in column order, so a Left line pairs with the first Right line
                    // after it. A later Left discards any Right it has collected and starts a new
                    // pair.
                    foreach (var flowLine in jobMatrixElementQueue) {
                        if (flowLine.Horizontal == JDV.Left) {
                            boundaryLeft = flowLine;
                            boundaryRight = null;
                        } else if (flowLine.Horizontal == JDV.Right) {
                            boundaryRight = flowLine;
                        }

                        if (boundaryLeft != null & boundaryRight != null) {
                            // When the left line's column lies past the right line's, the overlap
                            // is split between the two widths, with the odd column going to the
                            // left line. For example, Left at 20 and Right at 16 give distance 5,
                            // so the left width drops by 3 and the right width by 2.
                            if (boundaryLeft.Column > boundaryRight.Column) {
                                ushort distance = (ushort)(boundaryLeft.Column - boundaryRight.Column + 1);
                                boundaryLeft.FadeOutWidth = (ushort)(boundaryLeft.FadeOutWidth - ((ushort)((distance / 2) + (distance % 2))));
                                boundaryRight.FadeOutWidth = (ushort)(boundaryRight.FadeOutWidth - ((ushort)(distance / 2)));

                                // Prevent from out of matrix
                                if (boundaryLeft.Column > boundaryRight.TargetColumn) {
                                    // This further cut equals the full column gap; in the example
                                    // above the left width loses another 4 when its column is past
                                    // the right line's TargetColumn.
                                    boundaryLeft.FadeOutWidth = (ushort)(boundaryLeft.FadeOutWidth - ((ushort)(boundaryLeft.Column - boundaryRight.Column)));
                                }

                                // The right width is cut by the same gap of 4 when the right
                                // line's column is before the left line's TargetColumn.
                                if (boundaryRight.Column < boundaryLeft.TargetColumn) {
                                    boundaryRight.FadeOutWidth = (ushort)(boundaryRight.FadeOutWidth - ((ushort)(boundaryLeft.Column - boundaryRight.Column)));
                                }
                            }

                            // Both ends are cleared, so each Left line takes part in at most one
                            // trimmed pair.
                            boundaryLeft = null;
                            boundaryRight = null;
                        }
                    }

                    // Lines are written in queue order. Because the priority gate uses <=, a later
                    // line with the same priority overwrites an earlier one in shared columns.
                    foreach (var flowLine in jobMatrixElementQueue) {
                        ApplyJobMatrixElement(y, flowLine);
                    }

                    // Clean up the needles which are marked for shortening.
                    var tableShapeFlags = tables.GetShapeFlags(y);
                    // These tables are fetched on the first flagged column, so a row without
                    // shortening flags never loads them.
                    NeedleActionId[] needleActionsLeft = null;
                    NeedleActionId[] needleActionsRight = null;
                    SymbolId[] needleSymbol = null;
                    Key16[] needleSource = null;
                    // Every column is inspected for shortening flags.
                    for (int index = 0; index < tableShapeFlags.Length; ++index) {
                        if (ShapeFlagsExt.IsShortenFlags(tableShapeFlags[index])) {
                            if (needleActionsLeft == null) {
                                needleActionsLeft = tables.GetNeedleActionsLeft(y);
                                needleActionsRight = tables.GetNeedleActionsRight(y);
                                needleSymbol = tables.GetSymbols(y);
                                needleSource = tables.GetSources(y);
                            }

                            // A flagged column becomes a heel on both beds, gets the Heel symbol
                            // and an empty source, and is reported to Output as having no needle.
                            needleActionsLeft[index] = needleActionsRight[index] = NeedleActionId.Heel;
                            needleSymbol[index] = SymbolId.Heel;
                            needleSource[index] = Key16.Empty;
                            ams.Output.NoNeedle(y, index);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether a fade out is assigned to the flow line.
        /// </summary>
        /// <param name="flowLine">The job matrix element.</param>
        /// <returns>Returns true if the line could be added, otherwise false.</returns>
        private bool IsFadeoutActive(JAV flowLine)
        {
            // The assignment and width are resolved in this order: the line item's own FadeOut
            // first, then the table line it refers to, then the defaults in ami.
            UnionKeyOrId? keAssignment = null;
            ushort? regionizationWidth = null;
            ITableItemRefShapeLine lineValuesInShapeTable = flowLine.LineReference.LineItem;
            IFadeOutRef? flag = null;
            // For a bare line item the table lookup is skipped, so only its own FadeOut and the
            // defaults count.
            if (!lineValuesInShapeTable.IsBare) {
                var tableLine = amt.LineReference[lineValuesInShapeTable.Key];
                // An unknown key produces InvalidReferenceToLineMessage, and resolution goes on
                // with the line item's values and the defaults.
                if (tableLine == null) {
                    Key16 lineKey = lineValuesInShapeTable.Key;
                    ams.Output.Add(new InvalidReferenceToLineMessage(lineKey.Key, SteppingDirection));
                } else {
                    keAssignment = tableLine.FadeOut.FillingUnionKeyOrId;
                    regionizationWidth = tableLine.FadeOut.Width;
                    // flag keeps the FadeOut object that supplied the assignment, so its filling
                    // can be rewritten after the element resolves.
                    flag = tableLine.FadeOut;
                }
            }

            // For example, a default of 4 and a table width of 6 give 6; if the line item also
            // sets 2, the result is 2.
            ushort fadeOutWidth = ami.defaultFadeOutWidth;
            if (regionizationWidth.HasValue) {
                fadeOutWidth = regionizationWidth.GetValueOrDefault();
            }

            ushort? fadeOutWidth2 = (lineValuesInShapeTable.FadeOut.Width);
            if (fadeOutWidth2.HasValue) {
                fadeOutWidth2 = (lineValuesInShapeTable.FadeOut.Width);
                fadeOutWidth = fadeOutWidth2.GetValueOrDefault();
            }

            // The width is stored on the flow line before any element lookup. A width of 0 skips
            // the whole lookup.
            flowLine.FadeOutWidth = fadeOutWidth;
            if (fadeOutWidth > 0) {
                UnionKeyOrId fadeOutKeAssignment = ami.defaultFadeOutKeAssignment;
                if (keAssignment.HasValue) {
                    fadeOutKeAssignment = keAssignment.GetValueOrDefault();
                }

                UnionKeyOrId? lineKeAssignment = lineValuesInShapeTable.FadeOut.FillingUnionKeyOrId;
                if (lineKeAssignment.HasValue) {
                    lineKeAssignment = lineValuesInShapeTable.FadeOut.FillingUnionKeyOrId;
                    fadeOutKeAssignment = lineKeAssignment.GetValueOrDefault();
                    // The line item's own filling now decides the assignment, so flag switches to
                    // its FadeOut.
                    flag = lineValuesInShapeTable.FadeOut;
                }

                if (!fadeOutKeAssignment.IsEmpty) {
                    // Regionized elements are tried first, so an assignment found there is never
                    // also looked up as a needle action.
                    if (ams.ElementCatalog.ContainsRegionizedElement(fadeOutKeAssignment)) {
                        var m = ams.ElementCatalog.GetRegionizedElement(fadeOutKeAssignment);
                        if (m != null) {
                            // The last argument is true only for Right lines, so the side of the
                            // edge selects the regionized data.
                            var iRegionizedKnittingElementData = m.GetRegionizedData(fadeOutKeAssignment, false, flowLine.Horizontal == JDV.Right);
                            if (iRegionizedKnittingElementData == null) {
                                // failedKnittingElements lets each failing assignment be reported
                                // once per run, however many lines or rows use it.
                                if (!ami.failedKnittingElements.Contains(fadeOutKeAssignment)) {
                                    ams.Output.Add(new MissingReferenceToPatternMessage(lineValuesInShapeTable.Key.Key, fadeOutKeAssignment));
                                    ami.failedKnittingElements.Add(fadeOutKeAssignment);
                                }
                            } else if (iRegionizedKnittingElementData.KnittingElementType != KnittingElementTypes.Needle) {
                                if (!ami.failedKnittingElements.Contains(fadeOutKeAssignment)) {
                                    ams.Output.Add(new InvalidPatternMessage(lineValuesInShapeTable.Key.Key, fadeOutKeAssignment));
                                    ami.failedKnittingElements.Add(fadeOutKeAssignment);
                                }
                            } else if (iRegionizedKnittingElementData.StateData.NrOfNeedles > Constant.SupportedNeedleAssignmentLength) {
                                if (!ami.failedKnittingElements.Contains(fadeOutKeAssignment)) {
                                    ams.Output.Add(new MissingReferenceToPatternMessage(lineValuesInShapeTable.Key.Key, fadeOutKeAssignment));
                                    ami.failedKnittingElements.Add(fadeOutKeAssignment);
                                }
                            } else {
                                // The data is accepted, and the assignment's filling is then tied
                                // to the element's own metadata key.
                                flowLine.KnittingData = iRegionizedKnittingElementData;
                                // Only while output is collected, and only for a key-type filling,
                                // is the chosen FadeOut's filling replaced by the metadata key; an
                                // id filling stays as it is.
                                if (flag != null && flag.FillingUnionKeyOrId.HasValue) {
                                    if (ams.IsCollectingOutput) {
                                        UnionKeyOrId unionKeyOrId = flag.FillingUnionKeyOrId.GetValueOrDefault();
                                        if (unionKeyOrId.IsKey) {
                                            flag.FillingUnionKeyOrId = new UnionKeyOrId(iRegionizedKnittingElementData.MetaData.Key);
                                        }
                                    }
                                } else {
                                    // flag is null or has no filling here, so the assignment came
                                    // from the defaults. The resolved key goes to
                                    // SetDefaultKeAssignment together with freshly built default
                                    // line values from amt.
                                    SetDefaultKeAssignment(DefaultShapeLineValues(amt), new UnionKeyOrId(iRegionizedKnittingElementData.MetaData.Key));
                                }
                            }
                        }
                    } else if (ams.ElementCatalog.ContainsNeedleAction(fadeOutKeAssignment)) {
                        // The needle action is looked up by the string form of the assignment.
                        flowLine.KnittingElement =
                            ams.ElementCatalog.GetNeedleAction(fadeOutKeAssignment.ToString());
                        if (flowLine.KnittingElement == null) {
                            if (!ami.failedKnittingElements.Contains(fadeOutKeAssignment)) {
                                ams.Output.Add(new MissingReferenceToPatternMessage(lineValuesInShapeTable.Key.Key, fadeOutKeAssignment));
                                ami.failedKnittingElements.Add(fadeOutKeAssignment);
                            }
                        }
                    }
                }
            }

            // The line counts as active when either lookup produced something.
            return flowLine.KnittingElement != null || flowLine.KnittingData != null;
        }

        /// <summary>
        /// Applies the job matrix element.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="flowLine">The job matrix element.</param>
        private void ApplyJobMatrixElement(int row, JAV flowLine)
        {
            // Knitting data takes precedence over a needle action; a line with neither writes
            // nothing.
            if (flowLine.KnittingData != null) {
                WriteToKnittingMap(row, flowLine);
                return;
            }

            if (flowLine.KnittingElement != null) {
                WriteToKnittingTable(row, flowLine);
            }
        }

        /// <summary>
        /// Writes to the knitting grid.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="flowLine">The job matrix element.</param>
        private void WriteToKnittingMap(int row, JAV flowLine)
        {
            // All arrays are the row's tables, and the loop below writes into them in place.
            var knittingData = flowLine.KnittingData!;
            var knittingTables = ams.Knitting;
            var needleActionsLeft = knittingTables.GetNeedleActionsLeft(row);
            var needleActionsRight = knittingTables.GetNeedleActionsRight(row);
            var needleSymbol = knittingTables.GetSymbols(row);
            var elementKeys = knittingTables.GetKnittingElementKeys(row);
            var patternColumns = knittingTables.GetPatternColumns(row);
            var patternRows = knittingTables.GetPatternRows(row);
            var priorities = knittingTables.GetPriorities(row);
            var source = knittingTables.GetSources(row);
            Key16[]? colorsFront = null;
            Key16[]? colorsRear = null;
            int[]? colorPriorities = null;
            Key16[]? colorIndicesFront = null;
            Key16[]? colorIndicesRear = null;
            // Only the first state row is used; LINQ First throws on an empty Rows sequence. Its
            // RowIndex becomes the pattern row of every column written.
            var item = knittingData.StateData.Rows.First();
            SymbolId[]? symbolIds = null;
            bool isWithSymbols = item.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).TryGetInternalBuffer(out symbolIds);
            // Color tables and color index buffers are loaded only for setup lines. Otherwise they
            // stay null, and the color step below is skipped through its IsSetup check.
            if (flowLine.IsSetup) {
                colorsFront = knittingTables.GetColorsFront(row);
                colorsRear = knittingTables.GetColorsRear(row);
                colorPriorities = knittingTables.GetColorPriorities(row);
                bool isWithColorFront = item.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).TryGetInternalBuffer(out colorIndicesFront);
                bool isWithColorBack = item.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear).TryGetInternalBuffer(out colorIndicesRear);
            }

            ushort type = (ushort)item.RowIndex;
            FKey16 source2 = knittingData.MetaData.Key;
            int patternWidth = knittingData.StateData.NrOfNeedles;
            int colorIndexUseDefault = amt.ZIndex;
            // The shape's priority is raised to at least BasePriority and at least 1. For example,
            // ZIndex 0 with BasePriority 0 gives 1, ZIndex 3 with BasePriority 5 gives 5, and
            // ZIndex 7 with BasePriority 5 stays 7.
            if (colorIndexUseDefault == 0 || colorIndexUseDefault < BasePriority) {
                colorIndexUseDefault = Math.Max(1, BasePriority);
            }

            // A Left line spans TargetColumn to Column and a Right line spans Column to
            // TargetColumn, so leftColum is always the lower end.
            ushort leftColum = flowLine.Horizontal == JDV.Left ? flowLine.TargetColumn : flowLine.Column;
            ushort rightColum = flowLine.Horizontal == JDV.Left ? flowLine.Column : flowLine.TargetColumn;

            // Start shortening in a way that alternatingly rows are not considered.
            if (ams.WobbleControlEnabled) {
                if (flowLine.Horizontal == JDV.Left) {
                    // Wobble control keeps the truncated half of the span at the line's own end.
                    // For columns 10..19 the offset is 5, so a Left line keeps 10..14 and a Right
                    // line keeps 15..19. A single-column span gets offset 0 and writes nothing.
                    ushort offsetInPixel = (ushort)((rightColum - leftColum + 1) * LimitedMinDistanceOfShapeFlags);
                    rightColum = (ushort)(leftColum + offsetInPixel - 1);
                } else {
                    ushort offsetInPixel = (ushort)((rightColum - leftColum + 1) * LimitedMinDistanceOfShapeFlags);
                    leftColum = (ushort)(rightColum - offsetInPixel + 1);
                }
            }

            var leftColumn = leftColum;
            // The pattern position starts at 1 and wraps to 0 on reaching patternWidth. With width
            // 4 the columns get positions 1, 2, 3, 0, 1, and so on; with width 1 every column gets
            // 0.
            ushort colorPosition = 1;
            while (leftColumn <= rightColum) {
                if (colorPosition == patternWidth) {
                    colorPosition = 0;
                }

                // A column is written only if its stored priority is not above the shape's. It
                // then takes that priority, which blocks later writes of lower priority.
                if (priorities[leftColumn] <= colorIndexUseDefault) {
                    needleSymbol[leftColumn] = symbolIds![colorPosition];
                    needleActionsLeft[leftColumn] = NeedleActionId.Heel;
                    needleActionsRight[leftColumn] = NeedleActionId.Heel;
                    priorities[leftColumn] = colorIndexUseDefault;
                    elementKeys[leftColumn] = source2;
                    patternColumns[leftColumn] = colorPosition;
                    patternRows[leftColumn] = type;
                    source[leftColumn] = flowLine.LineReference.Key;
                    ams.Output.NeedleAssigned(row, leftColumn, flowLine.LineReference.Key,
                        FloatingFormInfoItemSectionKind.KnittingElement, Key16.Empty);
                }

                // Colors use their own priority table, so a column can take colors even where its
                // needle was not written, and the reverse.
                if (flowLine.IsSetup && colorPriorities != null && colorPriorities[leftColumn] <= colorIndexUseDefault) {
                    colorsFront![leftColumn] = colorIndicesFront![colorPosition];
                    colorsRear![leftColumn] = colorIndicesRear![colorPosition];
                    colorPriorities[leftColumn] = colorIndexUseDefault;
                }

                leftColumn = (ushort)(leftColumn + 1);
                colorPosition = (ushort)(colorPosition + 1);
            }
        }

        /// <summary>
        /// Writes to the knitting tables.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="data">The data.</param>
        private void WriteToKnittingTable(int row, JAV data)
        {
            // Every column in the span takes the front and rear actions of this needle action.
            var figure = data.KnittingElement!;
            var rasterizationKnatting = ams.Knitting;

            var needleActionsLeft = rasterizationKnatting.GetNeedleActionsLeft(row);
            var needleActionsRight = rasterizationKnatting.GetNeedleActionsRight(row);
            var priorities = rasterizationKnatting.GetPriorities(row);
            var symbolIds1 = rasterizationKnatting.GetSymbols(row);
            var mSrcValue1 = rasterizationKnatting.GetSources(row);
            int colorIndexUseDefault = amt.ZIndex;
            if (colorIndexUseDefault == 0 || colorIndexUseDefault < BasePriority) {
                colorIndexUseDefault = Math.Max(1, BasePriority);
            }

            // The span and its wobble trimming follow the same rules as in WriteToKnittingMap.
            ushort left = data.Horizontal == JDV.Left ? data.TargetColumn : data.Column;
            ushort right = data.Horizontal == JDV.Left ? data.Column : data.TargetColumn;
            if (ams.WobbleControlEnabled) {
                if (data.Horizontal == JDV.Left) {
                    ushort offsetInPixel = (ushort)((right - left + 1) * LimitedMinDistanceOfShapeFlags);
                    right = (ushort)(left + offsetInPixel - 1);
                } else {
                    ushort offsetInPixel = (ushort)((right - left + 1) * LimitedMinDistanceOfShapeFlags);
                    left = (ushort)(right - offsetInPixel + 1);
                }
            }

            // Apply the job matrix element from left to right
            if (left <= right) {
                // Starts at 0 and grows by ExactWobbleNeedle per column, so the
                // every-tenth check below depends on that step value.
                int needleMarkDistance = 0;
                // The loop also stops at ams.ColumnCount, so a span reaching past the table is cut
                // short.
                for (ushort column = left; column <= right && column < ams.ColumnCount; ++column) {
                    if (priorities[column] <= colorIndexUseDefault) {
                        needleActionsLeft[column] = figure.FrontAction;
                        needleActionsRight[column] = figure.RearAction;
                        // With a step of 7 the count is a multiple of 10 exactly at offsets 0, 10,
                        // 20 and so on from the span's left end, and those columns get plain front
                        // and rear stitches.
                        if (ams.WobbleControlEnabled && needleMarkDistance % 10 == 0) {
                            needleActionsLeft[column] = NeedleActionId.FrontStitch;
                            needleActionsRight[column] = NeedleActionId.RearStitch;
                        }

                        // Clearing the symbol removes any symbol an earlier knitting-data write
                        // left in the column.
                        symbolIds1[column] = SymbolId.NotSet;
                        priorities[column] = colorIndexUseDefault;
                        mSrcValue1[column] = data.LineReference.Key;
                        ams.Output.NeedleAssigned(row, column, mSrcValue1[column], FloatingFormInfoItemSectionKind.KnittingElement, Key16.Empty);
                    }

                    // The count advances for every column, written or not, so the plain stitches
                    // stay tied to the column offset.
                    needleMarkDistance += ExactWobbleNeedle;
                }
            }
        }

        /// <summary>
        /// Applies the shadow IE for no for partial setup.
        /// </summary>
        internal void ApplyShadowIeForNoForPartialSetup()
        {
            int[] bottom;
            // Contour, Marker, Label and Line shapes and inverted areas get no marks; every other
            // element type goes on.
            switch (amt.ShapeElementType) {
                case ShapeElementType.Contour:
                case ShapeElementType.Marker:
                case ShapeElementType.Label:
                case ShapeElementType.Line:
                    return;
                case ShapeElementType.Area:
                    if (amt.IsInverted) {
                        return;
                    }

                    break;
            }

            // bottom holds, for each row, the column that row marked, and 0 means no mark.
            bottom = new int[ams.RowCount];
            var supplyKnittingTables = ams.Knitting;
            // In preview mode the scan runs from 7 to ColumnCount - 7; otherwise from amj.X to
            // amk.X - 6, with the right end excluded.
            int left = IsPreview ? ExactWobbleNeedle : amj.X;
            int right = IsPreview ? ams.ColumnCount - 7 : amk.X - 6;
            for (int row = amw; row <= amx; row += 16) {
                var shapeFlagsTable = supplyKnittingTables.GetShapeFlags(row);
                // Each row marks at most one column: every break below ends the scan of that row.
                for (int column2 = left; column2 < right; ++column2) {
                    if (amy[row, column2].rightKey != 0) {
                        // A right edge that has no left edge in the next column is passed over,
                        // and the scan continues.
                        if (amy[row, column2 + 1].leftKey == 0) {
                            continue;
                        }

                        FVV fKey = FindLine(amy[row, column2].rightKey);
                        FVV knittingAssignmentKey = FindLine(amy[row, column2 + 1].leftKey);
                        // When both lines have key 0, the row ends without a mark.
                        if (fKey != null && fKey.Key.Key == 0
                            && knittingAssignmentKey != null) {
                            if (knittingAssignmentKey.Key.Key == 0) {
                                break;
                            }
                        }

                        // A missing line, a line with a knitting element, or an overcast line on
                        // either side ends the row without a mark.
                        if (fKey != null) {
                            ITableItemRefShapeLine tableLineValues = amt.LineReference[fKey.Key];
                            if (tableLineValues == null) {
                                Key16 lineKey = fKey.Key;
                                ams.Output.Add(new InvalidReferenceToLineMessage(lineKey.Key, SteppingDirection));
                                break;
                            }

                            if (tableLineValues.KnittingElement.HasValue) {
                                break;
                            }

                            if (tableLineValues.OverCast) {
                                break;
                            }
                        }

                        if (knittingAssignmentKey != null) {
                            ITableItemRefShapeLine tableLineValues2 = amt.LineReference[knittingAssignmentKey.Key];
                            if (tableLineValues2 == null) {
                                Key16 lineKey2 = knittingAssignmentKey.Key;
                                ams.Output.Add(new InvalidReferenceToLineMessage(lineKey2.Key, SteppingDirection));
                                break;
                            }

                            if (tableLineValues2.KnittingElement.HasValue) {
                                break;
                            }

                            if (tableLineValues2.OverCast) {
                                break;
                            }
                        }

                        // Unless the shape is a cross test, a Half needle action in the column
                        // blocks the mark.
                        if (!amt.IsCrossTest) {
                            if (supplyKnittingTables.GetNeedleActionsLeft(row)[column2] == NeedleActionId.Half) {
                                break;
                            }
                        }

                        // The first right edge that meets a left edge and passes every check gets
                        // an alternating shortening flag.
                        shapeFlagsTable[column2] = shapeFlagsTable[column2].AssignForShortening(alternating: true);
                        bottom[row] = column2;
                        break;
                    }
                }

                // A row left unmarked takes over the column of the row 16 before it, but only when
                // it already carries a shortening flag somewhere. For example, if row 48 marked
                // 30, row 64 gets column 30 and passes it on to row 80.
                if (row <= 16 || bottom[row] != 0) {
                    continue;
                }

                int colorIndex = bottom[row - 16];
                if (colorIndex == 0) {
                    continue;
                }

                if (!shapeFlagsTable.Any(flags => ShapeFlagsExt.IsShortenFlags(flags))) {
                    continue;
                }

                // Assign Shorten flags in alternation.
                shapeFlagsTable[colorIndex] = shapeFlagsTable[colorIndex]
                    .AssignForShortening(alternating: true);
                bottom[row] = colorIndex;
            }
        }

        /// <summary>
        /// Applies the shadow region on both boundaries of needle beds.
        /// </summary>
        public void ApplyFadeOutRegionOnBoundaries()
        {
            // Mirror prints, and runs with boundary fade-out turned off, write nothing.
            if (amt.ShapeElementType == ShapeElementType.MirrorPrint || ams.BoundaryFadeOutEnabled == false) {
                return;
            }

            var knittingTables = ams.Knitting;
            // Preview takes 7 off the upper end, and that end is excluded.
            var upperEnd = amx;
            if (IsPreview) {
                upperEnd -= 7;
            }

            for (int row = amw; row < upperEnd; row += 16) {
                // Bottom keys are read from the grid row 8 further on than the row being written.
                int floorToUse = row + 8;
                FKey16[]? keys = null;
                ShapeFlags[]? shapeFlagsTable = null;
                for (int column = amj.X; column < amk.X; ++column) {
                    bool useFence = true;
                    // A continue in this block also skips the right-edge handling for the same
                    // column.
                    if (amy[row, column].leftKey != 0) {
                        // Skipping columns up to 1 keeps column - WobbleNeedleOffset at 1 or
                        // above.
                        if (column <= WobbleNeedleOffset) {
                            continue;
                        }

                        // Get left key
                        ITableItemRefShapeLine? shapeLine;
                        // An edge qualifies if the bottom key beside it exceeds 1, or else if its
                        // own top key does. useFence is true when the bottom key qualified and
                        // false when the top key did.
                        bool leftBottomOrTopIsNull =
                            amy[floorToUse, column - WobbleNeedleOffset].bottomKey > WobbleNeedleOffset;
                        if (!leftBottomOrTopIsNull) {
                            leftBottomOrTopIsNull = amy[row, column].topKey > WobbleNeedleOffset;
                            useFence = !leftBottomOrTopIsNull;
                        }

                        if (!leftBottomOrTopIsNull) {
                            continue;
                        }

                        ushort keyLeft = amy[row, column].leftKey;
                        FKey16 keyAssignment = default;
                        var shapeFlags = ShapeFlags.None;
                        ushort offset = 0;
                        bool fromBottomFence = false;
                        // If the edge's own key yields no fade-out, the bottom key checked above
                        // is tried instead.
                        if (!TryGetFadeOutMetrics(keyLeft, ref keyAssignment, ref shapeFlags, ref offset, ref fromBottomFence, out shapeLine)) {
                            keyLeft = amy[floorToUse, column - WobbleNeedleOffset].bottomKey;
                            if (keyLeft == 0) {
                                continue;
                            }

                            if (!TryGetFadeOutMetrics(keyLeft, ref keyAssignment, ref shapeFlags, ref offset, ref fromBottomFence, out shapeLine)) {
                                continue;
                            }
                        }

                        // A zero offset means the line has no fade-out width, so nothing is
                        // written.
                        if (offset == 0 || fromBottomFence) {
                            continue;
                        }

                        // The row's tables are fetched once, on the first edge that gets this far.
                        if (keys == null) {
                            keys = knittingTables.GetFadeOutKeys(row);
                            shapeFlagsTable = knittingTables.GetShapeFlags(row);
                        }

                        // For column 40 and offset 5, an edge found through the bottom key writes
                        // at 44 and one found through the top key writes at 35.
                        int index = useFence ? column + offset - 1 : column - offset;
                        if (index < shapeFlagsTable!.Length) {
                            // Under wobble control the top bit 0x8000 is set in the key, so key
                            // 0x0012 becomes 0x8012.
                            keys[index] = ams.WobbleControlEnabled ? new FKey16((ushort)(keyAssignment.Key | Limit16)) : keyAssignment;
                            ams.Output.FadeOutAssigned(row, index, shapeLine!.Key, FloatingFormInfoItemSectionKind.ShapeLine, Key16.Empty);
                            shapeFlagsTable[index] = shapeFlags.AssignForFadeOut(ShapeSteppingDirection.ToRight);
                        }
                    }

                    if (amy[row, column].rightKey == 0) {
                        continue;
                    }

                    bool flag2 = false;
                    // Columns from amk.X - 1 on are skipped, so column + WobbleNeedleOffset stays
                    // below amk.X.
                    if (column >= amk.X - WobbleNeedleOffset) {
                        continue;
                    }

                    // Get right key
                    ITableItemRefShapeLine? shapeLine2;
                    // Here flag2 is true only when the top key qualified, the opposite sense to
                    // useFence on the left side.
                    bool rightBottomOrTopIsNull =
                        amy[floorToUse, column + WobbleNeedleOffset].bottomKey > WobbleNeedleOffset;
                    if (!rightBottomOrTopIsNull) {
                        rightBottomOrTopIsNull = amy[row, column].topKey > WobbleNeedleOffset;
                        flag2 = !rightBottomOrTopIsNull;
                    }

                    if (!rightBottomOrTopIsNull) {
                        continue;
                    }

                    ushort key2 = amy[row, column].rightKey;
                    FKey16 keyAssignment2 = default;
                    ushort num5 = 0;
                    var flags2 = ShapeFlags.None;
                    bool flag3 = false;
                    if (!TryGetFadeOutMetrics(key2, ref keyAssignment2, ref flags2, ref num5, ref flag3, out shapeLine2)) {
                        // The fallback bottom key is read from the same cell that was checked
                        // above.
                        ushort bottomkey = amy[floorToUse, column + WobbleNeedleOffset].bottomKey;
                        key2 = bottomkey;
                        if (key2 == 0) {
                            continue;
                        }

                        if (!TryGetFadeOutMetrics(key2, ref keyAssignment2, ref flags2, ref num5, ref flag3, out shapeLine2)) {
                            continue;
                        }
                    }

                    // As on the left side, a zero offset writes nothing.
                    if (num5 == 0 || flag3) {
                        continue;
                    }

                    if (keys == null) {
                        keys = knittingTables.GetFadeOutKeys(row);
                        shapeFlagsTable = knittingTables.GetShapeFlags(row);
                    }

                    // For column 40 and offset 5, an edge found through the top key writes at 36
                    // and one found through the bottom key writes at 45.
                    int index2 = flag2 ? column - num5 + WobbleNeedleOffset : column + num5;
                    if (index2 < keys.Length) {
                        keys[index2] = ams.WobbleControlEnabled ? new FKey16((ushort)(keyAssignment2.Key | Limit16)) : keyAssignment2;
                        ams.Output.FadeOutAssigned(row, index2, shapeLine2!.Key, FloatingFormInfoItemSectionKind.ShapeLine, Key16.Empty);
                        // Right edges mark the fade-out as stepping to the left, while left edges
                        // mark it as stepping to the right.
                        shapeFlagsTable![index2] = flags2.AssignForFadeOut(ShapeSteppingDirection.ToLeft);
                    }
                }
            }
        }

        // RasterizeShape's settings, plain values: the margin in preview and the
        // step of the wobble count (every tenth column knitted plain), the offset at which an edge
        // looks for its neighbour line, the mark a key gets under wobble control, and the part of a
        // fade-out span that wobble control keeps.
        private const int ExactWobbleNeedle = 7;

        /// <summary>
        /// The same value 1 is also the bound that a bottom or top key must exceed in
        /// ApplyFadeOutRegionOnBoundaries.
        /// </summary>
        private const int WobbleNeedleOffset = 1;

        /// <summary>
        /// This value is ORed into a 16-bit key, setting only its top bit.
        /// </summary>
        private const ushort Limit16 = 0x8000;

        /// <summary>
        /// The product is truncated by a ushort cast: a span of 7 keeps 3 columns and a span of 1
        /// keeps none.
        /// </summary>
        private const double LimitedMinDistanceOfShapeFlags = 0.5;

        /// <summary>
        /// Whether the shape is rasterized for a preview.
        /// </summary>
        private bool IsPreview => ams.Mode == RasterizeMode.Preview;

        /// <summary>
        /// The priority of the single shape's base element (its z index), 0 where it has none.
        /// </summary>
        private int BasePriority => ams.CurrentRasterizeSingleShape?.GetElements().FirstOrDefault(e => e.IsReference)?.amt.ZIndex ?? 0;

        /// <summary>
        /// The fade-out of the line with the key: its knitting element key (the line's, else the
        /// element's default) and its width (likewise) as offset; false where no line has the key or
        /// no knitting element key is set. The flags and the bottom fence flag are left as given.
        /// </summary>
        private bool TryGetFadeOutMetrics(ushort key, ref FKey16 keyAssignment, ref ShapeFlags shapeFlags, ref ushort offset, ref bool fromBottomFence, out ITableItemRefShapeLine? shapeLine)
        {
            // A key without a line returns false and leaves keyAssignment and offset as the caller
            // set them, so a caller can retry with another key.
            shapeLine = FindLine(key)?.LineItem;
            if (shapeLine == null) {
                return false;
            }

            // A line without its own filling falls back to the default assignment in ami, so
            // Rasterize must have filled ami first.
            UnionKeyOrId assignment = shapeLine.FadeOut.FillingUnionKeyOrId ?? ami.defaultFadeOutKeAssignment;
            if (assignment.IsEmpty || !assignment.IsKey) {
                return false;
            }

            keyAssignment = assignment.Key;
            // The width falls back to the default in the same way; a result of 0 is returned as
            // success, and callers skip it.
            offset = shapeLine.FadeOut.Width ?? ami.defaultFadeOutWidth;
            return true;
        }
    }
}
