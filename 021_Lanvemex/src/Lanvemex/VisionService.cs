/*
 * Adds vision results and filter marks to a single shape, snaps an x position to a course-aligned
 * needle across grading sections, and tallies how much each shape line is used when the shape is
 * rastered into pattern rows. CalculateShapeLineUsages drives the tally: it rasters the shape into
 * row data, weights needle counts per row by a per-line factor from GetNeedlesPerShapeLine, folds
 * in range attributes through Initial and margin totals, and passes the dictionary to
 * SummarizeLineUsages. The atu field holds the count of active needles; CalculateShapeLineUsages
 * resets and refills it, and GetTotalCourses reads it. GetNeedleFromPosition reads the aud field
 * for skipped rows, the y extent and a fallback grading y position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Key16 = Lanvemex.Components.Data.Key16;
using Lanvemex;

namespace A
{
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// Builds a new untyped shape element from the vision data and names the shape's metadata
        /// after it. Row and course settings are applied before the front and back stepping lines
        /// are created. The element is then forced to not-mirrored with short border behaviour. The
        /// two step lists feed the front and back lines separately, so either may be empty without
        /// affecting the other.
        /// </summary>
        internal void CreateVisionResult(ISingleShapeViewModel vmShape, int rowsToSkip, List<Tuple<ITableItemRefGradingPoint, Position<double>, SteppingHeight>> stepsForward, List<Tuple<ITableItemRefGradingPoint, Position<double>, SteppingHeight>> stepsBackward)
        {
            var newElement = vmShape.SingleShape.CreateAdditionalShapeElement(ShapeElementType.None);

            vmShape.SingleShapeMetaDataViewModel.Name = newElement.Name;
            // Row and course settings both take rowsToSkip, so the element starts its rows and
            // courses offset by the same amount.
            VisionSettingsHelper.ApplyRowSettings(newElement, rowsToSkip);
            VisionSettingsHelper.ApplyCourseSettings(newElement, rowsToSkip);
            // Each tuple pairs a grading-point table item with a position and a stepping height;
            // the LineLocation decides which side receives them.
            CreateSteppingLines(vmShape, stepsForward, newElement, LineLocation.Front);
            CreateSteppingLines(vmShape, stepsBackward, newElement, LineLocation.Back);
            VisionSettingsHelper.ApplyMirror(newElement, ShapeMirrorType.NotMirrored);
            newElement.BorderBehaviour = BorderBehaviour.Short;
        }

        /// <summary>
        /// Adds a filter element plus one needle-kind shape mark with a focus cross, keyed by the
        /// filter key and placed at peakF in centimetres. When peakF is omitted it is the default
        /// Position&lt;double&gt; struct value.
        /// </summary>
        internal void FilterView(ISingleShapeViewModel vmShape, Key16 filter, Position<double> peakF = new Position<double>())
        {
            // The element type is set again after creation, so the element reads as Filter
            // whatever CreateAdditionalShapeElement assigned.
            var filterElement = vmShape.SingleShape.CreateAdditionalShapeElement(ShapeElementType.Filter);
            filterElement.ShapeElementType = ShapeElementType.Filter;
            vmShape.SingleShapeMetaDataViewModel.Name = filterElement.Name;
            var tableRefShapeMark = vmShape.TableShapeMarkViewModel.DataTable;
            // The item is created through the view model but only joins the data table through the
            // Add call below.
            var tableItemRefShapeMark = vmShape.TableShapeMarkViewModel.CreateItem();
            // The mark is named after the table's Kind, not after the filter.
            tableItemRefShapeMark.Name = tableRefShapeMark.Kind.ToString();
            tableItemRefShapeMark.HasFocusCross = true;
            tableItemRefShapeMark.Id = filter;
            tableItemRefShapeMark.ShapeMarkKind = ShapeMarkKind.Needles;
            tableItemRefShapeMark.AbsolutePositionInCm = new Position<double>(peakF.X, peakF.Y);
            var success = tableRefShapeMark.Add(tableItemRefShapeMark);
        }

        /// <summary>
        /// Maps an x coordinate tbx onto a needle count and a snapped x position, walking the
        /// grading sections in order. Sections wholly left of tbx add their CourseCount. Inside the
        /// containing section the position snaps to a course boundary, and the result is whichever
        /// of that boundary or the last boundary from earlier sections lies closer. The out
        /// parameter reports the grading y position of the chosen point. An empty section list
        /// throws.
        /// </summary>
        private Tuple<int, double> GetNeedleFromPosition(IList<GradingSection> positions, double tbx, IShapeElementViewModel vmShape, out double currentGradingYPosition)
        {
            var courseSize = vmShape.SingleShapeViewModel.SettingsCourseSize;
            var rowsToSkip = vmShape.SingleShapeViewModel.RowsToSkip;
            // skippedRows, vision_totalYMax and the fallback out value come from the aud field
            // rather than the view model.
            var skippedRows = aud.RowsToSkip;
            var vision_totalYMax = aud.TotalYMax;
            currentGradingYPosition = aud.CurrentGradingYPosition;
            var durchstiegk = vmShape.SingleShapeViewModel.GradingSize;
            var gradingYPosition = vmShape.SingleShapeViewModel.CurrentGradingYPosition;
            if (!positions.Any())
            {
                throw new Exception();
            }

            int needle = 0;
            double hq = 0;

            // Left of the first section the offset is negative, so the nearest-point helper is
            // given a negative distance and the view model's grading size; no section is visited.
            if (tbx < positions.First().StartXPosition)
            {
                var yx = tbx - positions.First().StartXPosition;
                Tuple<int, double> tomove = GetNearestPointFromAbsolutePointInGradingSize(yx, durchstiegk);
                needle = tomove.Item1;
                hq = tomove.Item2;
                return new Tuple<int, double>(needle, hq);
            }
            // gyp and hxq hold the last course-aligned needle and its x from earlier sections.
            // They stay 0 until the running needle count passes skippedRows, so a tbx in the first
            // section is compared against x = 0.
            var gyp = 0;
            var hxq = 0.0;
            // Starting course offset, e.g. courseSize 2 and rowsToSkip 1 gives (2 - 1) % 2 = 1;
            // rowsToSkip equal to courseSize gives 0.
            var courseOffset = (courseSize - rowsToSkip) % courseSize;
            foreach (var pos in positions)
            {
                // A section ending before tbx is passed whole; its grading size and y position
                // become the current ones for the snap and the fallback.
                if (tbx > pos.EndXPosition)
                {
                    needle = needle + pos.CourseCount;
                    hq = pos.EndXPosition;
                    durchstiegk = pos.GradingPoint.GradingSize;
                    gradingYPosition = pos.GradingPoint.YPosition;
                    if (needle > skippedRows)
                    {
                        // Offset of the running needle count past the last full course, measured
                        // after skipped rows; subtracting it from needle gives the last boundary,
                        // and hxq backs off the section end by the matching x distance.
                        courseOffset = (needle - skippedRows - rowsToSkip) % courseSize;
                        gyp = needle - courseOffset;
                        hxq = hq - vision_totalYMax * courseOffset / durchstiegk;
                    }
                }
                else if (tbx >= pos.StartXPosition && tbx <= pos.EndXPosition)
                {
                    // The containing section uses its own grading size to convert between x
                    // distance and needles.
                    var teilerteiler = pos.GradingPoint.GradingSize;

                    double yoffset = tbx - pos.StartXPosition;
                    // Rounds to the nearest course boundary shifted by courseOffset. Example:
                    // grading size 10, vision_totalYMax 1, yoffset 0.33, courseSize 2,
                    // courseOffset 1 gives (3.3 + 1) / 2 = 2.15, rounded to 2, then 2 * 2 - 1 = 3
                    // needles.
                    int len = (int)Math.Round((teilerteiler * yoffset / vision_totalYMax + courseOffset) / courseSize, MidpointRounding.AwayFromZero) * courseSize - courseOffset;
                    double yxy = vision_totalYMax * len / teilerteiler;
                    double ted = pos.StartXPosition + yxy;
                    // The earlier boundary wins only when strictly closer; on a tie the snapped
                    // point inside this section is returned.
                    if (Math.Abs(tbx - hxq) < Math.Abs(ted - tbx))
                    {
                        currentGradingYPosition = gradingYPosition;
                        return new Tuple<int, double>(gyp, hxq);
                    }
                    else
                    {
                        currentGradingYPosition = pos.GradingPoint.YPosition;
                        return new Tuple<int, double>((needle + len), ted);
                    }
                }
            }
            // Past the last section the leftover distance is snapped with the view model's grading
            // size and added on. If tbx falls in a gap between two sections, neither branch in the
            // loop matches and the totals from passed sections are returned.
            if (tbx > positions.Last().EndXPosition)
            {
                Tuple<int, double> tomove = GetNearestPointFromAbsolutePointInGradingSize(
                tbx - positions.Last().EndXPosition, vmShape.SingleShapeViewModel.GradingSize);
                needle += tomove.Item1;
                hq = hq + tomove.Item2;
                // Beyond the last section the y position comes from aud, not from any section.
                currentGradingYPosition = aud.CurrentGradingYPosition;
            }

            return new Tuple<int, double>(needle, hq);
        }

        /// <summary>
        /// Counts, per line key, the weighted needles used when the shape is rastered in
        /// yarn-calculation mode. Per row, active needles (action not Not, colour not INeedle) are
        /// split into those with no colour key, jacquard needles and plain coloured needles. Each
        /// row's counts are multiplied by the weight of the row's shape line before being added.
        /// Rows below rowtoskip are only counted for the right margin.
        /// </summary>
        internal IDictionary<Key16, double> CalculateShapeLineUsages(ISingleShapeViewModel vmShape)
        {
            // atu is reset here and incremented for every active needle, skipped rows included;
            // GetTotalCourses relies on this.
            atu = 0;
            Dictionary<Key16, double> needlesForLineKey = new Dictionary<Key16, double>();
            Dictionary<Key16, int> countByNeedleSelection = new Dictionary<Key16, int>();
            int summarizedPosition = 0;

            IPatternElementData patternPart = DependencyInjectionFactory.GetInstance<IPatternElementData>();
            IShapeToForm converter = DependencyInjectionFactory.GetInstance<IShapeToForm>();
            IPatternData patternData = DependencyInjectionFactory.GetInstance<IPatternData>();
            // Sub-key rastering must be switched on before CreateForm fills patternPart, since
            // every later step reads patternPart.StateData.
            converter.IsRasteringWithSubKeys = true;
            converter.CreateForm(vmShape.SingleShape, FormCreationWorkingMode.ForYarnCalculation, patternPart);
            #region 1. Preparition: Get needed LineKeys and JacquardKeys

            Dictionary<Key16, double> courseCountForLineKey = new Dictionary<Key16, double>();
            Dictionary<Key16, double> lineUsageInKnittingRows = new Dictionary<Key16, double>();

            // Seeds the weights for the right and left margin first-course lines so later lookups
            // of these keys find an entry.
            if (vmShape.Margins.RightMargin.LineKey.Key != Key16.None.Key)
            {
                if (!courseCountForLineKey.ContainsKey(vmShape.Margins.MarginRightFirstCourseShapeLineKey))
                {
                    courseCountForLineKey.Add(vmShape.Margins.MarginRightFirstCourseShapeLineKey,
                        GetNeedlesPerShapeLine(vmShape.Margins.MarginRightFirstCourseShapeLine));
                }
            }

            if (vmShape.Margins.MarginLeftLineKey.Key != Key16.None.Key)
            {
                if (!courseCountForLineKey.ContainsKey(vmShape.Margins.MarginLeftFirstCourseShapeLineKey))
                {
                    courseCountForLineKey.Add(vmShape.Margins.MarginLeftFirstCourseShapeLineKey,
                        GetNeedlesPerShapeLine(vmShape.Margins.MarginLeftFirstCourseShapeLine));
                }
            }
            // Maps each jacquard key to the line keys it uses; every jacquard key met in the rows
            // is looked up in it by indexer.
            var jacquardLineKeys = GetJacquardLineKeys(patternPart);
            int rowtoskip = 0;

            int selectedneedles = 0;
            var needleSelection = vmShape.Margins.RightMargin.NeedleSelection;
            // Rows are skipped only when the right margin has a needle selection; otherwise
            // rowtoskip stays 0 and every row is tallied.
            if (needleSelection != Key16.Empty)
            {
                rowtoskip = vmShape.RowsToSkip;
                var needleActions = patternPart.StateData.Rows.First().GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront);
                var colors = patternPart.StateData.Rows.First().GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
                // Counts the active needles of the first row; this count later adds two per needle
                // to the right-margin total.
                for (int getneedle = 0; getneedle < colors.Length; getneedle++)
                {
                    if ((byte)needleActions.GetAt(getneedle) != (byte)NeedleActionId.Not)
                    {
                        if (!(colors.GetAt(getneedle) == ColorKeyDefinitions.INeedle))
                        {
                            selectedneedles += 1;
                        }
                    }
                }
            }

            // someV counts active needles in skipped rows.
            int someV = 0;
            foreach (IRowData rowData in patternPart.StateData.Rows)
            {
                Key16 rowGradingPositionKey = Key16.None;
                INeedleDataColorIndexFront colorCodes = rowData.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
                INeedleDataNeedleActionFront needleActions =
                    rowData.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront);
                INeedleDataShapeLineKeyLeft leftLineKeys =
                    rowData.GetOrDefault<INeedleDataShapeLineKeyLeft>(NeedleDataKind.ShapeLineKeyLeft);
                INeedleDataShapeLineKeyRight rightLineKeys =
                    rowData.GetOrDefault<INeedleDataShapeLineKeyRight>(NeedleDataKind.ShapeLineKeyRight);
                INeedleDataJacquardKey jacquardKeys = rowData.GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey);
                // Needle index walks the front colour codes; the other per-needle arrays are
                // indexed by the same position.
                for (int needleIndex = 0; needleIndex < colorCodes.Length; needleIndex += 1)
                {
                    if ((byte)needleActions.GetAt(needleIndex) != (byte)NeedleActionId.Not)
                    {
                        if (!(colorCodes.GetAt(needleIndex) == ColorKeyDefinitions.INeedle))
                        {
                            atu += 1;
                            // Needles in skipped rows are counted for the right margin and left
                            // out of every per-line tally.
                            if (rowData.RowNumber < rowtoskip)
                            {
                                someV += 1;
                                continue;
                            }

                            // The row's weighting line is the first needle whose left or right
                            // line key, left preferred, names a known line that has no weight yet.
                            // A line already weighted by an earlier row is not taken, and the
                            // search continues with the next needle.
                            if (rowGradingPositionKey.Key == Key16.None.Key)
                            {
                                if (leftLineKeys.GetAt(needleIndex).Key != Key16.None.Key
                                    || rightLineKeys.GetAt(needleIndex).Key != Key16.None.Key
                                )
                                {
                                    var shapeLineKey = leftLineKeys.GetAt(needleIndex).Key != Key16.None.Key ? leftLineKeys.GetAt(needleIndex) : rightLineKeys.GetAt(needleIndex);
                                    var z = vmShape.TableShapeLineViewModel.Items.FirstOrDefault(t => t.Key.Key == shapeLineKey.Key);
                                    if (z != null)
                                    {
                                        if (!courseCountForLineKey.ContainsKey(z.Key))
                                        {
                                            rowGradingPositionKey = z.Key;
                                            courseCountForLineKey.Add(z.Key,
                                                GetNeedlesPerShapeLine(z));
                                        }
                                    }
                                }
                            }
                            // Precedence: no colour key goes to the left margin total, then a
                            // jacquard key, then the colour key itself as line key.
                            if (colorCodes.GetAt(needleIndex).Key == Key16.None.Key)
                            {
                                summarizedPosition += 1;
                            }
                            else if (jacquardKeys.GetAt(needleIndex).Key != Key16.None.Key)
                            {
                                // Counts collect per row and are flushed after the row.
                                var jacquardKey = new Key16(jacquardKeys.GetAt(needleIndex).Key);
                                if (!countByNeedleSelection.ContainsKey(jacquardKey))
                                {
                                    countByNeedleSelection.Add(jacquardKey, 0);
                                }
                                countByNeedleSelection[jacquardKey] = countByNeedleSelection[jacquardKey] + 1;
                            }
                            else
                            {
                                if (!needlesForLineKey.ContainsKey(colorCodes.GetAt(needleIndex)))
                                {
                                    needlesForLineKey.Add(colorCodes.GetAt(needleIndex), 0);
                                }
                                needlesForLineKey[colorCodes.GetAt(needleIndex)]++;
                            }
                        }
                    }
                }

                // After each tallied row the per-row counts are multiplied by the row's line
                // weight and added to the usage totals.
                if (rowData.RowNumber >= rowtoskip)
                {
                    if (rowGradingPositionKey.Key == Key16.None.Key)
                    {
                        // With no new line found in the row, the left margin first-course line
                        // supplies the weight and is added to the weights if missing, so the
                        // lookups below always find a key.
                        rowGradingPositionKey = vmShape.Margins.MarginLeftFirstCourseShapeLineKey;
                        if (!courseCountForLineKey.ContainsKey(rowGradingPositionKey))
                        {
                            courseCountForLineKey.Add(rowGradingPositionKey, GetNeedlesPerShapeLine(vmShape.Margins.MarginLeftFirstCourseShapeLine));
                        }
                    }

                    // ToList takes a copy of the entries so the loop body can write back into the
                    // same dictionary.
                    foreach (var needlePair in countByNeedleSelection.ToList())
                    {
                        // Example: 5 needles of one jacquard key with weight 3 give 15, added to
                        // every line key that jacquard key maps to.
                        var gradLineWeight = courseCountForLineKey[rowGradingPositionKey];
                        double courseCount = needlePair.Value * gradLineWeight;
                        foreach (var key in jacquardLineKeys[needlePair.Key])
                        {
                            this.AddCountDictionaryElement(lineUsageInKnittingRows, key, courseCount);
                        }

                        // Keys stay in the dictionary with value 0, so later rows add 0 for them
                        // until counted again.
                        countByNeedleSelection[needlePair.Key] = 0;
                    }

                    foreach (var lineKeyCkeyPair in needlesForLineKey.ToList())
                    {
                        double lineCount = lineKeyCkeyPair.Value;
                        double courseCount = lineCount * courseCountForLineKey[rowGradingPositionKey];
                        this.AddCountDictionaryElement(lineUsageInKnittingRows, lineKeyCkeyPair.Key, courseCount);
                        needlesForLineKey[lineKeyCkeyPair.Key] = 0;
                    }
                }
            }

            #endregion

            #region 2. Needle Margins

            // Range attributes add their own usages on top; needles they count were already
            // tallied under their colour key above.
            Initial(vmShape, lineUsageInKnittingRows, courseCountForLineKey, patternPart, rowtoskip);

            #endregion

            #region 3. Add Margins to result

            if (summarizedPosition > 0)
            {
                if (!courseCountForLineKey.ContainsKey(vmShape.Margins.MarginLeftFirstCourseShapeLineKey))
                {
                    courseCountForLineKey.Add(vmShape.Margins.MarginLeftFirstCourseShapeLineKey, GetNeedlesPerShapeLine(vmShape.Margins.MarginLeftFirstCourseShapeLine));
                }
                // This uses summarizedPosition, the count of needles with no colour key.
                var courseCountLeft = summarizedPosition * courseCountForLineKey[vmShape.Margins.MarginLeftFirstCourseShapeLineKey];
                // All rows share the single left-margin weight here, unlike the per-row weights
                // used above.
                AddCountDictionaryElement(lineUsageInKnittingRows, vmShape.Margins.MarginLeftLineKey, courseCountLeft);
            }

            // Skipped-row needles go to the right margin line only when a right margin line key is
            // set.
            if (someV > 0)
            {
                if (vmShape.Margins.RightMargin.LineKey.Key != Key16.None.Key)
                {
                    if (!courseCountForLineKey.ContainsKey(vmShape.Margins.MarginRightFirstCourseShapeLineKey))
                    {
                        courseCountForLineKey.Add(vmShape.Margins.MarginRightFirstCourseShapeLineKey, GetNeedlesPerShapeLine(vmShape.Margins.MarginRightFirstCourseShapeLine));
                    }

                    // Example: 3 skipped rows of 20 active needles give 60; with 20 selected
                    // needles this becomes 60 + 40 = 100 before weighting.
                    someV += selectedneedles * 2;

                    var courseCountRight = someV * courseCountForLineKey[vmShape.Margins.MarginRightFirstCourseShapeLineKey];
                    AddCountDictionaryElement(lineUsageInKnittingRows, vmShape.Margins.RightMargin.LineKey, courseCountRight);
                }
            }

            #endregion

            // The collected usages are handed to SummarizeLineUsages.
            SummarizeLineUsages(vmShape, lineUsageInKnittingRows);

            // The result is the ats field as it stands after SummarizeLineUsages, not the local
            // dictionary.
            return ats;
        }

        /// <summary>
        /// Returns the cached active-needle count, running the full usage calculation first when
        /// atu is 0. A shape with no active needles leaves atu at 0, so every call recalculates. A
        /// non-zero count is returned as is until CalculateShapeLineUsages runs again.
        /// </summary>
        internal int GetTotalCourses(ISingleShapeViewModel vmShape)
        {
            if (atu != 0)
            {
                return atu;
            }

            CalculateShapeLineUsages(vmShape);
            return atu;
        }

        /// <summary>
        /// Adds usages for range attributes aimed at specific rows: for each listed row it counts
        /// active needles of the attribute's colour, weights them by the row's shape line and
        /// credits the same amount to each set key among the knitting range's Left, Right and
        /// Center.
        /// </summary>
        private void Initial(ISingleShapeViewModel vmShape, Dictionary<Key16, double> lineUsageInKnittingRows, Dictionary<Key16, double> courseCountForLineKey, IPatternElementData needleData, int vm_RowsToSkip)
        {
            var itemMargins = vmShape.ShapeDataViewModel.ShapeData.Tables.TableOfRef<ITableRefRangeAttribute>(TableKind.RangeAttribute);
            foreach (var item in itemMargins)
            {
                // Only attributes with specific target rows and both a colour key and a knitting
                // range type key are used.
                if (item.TargetRowKind == TargetRowKind.Specific)
                {
                    if (item.ColorKey.Key != Key16.None.Key && item.KnittingRangeTypeKey.Key != Key16.None.Key)
                    {
                        var knittingRange = vmShape.ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items.FirstOrDefault(x => x.Key.Key == item.KnittingRangeTypeKey.Key);
                        if (knittingRange == null)
                        {
                            // A range type with no matching knitting range stops the whole
                            // calculation with this message id.
                            throw new ArgumentNullException("IDS_msg_there_is_no_knitting_range_for_course_detection");
                        }

                        // A knitting range with none of its three keys set contributes nothing and
                        // is skipped.
                        if (knittingRange.Left.Key == Key16.None.Key
                            && knittingRange.Right.Key == Key16.None.Key
                            && knittingRange.Center.Key == Key16.None.Key)
                        {
                            continue;
                        }

                        foreach (var range in item.SpecificRows)
                        {
                            // Range rows are offset by the skipped rows; both ends are inclusive.
                            for (int rowIndex = range.From + vm_RowsToSkip; rowIndex <= range.To + vm_RowsToSkip; rowIndex += 1)
                            {
                                // Row indices here are 1-based, so row n is element n - 1; an
                                // index past the rows makes ElementAt throw.
                                var rowData = (ISimpleRowData)needleData.StateData.Rows.ElementAt(rowIndex - 1);
                                var lineKeyUsed = Key16.None;
                                var colorCodes = rowData.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
                                var needleActions = rowData.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront);
                                var leftLineKeys = rowData.GetOrDefault<INeedleDataShapeLineKeyLeft>(NeedleDataKind.ShapeLineKeyLeft);
                                var rightLineKeys = rowData.GetOrDefault<INeedleDataShapeLineKeyRight>(NeedleDataKind.ShapeLineKeyRight);
                                int needleCount = colorCodes.Length;
                                int marginNeedles = 0;
                                for (int needleIndex = 0; needleIndex < needleCount; needleIndex += 1)
                                {
                                    if ((byte)needleActions.GetAt(needleIndex) != (byte)NeedleActionId.Not)
                                    {
                                        if (!(colorCodes.GetAt(needleIndex) == ColorKeyDefinitions.INeedle))
                                        {
                                            // Only needles of the attribute's colour count, but
                                            // every active needle may supply the row's line key.
                                            if (colorCodes.GetAt(needleIndex).Key == item.ColorKey.Key)
                                            {
                                                marginNeedles += 1;
                                            }

                                            // Same line search as the main pass: first needle with
                                            // a known line key not yet weighted.
                                            if (lineKeyUsed.Key == Key16.None.Key)
                                            {
                                                if (leftLineKeys.GetAt(needleIndex).Key == Key16.None.Key
                                                    && rightLineKeys.GetAt(needleIndex).Key == Key16.None.Key)
                                                {
                                                    continue;
                                                }

                                                var shapeLineKey = leftLineKeys.GetAt(needleIndex).Key != Key16.None.Key ? leftLineKeys.GetAt(needleIndex) : rightLineKeys.GetAt(needleIndex);
                                                var lineViewModel = vmShape.TableShapeLineViewModel.Items.FirstOrDefault(t => t.Key.Key == shapeLineKey.Key);
                                                if (lineViewModel != null)
                                                {
                                                    if (!courseCountForLineKey.ContainsKey(lineViewModel.Key))
                                                    {
                                                        lineKeyUsed = lineViewModel.Key;
                                                        courseCountForLineKey.Add(lineKeyUsed, GetNeedlesPerShapeLine(lineViewModel));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Falls back to the left margin first-course line, whose weight
                                // must already be in courseCountForLineKey; otherwise the
                                // dictionary indexer throws KeyNotFoundException.
                                if (lineKeyUsed.Key == Key16.None.Key)
                                {
                                    lineKeyUsed = vmShape.Margins.MarginLeftFirstCourseShapeLineKey;
                                }

                                double courseCount = marginNeedles * courseCountForLineKey[lineKeyUsed];
                                // Each set key receives the full count, so a range with Left and
                                // Right both set adds the amount twice in total.
                                if (knittingRange.Left.Key != Key16.None.Key)
                                {
                                    AddCountDictionaryElement(lineUsageInKnittingRows, knittingRange.Left, courseCount);
                                }
                                if (knittingRange.Right.Key != Key16.None.Key)
                                {
                                    AddCountDictionaryElement(lineUsageInKnittingRows, knittingRange.Right, courseCount);
                                }
                                if (knittingRange.Center.Key != Key16.None.Key)
                                {
                                    AddCountDictionaryElement(lineUsageInKnittingRows, knittingRange.Center, courseCount);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds countToAdd to the key's total, creating the entry with that value on first use.
        /// </summary>
        private void AddCountDictionaryElement(Dictionary<Key16, double> dict, Key16 key, double countToAdd)
        {
            if (!dict.ContainsKey(key))
            {
                dict.Add(key, countToAdd);
            }
            else
            {
                dict[key] += countToAdd;
            }
        }
    }
}
