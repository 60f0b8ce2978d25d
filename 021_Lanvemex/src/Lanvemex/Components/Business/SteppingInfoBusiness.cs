/*
 * Turns a knitted shape's data into the display texts for its stepping annotations: one stepping
 * string per shape line, position rows for free shape marks, yarn and module texts per knitting
 * row range, total width and height with stitch-count figures, and yarn descriptions for a color
 * key. GetSteppingInfoOfShapeElement decides the order in which lines are visited and whether
 * their steps read inverted, then hands each line to GetLocationString.
 * GetKnittingRangeYarnAndModuleText reuses GetYarnString and falls back to a module label when
 * that returns empty. The iterator methods are lazy, so their work runs only while the caller
 * enumerates them.
 */
namespace Lanvemex.Components.Business
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Components.Data;
    using Components.Data.IO.KnittingElements;
    using Components.Data.PatternData;
    using Components.Data.PatternData.Shape;
    using Components.Data.PatternData.Tables;
    using Components.ViewModelFactory;
    using Lanvemex.Infrastructure.Datastructures;

    /// <summary>
    /// Stepping info of the shape lines.
    /// </summary>
    public class SteppingInfoBusiness : ISteppingInfoBusiness
    {
        /// <summary>
        /// Resolved once when the instance is created and shared by GetSteppingInfoOfShapeElement
        /// (for reference-line lookup) and GetTotalWidth (for the left and right cutting lines).
        /// </summary>
        private readonly IShapeLines shapeLinesProxy = DependencyInjectionFactory.GetInstance<IShapeLines>();

        /// <inheritdoc/>
        public IEnumerable<KeyValuePair<ITableItemShapeLineViewModel, string>> GetSteppingInfoOfShapeElement(IShapeElementViewModel shapeElementViewModel)
        {
            var proxy = DependencyInjectionFactory.GetInstance<IShaping>();
            var singleShapeVm = shapeElementViewModel.SingleShapeViewModel;
            var shapeElement = shapeElementViewModel.ShapeElement;
            var singleShape = shapeElement?.SingleShape;
            // With no single shape there is no reference line table, so the sequence ends empty.
            if (singleShape == null)
            {
                yield break;
            }

            // Grading point keys already emitted; a mirrored line whose grading point, or that
            // point's mirror, is in this list is not emitted again.
            var searchedShapeKeys = new List<Key16>();
            var shapeRefLine = singleShape.TableShapeLine;

            // Keeps only visible lines, in the element's key order; keys with no visible line in
            // the collection are dropped.
            var lines = new List<ITableItemShapeLineViewModel>();
            foreach (var key in shapeElementViewModel.ShapeLineKeys)
            {
                var shapeLine = shapeElementViewModel.TableItemShapeLineCollection.FirstOrDefault(a => a.Key.Key == key.Key && a.IsVisible);
                if (shapeLine != null)
                {
                    lines.Add(shapeLine);
                }
            }

            // The loop consumes lines location group by location group, starting with Normal
            // lines; isSort switches picking from first-match to last-match once CheckIfCheck
            // reports true.
            LineLocation currentLinelocation = LineLocation.Normal;
            bool isSort = false;
            // Every pass either removes at least one line or changes currentLinelocation, and the
            // location cycle reaches the first remaining line's own location, so the loop ends
            // once all lines are consumed.
            while (lines.Any())
            {
                var shapeLine = isSort ? lines.LastOrDefault(a => a.LineLocationForMainLine == currentLinelocation) :
                                         lines.FirstOrDefault(a => a.LineLocationForMainLine == currentLinelocation);
                // No remaining line at this location: Normal moves to LowerLine, LowerLine moves
                // to UpperLine, and UpperLine moves to whatever location the first remaining line
                // has. The pass retries without removing anything.
                if (shapeLine == null)
                {
                    if (currentLinelocation == LineLocation.Normal)
                    {
                        currentLinelocation = LineLocation.LowerLine;
                    }
                    else
                    {
                        currentLinelocation = currentLinelocation == LineLocation.UpperLine ? lines.First().LineLocationForMainLine : LineLocation.UpperLine;
                    }

                    continue;
                }

                // Finds the line the current one begins from; if that reference line is mirrored
                // but the current line is not, the location group switches before the current line
                // is emitted.
                var nextShapeLineKey = shapeLinesProxy.GetBeginRefShapeLine(shapeRefLine, shapeElement, shapeLine.Key, false);
                ITableItemShapeLineViewModel aref = singleShapeVm.TableShapeLineViewModel.Items.FirstOrDefault(a => a.Key.Key == nextShapeLineKey.Key);

                // True when the line has a mirror partner; this drives duplicate suppression,
                // removal of the partner, and the extra location label in GetLocationString.
                bool valueToDeside = shapeLine.ShapeLineMirroredViewModel != null;

                if (valueToDeside == false && aref != null)
                {
                    if (aref.ShapeLineMirroredViewModel != null)
                    {
                        if (currentLinelocation == LineLocation.Normal)
                        {
                            currentLinelocation = LineLocation.LowerLine;
                        }
                        else
                        {
                            currentLinelocation = LineLocation.UpperLine;
                        }
                    }
                }

                var gradingPoint = shapeLine.TableItemGradingPointViewModel;
                // A line is emitted unless it is hidden, or it is mirrored and its grading point
                // (or the mirror of that point) was already emitted. Hidden lines are still
                // removed below, and their keys are not recorded.
                if (!(valueToDeside && (searchedShapeKeys.Contains(gradingPoint.Key) || searchedShapeKeys.Contains(proxy.GradingPointBusiness.GetMirroredGradingPoint(gradingPoint).Key)) || shapeLine.IsHidden))
                {
                    searchedShapeKeys.Add(gradingPoint.Key);
                    yield return new KeyValuePair<ITableItemShapeLineViewModel, string>(shapeLine, SteppingInfoBusiness.GetLocationString(shapeLine, valueToDeside, isSort));
                }

                // Removing the mirror partner here means a mirrored pair is visited once, through
                // whichever member is picked first.
                if (valueToDeside)
                {
                    ITableItemShapeLineViewModel shapeLineItemMirrored = shapeLine.ShapeLineMirroredViewModel;
                    if (shapeLineItemMirrored != null)
                    {
                        lines.Remove(shapeLineItemMirrored);
                    }
                }

                lines.Remove(shapeLine);

                // Once the remaining lines satisfy CheckIfCheck, isSort stays true for the rest of
                // the loop, so later picks take the last match and their texts are built inverted.
                if (!isSort)
                {
                    isSort = this.CheckIfCheck(lines);
                }
            }
        }

        /// <summary>
        /// True only when some Normal line and some LowerLine line remain and every Normal and
        /// LowerLine line has SortIndex of at most 1. For example, Normal lines with SortIndex 0
        /// and 1 plus a LowerLine with 1 give true; any such line with SortIndex 2 gives false.
        /// Lines at other locations are not checked.
        /// </summary>
        private bool CheckIfCheck(IList<ITableItemShapeLineViewModel> lines)
        {
            if (!lines.Any())
            {
                return false;
            }

            // Returns false early when no Normal line remains or the first one already has
            // SortIndex 2 or more; the loop then checks every other Normal line.
            var currentLine = lines.FirstOrDefault(a => a.LineLocationForMainLine == LineLocation.Normal);
            if (currentLine == null || currentLine.SortIndex >= 2)
            {
                return false;
            }

            foreach (var item in lines)
            {
                if (item.LineLocationForMainLine == LineLocation.Normal)
                {
                    if (item.SortIndex > 1)
                    {
                        return false;
                    }
                }
            }

            // The same test is repeated for LowerLine lines; an empty list gives false at the top.
            currentLine = lines.FirstOrDefault(a => a.LineLocationForMainLine == LineLocation.LowerLine);
            if (currentLine == null || currentLine.SortIndex >= 2)
            {
                return false;
            }

            foreach (var item in lines)
            {
                if (item.LineLocationForMainLine == LineLocation.LowerLine)
                {
                    if (item.SortIndex > 1)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <inheritdoc/>
        public IEnumerable<string[]> GetFreeShapeMarkPositionsAndNames(ISingleShapeViewModel singleShapeViewModel)
        {
            // Produces one row per visible free mark: X text, Y text, mark code, and a unit label
            // that is empty when stored linear coordinates are used.
            var freeMarks = singleShapeViewModel.FreeTableItemShapeMarkCollection;
            if (!freeMarks.Any())
            {
                yield break;
            }

            // Without an outline of the base element no position can be solved, so nothing is
            // produced.
            var outlineShape = singleShapeViewModel.BaseShapeElementViewModel.ShapeElement.Outline;
            if (outlineShape == null)
            {
                yield break;
            }

            var gradingPointsNames = new Dictionary<ITableItemGradingPointViewModel, string>();
            var outlineShapeData = outlineShape.DataSource;
            var fabricPiece = singleShapeViewModel.FabricPieceViewModel;

            foreach (var markVm in freeMarks)
            {
                if (markVm.Visibility != ShapeMarkVisibility.Visible)
                {
                    continue;
                }

                // Stored coordinates are used only when both LinearX and LinearY are non-zero. If
                // either is zero the position is solved from the outline, so a mark stored at X 0,
                // Y 30 is solved anew.
                var solvedPosition = markVm.LinearX != 0 && markVm.LinearY != 0 ? new Position<double>(markVm.LinearX, markVm.LinearY) : outlineShapeData.ShapeSolver(markVm.StandardShape, markVm.ShapeByGradePosition, null, out var isValidEditPoint);

                // The mark's manual-position grading point is looked up in the outline's grading
                // point table; it only decides the number format below.
                var nrsc = outlineShapeData.TableOf<ITableItemGradingPointViewModel>(TableKind.GradingPoint)
                    .FirstOrDefault(a => a.Key == markVm.ManualPositionGradingPoint);
                // A found grading point whose Sp is neither P_0 nor P_1 supplies its own format
                // string; otherwise the fixed "0.0" format below is used.
                if (nrsc is { } nrscCnv && nrscCnv.Sp != GarmentSP.P_0 && nrscCnv.Sp != GarmentSP.P_1)
                {
                    // Stored linear values are printed unscaled with an empty unit. Solved values
                    // are scaled by 0.1 for cm input and labelled CM, otherwise labelled MM; for
                    // example, a solved X of 125 with cm input becomes 12.5.
                    yield return markVm.LinearX != 0 && markVm.LinearY != 0
                        ? new string[] { solvedPosition.X.ToString(nrsc.ReferenceMeasureToString()), solvedPosition.Y.ToString(nrsc.ReferenceMeasureToString()), markVm.ShapeMarkCode, string.Empty }
                        : new string[] { (solvedPosition.X * (singleShapeViewModel.ShapeInputUnit == ShapeInputUnit.cm ? 0.1 : 1.0)).ToString(nrsc.ReferenceMeasureToString()),
                                          (solvedPosition.Y * (singleShapeViewModel.ShapeInputUnit == ShapeInputUnit.cm ? 0.1 : 1.0)).ToString(nrsc.ReferenceMeasureToString()), markVm.ShapeMarkCode, singleShapeViewModel.ShapeInputUnit == ShapeInputUnit.cm ? "CM" : "MM" };
                    continue;
                }

                // Same row layout as above, formatted to one decimal; for example, a linear X of
                // 12.34 prints as "12.3".
                yield return markVm.LinearX != 0 && markVm.LinearY != 0
                    ? new string[] { solvedPosition.X.ToString("0.0"), solvedPosition.Y.ToString("0.0"), markVm.ShapeMarkCode, string.Empty }
                    : new string[] { (solvedPosition.X * (singleShapeViewModel.ShapeInputUnit == ShapeInputUnit.cm ? 0.1 : 1.0)).ToString("0.0"),
                                      (solvedPosition.Y * (singleShapeViewModel.ShapeInputUnit == ShapeInputUnit.cm ? 0.1 : 1.0)).ToString("0.0"),
                                      markVm.ShapeMarkCode, singleShapeViewModel.ShapeInputUnit == ShapeInputUnit.cm ? "CM" : "MM" };
            }
        }

        /// <inheritdoc/>
        public IEnumerable<string[]> GetKnittingRangeYarnAndModuleText(ISingleShapeViewModel singleShapeViewModel)
        {
            // Rows are collected keyed by their starting row number (From) and emitted afterwards
            // from the highest From down.
            var orderedDictionary = new AutoDictionary<int, string[]>();
            var singleShape = singleShapeViewModel.SingleShape;
            var tableRangeAttribute = singleShape.Tables.TableOfRef<ITableRefRangeAttribute>(TableKind.RangeAttribute);

            foreach (var rangeAttribute in tableRangeAttribute)
            {
                foreach (var item in rangeAttribute.SpecificRows)
                {
                    // A row whose range has neither a fill element nor a color key is skipped and
                    // gets no entry.
                    if (rangeAttribute.FillElement == new UnionKeyOrId(Guid.Empty) && rangeAttribute.ColorKey.Key == Key16.Empty.Key)
                    {
                        continue;
                    }

                    var textsOfRange = new StringBuilder();
                    var text = new StringBuilder();
                    // The first column holds the row range, such as From 10 and To 20 giving
                    // "Y10～Y20".
                    textsOfRange.Append(string.Format("Y{0}～Y{1}", item.From, item.To));
                    var formulaId = rangeAttribute.FillElement;
                    if (formulaId != new UnionKeyOrId(Guid.Empty))
                    {
                        var allocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                        // The fill element is resolved through the knitting element allocation
                        // table; if it resolves to nothing, no formula name is added.
                        var formula = allocationTable[formulaId];
                        if (formula != null)
                        {
                            text.Append(string.Format(formula.Name));
                            text.Append("　");
                        }
                    }

                    if (rangeAttribute.ColorKey.Key != Key16.Empty.Key)
                    {
                        // GetYarnString gets no prefix here, so it returns an empty string when
                        // the tables are missing or no yarn line is printed, which triggers the
                        // module label fallback.
                        var yarnText = this.GetYarnString(singleShapeViewModel.BaseShapeElementViewModel, rangeAttribute.ColorKey, null);
                        if (yarnText == string.Empty)
                        {
                            yarnText = new StringBuilder("モジュール番号実物バージョン=").Append(rangeAttribute.ColorKey.Key).ToString();
                        }

                        text.Append(yarnText);
                    }

                    // The second column joins the formula name (with a full-width space) and the
                    // yarn or module text, and may be empty only when neither part was produced.
                    orderedDictionary[item.From] = new string[] { textsOfRange.ToString(), text.ToString() };
                }
            }

            // Descending order of From: ranges starting at rows 50 and 10 are yielded as 50 first,
            // then 10.
            using (var enumerator = orderedDictionary.OrderByDescending(a => a.Key).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var value = enumerator.Current.Value;
                    yield return value;
                }
            }
        }

        /// <inheritdoc/>
        public string GetTotalWidth(IShapeElementViewModel shapeElementViewModel)
        {
            // Extension elements get no width text.
            if (shapeElementViewModel.IsExtension())
            {
                return string.Empty;
            }

            var stitchDensityVm = shapeElementViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel;
            var fabricPieceVm = shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel;
            var shapeElement = shapeElementViewModel.SingleShapeViewModel;
            // Fallback divisor, used only while the stitch density entry has no check needle
            // count; in that case the column figure is not printed.
            var totalColumnCount = 81.0;
            var isPsComp = false;
            // The stitch density entry is chosen by the fabric piece's stitch density pattern key;
            // without a match no width text is produced.
            var stiffnessTableItem = stitchDensityVm.Items.FirstOrDefault(a => a.Key.Key == fabricPieceVm.StitchDensityPatternKey.Key);
            if (stiffnessTableItem == null)
            {
                return string.Empty;
            }

            // A missing check needle count switches the output to the width line alone.
            if (!(stiffnessTableItem.NeedlesAfterKnitForChecking is { } stiffnessTableItemColumnCount))
            {
                isPsComp = true;
            }
            else
            {
                totalColumnCount = (double)stiffnessTableItemColumnCount;
            }

            // Both edges default to 0.25, so when neither cutting line is found the width
            // difference is 0.
            var currentLineWidth = 0.25;
            var nextLineWidth = 0.25;
            var lineTable = shapeElement.TableShapeLineViewModel.DataTable;
            // Left and right cutting lines of the base element give the two edges; each edge is
            // the graded X of its left-bottom position at the fabric piece's gradation index.
            var shapeLineItem = shapeLinesProxy.CuttingLineOfShapeLine(shapeElement.SingleShape.BaseShapeElement, lineTable);
            var mirroredShapeLineItem = shapeLinesProxy.RightCuttingLineOfShapeLine(shapeElement.SingleShape.BaseShapeElement, lineTable);
            if (shapeLineItem != null)
            {
                currentLineWidth = shapeLineItem.LeftBottomPosition.GradedX(fabricPieceVm.GradationIndex);
            }

            if (mirroredShapeLineItem != null)
            {
                nextLineWidth = mirroredShapeLineItem.LeftBottomPosition.GradedX(fabricPieceVm.GradationIndex);
            }

            // The width is the absolute distance between the edges, so the order of left and right
            // does not matter.
            var cc = Math.Abs(nextLineWidth - currentLineWidth);
            // Converts the width by the ratio of needles to check needles. For example, a width of
            // 400 with 70 needles and a check count of 80 gives 350.
            var acctualWidth = cc * stiffnessTableItem.Needles / totalColumnCount;

            // Non-cm input is divided by 10 so both figures are printed in cm; the example above
            // becomes 40.0 and 35.0.
            if (shapeElement.ShapeInputUnit != ShapeInputUnit.cm)
            {
                cc /= 10.0;
                acctualWidth /= 10.0;
            }

            // The first line shows the total width; the column figure is added only when the check
            // needle count exists.
            var columInfo = isPsComp ?
                string.Format(CultureInfo.CurrentCulture, "総幅{0:0.0}cm\r\n", cc) :
                string.Format(CultureInfo.CurrentCulture, "総幅{0:0.0}cm\r\n桁数（{1:0.0}）", cc, acctualWidth);

            return columInfo;
        }

        /// <summary>
        /// Builds the stepping text of one shape line from the reference line table. flag tells
        /// whether the line is mirrored and inverse whether its steps are read reversed. Each
        /// qualifying step line becomes one text line.
        /// </summary>
        private static string GetLocationString(ITableItemShapeLineViewModel shapeLine, bool flag, bool inverse)
        {
            var results = new StringBuilder();
            var singleShape = shapeLine.ShapeElementViewModel.ShapeElement.SingleShape;
            var associatedLine = singleShape == null ? null : singleShape.TableShapeLine;
            if (associatedLine == null)
            {
                return string.Empty;
            }

            var shapeElement = shapeLine.ShapeElementViewModel.ShapeElement;
            var allInfo = new StringBuilder();
            // The inverse symbol and the location label prefix only elements that are not
            // user-made; user-made elements get bare step values.
            if (!shapeElement.IsUserMade)
            {
                if (inverse)
                {
                    allInfo.Append(SteppingSymbols.Inverse);
                }

                // Unmirrored lines get a label chosen by location: one for Normal, another for
                // every other location.
                if (!flag)
                {
                    if (shapeLine.LineLocationForMainLine == LineLocation.Normal)
                    {
                        allInfo.Append("（ﾊﾞﾂﾞｰ）");
                    }
                    else
                    {
                        allInfo.Append("（殺し編み）");
                    }
                }
            }

            // Collects the element's line keys that share this line's main index, in key order.
            List<Key16> lineTemp = shapeElement.ShapeLineKeys.Where(keys => keys.MainKey == shapeLine.MainIndex).ToList();

            // The reversal cancels against the backward loop below: without inverse the keys are
            // visited last to first, with inverse first to last.
            if (inverse)
            {
                var reserselineTemp = new List<Key16> { };
                for (int i = lineTemp.Count - 1; i >= 0; i--)
                {
                    reserselineTemp.Add(lineTemp[i]);
                }

                lineTemp = reserselineTemp;
            }

            var isFirst = true;

            // Each key is resolved through the reference line table by indexer, so every key in
            // lineTemp is expected to be present there.
            for (int i = lineTemp.Count - 1; i >= 0; i--)
            {
                Key16 tkey = lineTemp[i];
                var aLineitem = associatedLine[tkey];

                // When several keys share the main index only the optional ones are described; a
                // single key is described whether optional or not.
                if (lineTemp.Count > 1)
                {
                    if (!aLineitem.IsOptional)
                    {
                        continue;
                    }
                }

                // Hemming lines and lines with zero steps produce no text and do not count as the
                // first line.
                if (!aLineitem.IsHemmingLine)
                {
                    int nTimes = 0;
                    double valuestep;
                    int ttimes;
                    var results2 = new StringBuilder();
                    int reduction = 0;

                    // Vertical stepping uses the Y stitch step and reference row height with a '／'
                    // separator; other logic uses the X stitch step and applied minimum column
                    // count with '×', plus any reduction.
                    if (shapeLine.ShapeElementViewModel.SingleShapeViewModel.SteppingLogic == SteppingLogic.Vertical)
                    {
                        if (aLineitem.StepsCount == 0)
                        {
                            continue;
                        }

                        if (inverse)
                        {
                            valuestep = -aLineitem.LineSteppingYInStitches;
                        }
                        else
                        {
                            valuestep = aLineitem.LineSteppingYInStitches;
                        }

                        ttimes = aLineitem.StepsCount;
                        if (aLineitem.ReferenceRowHeight > 0.0)
                        {
                            results2.Append('／');
                        }
                        else
                        {
                            results2.Append('／');
                        }

                        // The count is the absolute row height truncated to a whole number, so a
                        // height of 0.5 gives 0 and omits the bracketed part below.
                        if (!aLineitem.ReferenceRowHeight.Equals(0.0) || aLineitem.StepsCount != 1)
                        {
                            nTimes = (short)Math.Abs(aLineitem.ReferenceRowHeight);
                        }
                    }
                    else
                    {
                        if (aLineitem.StepsCount == 0)
                        {
                            continue;
                        }

                        if (inverse)
                        {
                            valuestep = -aLineitem.LineSteppingXInStitches;
                        }
                        else
                        {
                            valuestep = aLineitem.LineSteppingXInStitches;
                        }

                        ttimes = aLineitem.StepsCount;
                        if (aLineitem.MinColumnCountApplyed > 0)
                        {
                            results2.Append('×');
                        }
                        else
                        {
                            results2.Append('×');
                        }

                        // The count is the absolute applied minimum column count; when it is zero
                        // nTimes stays 0 and the bracketed part is omitted.
                        if (aLineitem.MinColumnCountApplyed != 0 || aLineitem.StepsCount != 1)
                        {
                            nTimes = Math.Abs(aLineitem.MinColumnCountApplyed);
                        }

                        // A reduction value is recorded only when ReductionCount is positive; a
                        // value of 0 or less is not printed.
                        if (aLineitem.ReductionCount > 0)
                        {
                            reduction = aLineitem.ReductionValue;
                        }
                    }

                    // Each described line after the first starts on a new line and repeats the
                    // prefix.
                    if (!isFirst)
                    {
                        results.AppendLine();
                    }

                    results.Append(allInfo);

                    // Compares truncation before and after scaling by 10 to detect a tenths digit.
                    // For 2.5: 20 vs 25 differ, so "2.5" is printed; for 3.0: 30 vs 30 match, so
                    // the raw value "3" is appended. Negative inverted values work the same, as
                    // -2.5 gives -20 vs -25.
                    if ((int)valuestep * 10 != (int)(valuestep * 10.0))
                    {
                        results.Append(string.Format(CultureInfo.CurrentCulture, "{0:0.0}", valuestep));
                    }
                    else
                    {
                        results.Append(valuestep);
                    }

                    // With value 2, count 4, 3 steps and '×', the line reads "2【4】3×".
                    if (nTimes != 0)
                    {
                        results.Append(string.Format("【{0:0}】{1:0}{2}", nTimes, ttimes, results2.ToString()));
                    }

                    if (reduction > 0)
                    {
                        results.Append("《減》");
                        results.Append(reduction);
                    }

                    isFirst = false;
                }
            }

            return results.ToString();
        }

        /// <inheritdoc/>
        public string GetTotalHeight(IShapeElementViewModel shapeElementViewModel)
        {
            // Extension elements get no height text.
            if (shapeElementViewModel.IsExtension())
            {
                return string.Empty;
            }

            // Fallback divisors, used only while the matching check row counts are missing; in
            // that case only the total height line is printed.
            var totalRowCount = 109.0;
            var isPsComp = false;
            var rowCount = 109.0;
            var stitchDensityVm = shapeElementViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel;
            var fabricPieceVm = shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel;
            var shapeElement = shapeElementViewModel.SingleShapeViewModel;
            // Two density entries are needed: one by the fabric piece's own pattern key, and one
            // by its parent stitch density key. An empty parent key or a missing entry gives an
            // empty text.
            var stiffnessTableItem = stitchDensityVm.Items.FirstOrDefault(a => a.Key.Key == fabricPieceVm.StitchDensityPatternKey.Key);
            if (stiffnessTableItem == null)
            {
                return string.Empty;
            }

            if (!(stiffnessTableItem.RowsAfterKnitForChecking is { } stiffnessTableItemRowCount))
            {
                isPsComp = true;
            }
            else
            {
                rowCount = (double)stiffnessTableItemRowCount;
            }

            if (fabricPieceVm.ParentStitchDensityKey.Key == Key16.Empty.Key)
            {
                return string.Empty;
            }

            var stiffnessTableItem2 = stitchDensityVm.Items.FirstOrDefault(a => a.Key.Key == fabricPieceVm.ParentStitchDensityKey.Key);
            if (stiffnessTableItem2 == null)
            {
                return string.Empty;
            }

            if (!(stiffnessTableItem2.RowsAfterKnitForChecking is { } stitchIDenseTableItemRefRowCount))
            {
                isPsComp = true;
            }
            else
            {
                totalRowCount = (double)stitchIDenseTableItemRefRowCount;
            }

            // Highest ungraded Y among left-side non-optional lines (0 if there are none), scaled
            // by parent Rows over parent check rows.
            var acctualHeight = shapeElement.TableShapeLineViewModel.DataTable
                .Where(a => a.IsLeftSide && !a.IsOptional)
                .Select(a => a.LeftBottomPosition.Y)
                .Concat(new double[] { 0 })
                .Max() * stiffnessTableItem2.Rows / totalRowCount;
            // Total height is the highest graded Y among optional lines at the current gradation,
            // or 0 if there are none.
            var totalHeight = shapeElement.TableShapeLineViewModel.DataTable
                .Where(a => a.IsOptional)
                .Select(a => a.LeftBottomPosition.GradedY(fabricPieceVm.GradationIndex))
                .Concat(new double[] { 0 })
                .Max();

            var knittedHeight = 0.0;
            // At gradation 0 the knitted height is summed line by line; other gradations use a
            // fixed actual height of 1.5 and a single ratio from the own density entry.
            if (fabricPieceVm.GradationIndex == 0)
            {
                var referenceLine = shapeElement.TableShapeLineViewModel.DataTable;
                // Finds the non-optional line whose ungraded Y equals the total height exactly; if
                // none exists the method returns null rather than an empty string.
                var shapeLineItem = referenceLine.FirstOrDefault(a => !a.IsOptional && a.LeftBottomPosition.Y.Equals(totalHeight));
                if (shapeLineItem == null)
                {
                    return null;
                }

                var isInRange = false;
                var pls = shapeElement.SingleShape.BaseShapeElement.ShapeLineKeys;
                // Walks the base element's line keys in order, looking only at lines in the same
                // group as the matched line.
                for (var i = 0; i < pls.Length; i++)
                {
                    var position = pls[i];
                    if (referenceLine[position].GroupIndex == shapeLineItem.GroupIndex)
                    {
                        var stitchDensitityKey = referenceLine[position].StitchDensityKey;
                        // Only lines with positive X stepping and a stitch density key add height.
                        // Their height is scaled by Rows over check rows; without check rows it is
                        // added unscaled and the output drops to the total height line.
                        if (referenceLine[position].LineSteppingXInStitches > 0 && stitchDensitityKey.Key != Key16.Empty.Key)
                        {
                            var stitchDensityTableItemVm = stitchDensityVm.Items
                                .FirstOrDefault(bh => bh.Key.Key == stitchDensitityKey.Key);
                            if (stitchDensityTableItemVm != null && stitchDensityTableItemVm.RowsAfterKnitForChecking is { } stitchiRc)
                            {
                                knittedHeight += referenceLine[position].Height * (stitchDensityTableItemVm.Rows / (double)stitchiRc);
                            }
                            else
                            {
                                knittedHeight += referenceLine[position].Height;
                                isPsComp = true;
                            }
                        }

                        // After the matched line's LastShapeLineKey has been passed, the next
                        // non-optional line in the group ends the walk, and that line's height has
                        // already been added.
                        if (isInRange && !referenceLine[position].IsOptional)
                        {
                            break;
                        }

                        if (position.Key == shapeLineItem.LastShapeLineKey.Key)
                        {
                            isInRange = true;
                        }
                    }
                }
            }
            else
            {
                acctualHeight = 1.5;
                knittedHeight = totalHeight * stiffnessTableItem.Rows / rowCount;
            }

            // Non-cm input is divided by 10 so all three figures print in cm.
            if (shapeElement.ShapeInputUnit != ShapeInputUnit.cm)
            {
                acctualHeight /= 10.0;
                totalHeight = totalHeight / 10.0;
                knittedHeight /= 10.0;
            }

            // The second line shows the actual height and the remainder of knitted minus actual
            // height. For example, actual 35.0 and knitted 50.0 print as "35.0:15.0".
            var rowInfo = isPsComp
                ? string.Format(CultureInfo.CurrentCulture, "総丈{0:0.0}cm\r\n", totalHeight)
                : string.Format(CultureInfo.CurrentCulture, "総丈{0:0.0}cm\r\n段数（{1:0.0}:{2:0.0}）", totalHeight, acctualHeight, knittedHeight - acctualHeight, knittedHeight);

            return rowInfo;
        }

        /// <inheritdoc/>
        public string GetYarnString(IShapeElementViewModel shapeElementViewModel, Key16 colorKey, string rowInfoWithModuleInfo = null)
        {
            // A null prefix is treated as empty, which makes both the early return and the
            // indentation below work on an empty string.
            if (rowInfoWithModuleInfo == null)
            {
                rowInfoWithModuleInfo = string.Empty;
            }

            var yarnToColorTable = shapeElementViewModel.SingleShapeViewModel.ShapeData.Tables.TableOf<ITableYarnToColorAssignment>(TableKind.YarnToColorAssignment);
            var yarnTable = shapeElementViewModel.SingleShapeViewModel.ShapeData.Tables.TableOfRef<ITableRefYarn>(TableKind.Yarn);
            // Missing tables or an empty color key return just the prefix, so a caller passing no
            // prefix gets an empty string.
            if (yarnToColorTable == null || colorKey.Key == Key16.Empty.Key || yarnTable == null)
            {
                return rowInfoWithModuleInfo;
            }

            // All yarn-to-color assignments for the color key are gathered; with a single match it
            // is printed even if PrintOn is off.
            var matchedYarnTableItems = yarnToColorTable.Where(a => a.Key.Key == colorKey.Key).ToList();
            var sbAll = new StringBuilder();
            var isfirstLine = true;

            foreach (var item in matchedYarnTableItems)
            {
                if (matchedYarnTableItems.Count <= 1 || item.PrintOn)
                {
                    if (item.YarnKey.Key != Key16.Empty.Key)
                    {
                        if (yarnTable.ContainsKey(item.YarnKey))
                        {
                            var yarnTableItem = yarnTable[item.YarnKey];
                            if (yarnTableItem != null)
                            {
                                // The first printed assignment follows the prefix directly. Each
                                // later one starts a new line indented by one full-width space per
                                // two prefix characters, rounded up, so a five-character prefix
                                // gives three spaces.
                                if (isfirstLine)
                                {
                                    sbAll.Append(rowInfoWithModuleInfo);
                                    isfirstLine = false;
                                }
                                else
                                {
                                    sbAll.AppendLine();
                                    for (int t = 0; t < rowInfoWithModuleInfo.Length; t += 2)
                                    {
                                        sbAll.Append("　");
                                    }
                                }

                                // The line holds the technique key, yarn alias, quality unit and
                                // quality in full-width brackets, threads in yarn, and the
                                // comment.
                                sbAll.Append(item.TechniqueKey);
                                sbAll.Append("　");
                                sbAll.Append(yarnTableItem.Alias);
                                sbAll.Append("（");
                                sbAll.Append(yarnTableItem.QualityUnit);
                                sbAll.Append("　");
                                sbAll.Append(yarnTableItem.Quality);
                                sbAll.Append("）");
                                sbAll.Append(yarnTableItem.ThreadsInYarn);
                                sbAll.Append("　");
                                sbAll.Append(yarnTableItem.Comment);
                            }
                        }
                    }
                }
            }

            // Empty when no assignment passed the checks, even if a prefix was given, because the
            // prefix is only written together with the first printed yarn.
            return sbAll.ToString();
        }
    }
}
