using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex;
using Lanvemex.Components;

namespace Lanvemex.Components.Business
{
    internal sealed partial class FabricPieceBusiness : IFabricPieceBusiness
    {
        private void AddGradingActivityGradingPoints(NewDimensioningParameter parameter,
            Dictionary<Guid, double> maximumOfAllMarkdowns)
        {
            var tableItemDimensioningViewModel =
                _patternViewModel.NewEditablePattern.GetDimensioningDataForInbetweenDimension(parameter);
            // Nothing to add when the pattern has no dimensioning data for this in-between
            // dimension.
            if (tableItemDimensioningViewModel == null)
            {
                return;
            }

            foreach (ISizeSpecificDimensioningViewModel dimensioningData in tableItemDimensioningViewModel
                         .SizeSpecificDimensioningViewModels)
            {
                IShapeSizeItemViewModel shapeSizeItemViewModel =
                    dimensioningData.ShapeSizeViewModel;
                // Indexing throws if the maximum markdown map lacks an entry for a shape's drawing
                // id, so the map must cover every size.
                _patternViewModel.NewEditablePattern.AddDimensionDataToSizes(tableItemDimensioningViewModel,
                    shapeSizeItemViewModel,
                    maximumOfAllMarkdowns[shapeSizeItemViewModel.Id]);
            }
        }

        private bool PreventGrowingTooBig(double value)
        {
            // True only for quarter steps up to one, compared with tolerance.
            return value.IsNearlySame(0.25d) ||
                   value.IsNearlySame(0.5d) ||
                   value.IsNearlySame(0.75d) ||
                   value.IsNearlySame(1);
        }

        private void AddPlacementsInValueRanges(ITableItemGradingPointViewModel gradingPoint)
        {
            // Only grading points with all placeholders carry placements to move.
            if (gradingPoint.AllPlaceholders == false)
            {
                return;
            }

            foreach (ISingleShapeViewModel shape in gradingPoint.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                // Copied with ToList because removing a dummy changes the collection being walked.
                foreach (IKnittingRangePlacementDataViewModel placementData in gradingPoint.GetRefPositionInfoBaseVm(shape.ShapeSizeItemViewModel)
                             .KnittingRangePlacementCollection.ToList())
                {
                    // Each dummy is added to the opposite grading point before it is removed here,
                    // so the section is never without a holder.
                    arx.GradingPointBusiness.GetMirroredGradingPoint(gradingPoint).GetRefPositionInfoBaseVm(shape.ShapeSizeItemViewModel)
                        .AddKnittingRangePlacementData(placementData.KnittingRangePlacementData);
                    gradingPoint.GetRefPositionInfoBaseVm(shape.ShapeSizeItemViewModel).RemoveKnittingRangePlacementData(placementData.KnittingRangePlacementData);
                }
            }
        }

        private void FindShapeThenInsertNewGradingPoint(ITableItemFabricPieceViewModel tableItem, bool isLeft,
            ISingleShapeViewModel shape)
        {
            ITableRefShapeLine tableRefShapeLines = shape.SingleShape.TableShapeLine;
            LineLocation lineLocation;
            if (isLeft)
            {
                lineLocation = LineLocation.LeftHalf;
            }
            else
            {
                lineLocation = LineLocation.RightHalf;
            }

            Position<double> insertLine =
                _shapeLines.GetLinePositionsForInsertForTooltip(shape.ShapeSizeItemViewModel, tableRefShapeLines, lineLocation);
            ITableItemGradingPointViewModel gradingPoint =
                tableItem.GetGradingPoints().FirstOrDefault(m => m.AllPlaceholders);
            if (gradingPoint == null)
            {
                return;
            }

            // A non-positive height leaves nothing to insert, so the outline stays unchanged.
            if (insertLine.Y <= 0.0d)
            {
                return;
            }

            ITableItemGradingPointViewModel insertNewGradingPoint =
                _patternViewModel.NewEditablePattern.InsertGradingPoint(tableItem, gradingPoint, lineLocation);
            ITableItemShapeLineViewModel shapeLineForGp = shape.TableShapeLineViewModel.Items
                .FirstOrDefault(m => m.TableItemGradingPointViewModel == gradingPoint);
            if (shapeLineForGp == null)
            {
                return;
            }

            ITableItemGradingPointViewModel insertStartPoint =
                _patternViewModel.NewEditablePattern.InsertGradingPoint(tableItem, insertNewGradingPoint, lineLocation);
            _patternViewModel.ShapeLines.AddMarksForRuby(insertNewGradingPoint, tableItem.OriginGradingPointViewModel);
            foreach (var singleShapeViewModel in tableItem.GetSingleShapeViewModels())
            {
                ITableItemShapeLineViewModel shapeLine = singleShapeViewModel.TableShapeLineViewModel.Items
                    .FirstOrDefault(m => m.TableItemGradingPointViewModel == insertStartPoint);
                // Stops at the first shape without a matching line, leaving later shapes
                // unrecalculated.
                if (shapeLine == null)
                {
                    return;
                }

                shapeLine.RecalculateAfterLinesChanged();
            }

            _patternViewModel.ShapeLines.AddMarksForRuby(GetSecondGradingPoint(shapeLineForGp), insertNewGradingPoint);
        }

        /// <summary>
        /// The grading point a shape line ends at: the one of the line that follows it among its
        /// element's lines (a line starts at its own grading point), after the last line the first.
        /// </summary>
        private static ITableItemGradingPointViewModel GetSecondGradingPoint(ITableItemShapeLineViewModel shapeLine)
        {
            var lines = shapeLine.ShapeElementViewModel.TableItemShapeLineCollection.OrderBy(line => line.SortIndex).ToList();
            int index = lines.IndexOf(shapeLine);
            return index < 0 ? null : lines[(index + 1) % lines.Count].TableItemGradingPointViewModel;
        }

        public IEnumerable<ITableItemFabricPieceViewModel> GetPossibleFabricPiecesForCombine(ITableFabricPieceViewModel fabricPieceTable, bool asLeftFabricPiece)
        {
            // The pieces CombineFabricPieces can take: it asks the same of the left and the right
            // piece (a first grading point and one with all placeholders), so both sides offer the
            // same pieces.
            return fabricPieceTable.Items.Where(item => item.OriginGradingPointViewModel != null && item.GetGradingPoints().Any(m => m.AllPlaceholders));
        }

        public ITableItemFabricPieceViewModel CombineFabricPieces(
            ITableItemFabricPieceViewModel leftFabricPieceViewModel,
            ITableItemFabricPieceViewModel rightFabricPieceViewModel, Point uiPosition)
        {
            // Returns null unless both pieces have a first grading point and a grading point with
            // all placeholders, used as the end of each outline.
            ITableItemGradingPointViewModel startLeftGp = leftFabricPieceViewModel.OriginGradingPointViewModel;
            ITableItemGradingPointViewModel endLeftGp =
                leftFabricPieceViewModel.GetGradingPoints().FirstOrDefault(m => m.AllPlaceholders);
            ITableItemGradingPointViewModel startRightGp = rightFabricPieceViewModel.OriginGradingPointViewModel;
            ITableItemGradingPointViewModel endRightGp =
                rightFabricPieceViewModel.GetGradingPoints().FirstOrDefault(m => m.AllPlaceholders);

            if (startLeftGp != null)
            {
                if (endLeftGp != null && startRightGp != null && endRightGp != null)
                {
                    return CombineFabricPieces(startLeftGp, endLeftGp, startRightGp, endRightGp, uiPosition);
                }
            }

            return null;
        }

        public ITableItemFabricPieceViewModel CombineFabricPieces(ITableItemGradingPointViewModel startLeftGp,
            ITableItemGradingPointViewModel endLeftGP, ITableItemGradingPointViewModel startRightGP,
            ITableItemGradingPointViewModel endRightGP, Point uiPosition)
        {
            ITableItemFabricPieceViewModel tableItemFabricPieceViewModelLeft = startLeftGp.FabricPieceViewModel;
            ITableItemFabricPieceViewModel tableItemFabricPieceViewModelRight = startRightGP.FabricPieceViewModel;
            // Editing stays off while the piece is built and is switched back on before marks are
            // placed per shape.
            _patternViewModel.NewEditablePattern.IsEditable = false;

            ITableRefFabricPiece tableRefFabricPiece =
                tableItemFabricPieceViewModelLeft.ShapeDataViewModel.GradingDataViewModel.GradingData.TableFabricPiece;
            var newFabricPiece = tableRefFabricPiece.CreateItem();
            newFabricPiece.Key = tableRefFabricPiece.GetNextFreeMainKey();
            var stringBuilder = new StringBuilder(string.Empty);
            stringBuilder.Append(Strings.CombineFabricPieces);
            string suffix = string.Empty;
            // Tries the plain name first, then up to 19 suffixed names; if all are taken the loop
            // ends without appending and the plain name is used even though it exists.
            for (ushort indexSuffix = 1; indexSuffix < 20; indexSuffix++)
            {
                // The suffix already starts with the base text, so the second candidate for base
                // "X" is "XX1", then "XX2".
                if (tableRefFabricPiece.Any(m => m.Description == stringBuilder + suffix))
                {
                    suffix = Strings.CombineFabricPieces + indexSuffix;
                    continue;
                }

                stringBuilder.Append(suffix);
                break;
            }

            newFabricPiece.Description = stringBuilder.ToString();
            tableItemFabricPieceViewModelLeft.UiOrientation.CopyTo(newFabricPiece.UiOrientation);
            newFabricPiece.OriginalFurther = tableItemFabricPieceViewModelLeft.OriginalFurther;
            newFabricPiece.OriginalNether = tableItemFabricPieceViewModelLeft.OriginalNether;
            newFabricPiece.OriginalCenter = tableItemFabricPieceViewModelLeft.OriginalCenter;
            newFabricPiece.OriginalNeck = tableItemFabricPieceViewModelLeft.OriginalNeck;
            newFabricPiece.OriginalAftA = tableItemFabricPieceViewModelLeft.OriginalAftA;
            newFabricPiece.OriginalFrontB = tableItemFabricPieceViewModelLeft.OriginalFrontB;
            newFabricPiece.OriginalChestA = tableItemFabricPieceViewModelLeft.OriginalChestA;
            newFabricPiece.OriginalChestC = tableItemFabricPieceViewModelLeft.OriginalChestC;
            newFabricPiece.OriginalTightA = tableItemFabricPieceViewModelLeft.OriginalTightA;
            newFabricPiece.OriginalKneeA = tableItemFabricPieceViewModelLeft.OriginalKneeA;
            newFabricPiece.OriginalBottom = tableItemFabricPieceViewModelLeft.OriginalBottom;
            newFabricPiece.OriginalHeight = tableItemFabricPieceViewModelLeft.OriginalHeight;
            newFabricPiece.OriginalCn = tableItemFabricPieceViewModelLeft.OriginalCn;
            newFabricPiece.OriginalCs = tableItemFabricPieceViewModelLeft.OriginalCs;
            newFabricPiece.OriginalCb = tableItemFabricPieceViewModelLeft.OriginalCb;
            newFabricPiece.OriginalCm = tableItemFabricPieceViewModelLeft.OriginalCm;
            tableItemFabricPieceViewModelLeft.Attributes.CopyTo(newFabricPiece.Attributes);

            // The new item is looked up again by key, because the view model list is what the rest
            // of the method works on; null is returned if it does not appear.
            bool addNewRef = tableRefFabricPiece.Add(newFabricPiece);

            ITableItemFabricPieceViewModel newTableItemFabricPieceViewModel =
                tableItemFabricPieceViewModelLeft.ShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items
                    .FirstOrDefault(m => m.Key == newFabricPiece.Key);

            if (newTableItemFabricPieceViewModel == null)
            {
                return null;
            }

            ITableRefGradingPoint tableRefGradingPoint =
                newTableItemFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint;
            var gradingPoint = tableRefGradingPoint.CreateItem();
            // The key wraps within 16 bits so each new piece gets its own start grading point key
            // counting down from the top; piece key 5 gives 0x10000 - 5 = 65531, and piece key 0
            // wraps to 0.
            gradingPoint.Key = new Key16((ushort) (0x10000 -
                                                   newTableItemFabricPieceViewModel.Key.Key));
            gradingPoint.FabricPieceKey = newTableItemFabricPieceViewModel.Key;
            gradingPoint.Replaced = true;
            gradingPoint.RefOriginGp = Guid.Empty;

            bool addSizeRel = tableRefGradingPoint.Add(gradingPoint);

            // The new piece's own start is inserted first, then the left piece along its right
            // side and the right piece along its left side, so points follow the outline order.
            this.CreateShapeParts(newTableItemFabricPieceViewModel, false, default(Position<double>), false);
            this.InsertGp(tableItemFabricPieceViewModelLeft, newTableItemFabricPieceViewModel, startLeftGp, endLeftGP,
                LineLocation.RightHalf);
            this.InsertGp(tableItemFabricPieceViewModelRight, newTableItemFabricPieceViewModel, startRightGP, endRightGP,
                LineLocation.LeftHalf);

            // Value range placements are redistributed only once both halves are in place.
            this.AddPlacementsInValueRanges(newTableItemFabricPieceViewModel, PlacementRange.All);
            _patternViewModel.NewEditablePattern.IsEditable = true;

            foreach (var singleShapeViewModel in newTableItemFabricPieceViewModel.GetSingleShapeViewModels())
            {
                _patternViewModel.NewEditablePattern.AddMarksForRuby(singleShapeViewModel, false, false, false, null);
                // Every shape is placed at the same drop position, converted to table units.
                singleShapeViewModel.SizeSpecificRuby.SetRubyPositionInCm(uiPosition.ToTableValue());
            }

            return newTableItemFabricPieceViewModel;
        }

        private void InsertGp(ITableItemFabricPieceViewModel tableItem, ITableItemFabricPieceViewModel newFabricPiece,
            ITableItemGradingPointViewModel startGP, ITableItemGradingPointViewModel endGP,
            LineLocation lineLocation)
        {
            IList<ITableItemGradingPointViewModel> gradingPointsInbetween =
                GetGradingPointsInbetweenLineSections(startGP, endGP, lineLocation == LineLocation.LeftHalf);

            Dictionary<Guid, Point> startPoints = new Dictionary<Guid, Point>();
            Key16 keyStartGp = startGP.Key;
            ushort keyStartGpKey = keyStartGp.Key;
            Key16 keyFirst = tableItem.OriginGradingPointViewModel.Key;
            // Only when the start is the piece's first grading point are shape marks offset from
            // the start; otherwise every shape starts at the origin.
            bool secondStart = keyStartGpKey == keyFirst.Key;

            foreach (ISingleShapeViewModel shape in tableItem.GetSingleShapeViewModels())
            {
                // The factor applies to edit positions of the start mark; the resulting points are
                // keyed by the shape's drawing id for the inserts below.
                var x = !secondStart
                    ? 0
                    : startGP.GetRefPositionInfoBaseVm(shape.ShapeSizeItemViewModel).AbsolutePositionInCm.X * 2.58;
                var y = !secondStart
                    ? 0
                    : startGP.GetRefPositionInfoBaseVm(shape.ShapeSizeItemViewModel).AbsolutePositionInCm.Y * 2.58;

                startPoints.Add(shape.ShapeSizeItemViewModel.Id, new Point(x, y));
            }

            var emptyKey = Key16.Empty;
            var gradingPointAssignment = new Dictionary<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>
            {
                {startGP, newFabricPiece.OriginGradingPointViewModel}
            };

            ISingleShapeViewModel s0 = tableItem.GetSingleShapeViewModel(tableItem.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);
            ISingleShapeViewModel s1 = newFabricPiece.GetSingleShapeViewModel(tableItem.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);
            for (int index = 0; index < gradingPointsInbetween.Count; index++)
            {
                var gradingPointToAdd = gradingPointsInbetween[index];
                // First throws if the current shape has no line starting at this point, so every
                // collected point must start a line in that shape.
                var firstShapeMurrow = s0.TableShapeLineViewModel.Items
                    .First(m => m.TableItemGradingPointViewModel == gradingPointToAdd);

                // A last point that lies on the opposite side is the closing corner and is not
                // copied.
                if (firstShapeMurrow.LineLocationForMainLine != lineLocation && gradingPointToAdd == gradingPointsInbetween.Last())
                {
                    break;
                }

                ITableItemGradingPointViewModel insertGradingPoint =
                    _patternViewModel.NewEditablePattern.InsertGradingPoint(newFabricPiece, firstShapeMurrow,
                        emptyKey, lineLocation, startPoints);
                // A point from the opposite side maps either to the old first grading point or to
                // the next point, depending on whether a point may follow it.
                if (firstShapeMurrow.LineLocationForMainLine != lineLocation)
                {
                    if (_patternViewModel.ShapeLines.CanInsertPointAfter(gradingPointToAdd))
                    {
                        gradingPointAssignment.Add(tableItem.OriginGradingPointViewModel, insertGradingPoint);
                    }
                    else
                    {
                        gradingPointAssignment.Add(gradingPointsInbetween[index + 1], insertGradingPoint);
                    }
                }
                else
                {
                    gradingPointAssignment.Add(gradingPointToAdd, insertGradingPoint);
                }

                // Each inserted point is chained after the previous one through its line's drawing
                // id; First throws if the new piece lacks that line.
                emptyKey = s1.TableShapeLineViewModel.Items.First(m => m.GradingPointKey == gradingPointToAdd.Key).Key;
            }

            foreach (ITableItemGradingPointViewModel markStartItem0 in tableItem.GetGradingPoints().Where(m => m.AllPlaceholders).ToList())
            {
                Point startPoint = startGP.GetRefPositionInfoBaseVm(s0.ShapeSizeItemViewModel).AbsolutePositionInCm;
                Point endPoint = endGP.GetRefPositionInfoBaseVm(s0.ShapeSizeItemViewModel).AbsolutePositionInCm;
                Point gpShapeMark0 = markStartItem0.GetRefPositionInfoBaseVm(s0.ShapeSizeItemViewModel).AbsolutePositionInCm;
                // Cross product of start→end with start→mark; its sign tells which side of the
                // joining line the mark lies on, and Convert.ToInt32 rounds so values within 0.5
                // of zero count as zero.
                int result = Convert.ToInt32((endPoint.X - startPoint.X) * (gpShapeMark0.Y - startPoint.Y) -
                                             (endPoint.Y - startPoint.Y) * (gpShapeMark0.X - startPoint.X));
                // Zero, meaning on the line or rounded to it, is taken for the left piece only, so
                // a mark on the seam is copied once and not from both pieces.
                if ((lineLocation == LineLocation.LeftHalf && result >= 0) ||
                    (lineLocation == LineLocation.RightHalf && result < 0))
                {
                    var newMark = _patternViewModel.NewEditablePattern.InsertMark(s1, markStartItem0, startPoints);
                    if (newMark != null)
                    {
                        gradingPointAssignment.Add(markStartItem0, newMark);

                        foreach (var singleShapeViewModel in tableItem.GetSingleShapeViewModels())
                        {
                            var markStartItem = singleShapeViewModel.ShapeMarks
                                .FirstOrDefault(m => ReferenceEquals(m.RefShapeMark, markStartItem0.RefGradingPoint));
                            var markEndItem = newFabricPiece.GetShape(singleShapeViewModel.SingleShape.TableShapeLine).ShapeMarks
                                .FirstOrDefault(m => ReferenceEquals(m.RefShapeMark, newMark.RefGradingPoint));
                            if (markStartItem != null && markEndItem != null)
                            {
                                markStartItem.RefShapeMark.Secondymark = markEndItem.RefShapeMark;
                            }
                        }
                    }
                }
            }

            foreach (IShapeElementViewModel shapeElement1 in s0.ShapeElementViewModelCollection.Where(m => m.IsRuby == false))
            {
                var keyPair = MapGps(shapeElement1, new Dictionary<Key16, Key16>(), newFabricPiece);
                foreach (KeyValuePair<Key16, Key16> pair in keyPair)
                {
                    // First throws if no match exists, so the null checks below never skip
                    // anything; Add throws on a grading point already assigned.
                    ITableItemGradingPointViewModel first =
                        tableItem.GetGradingPoints().First(m => m.GetRefGradingPointKey16() == pair.Key);
                    ITableItemGradingPointViewModel second =
                        newFabricPiece.GetGradingPoints().First(m => m.GetRefGradingPointKey16() == pair.Value);
                    if (first != null && second != null)
                    {
                        gradingPointAssignment.Add(first, second);
                        this.RecalculateRubiesForGp(newFabricPiece, second, startPoints);
                    }
                }
            }

            // Lines are connected before start and end are aligned, and alignment runs with
            // editing switched off so it does not trigger updates in between.
            AddAndConnectOppositeLines(gradingPointAssignment, secondStart);
            _patternViewModel.NewEditablePattern.IsEditable = false;
            AllignStartAndEnd(gradingPointAssignment);
            _patternViewModel.NewEditablePattern.IsEditable = true;

            // The end mark is taken from the first source piece that has one; a later piece never
            // overwrites it.
            if (newFabricPiece.GetEndMark() == null)
            {
                if (tableItem.GetEndMark() != null)
                {
                    if (gradingPointAssignment.TryGetValue(tableItem.GetEndMark(), out var newEndMarkGP))
                    {
                        newFabricPiece.SetGradingPointReferenceAsEndMark(newEndMarkGP.Key);
                    }
                }
            }

            // Runs last, after all assignments from points, marks and shape elements exist.
            RecalculateFirstGradingPoints(gradingPointAssignment);
        }

        private IList<ITableItemGradingPointViewModel> GetGradingPointsInbetweenLineSections(
            ITableItemGradingPointViewModel start, ITableItemGradingPointViewModel end, bool isLeft)
        {
            var targetLocation = LineLocation.LeftHalf;
            if (isLeft)
            {
                targetLocation = LineLocation.RightHalf;
            }

            var gradingPointsInbetween = new List<ITableItemGradingPointViewModel>();
            ITableItemFabricPieceViewModel tableItem = start.FabricPieceViewModel;
            ISingleShapeViewModel shape = tableItem.GetSingleShapeViewModel(tableItem.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);

            // The flag is true once the start has been passed; when start is the first grading
            // point, collecting begins with the first line.
            bool notFound = start == tableItem.OriginGradingPointViewModel;
            var shapeLineViewModels = new List<ITableItemShapeLineViewModel>();
            // Lines on one side ascend by order and the other side descends, giving one continuous
            // walk around the outline whose direction depends on the side.
            if (isLeft)
            {
                shapeLineViewModels.AddRange(shape.TableShapeLineViewModel.Items.Where(m => m.LineLocationForMainLine == targetLocation)
                    .OrderBy(m => m.SortIndex).ToList());
                shapeLineViewModels.AddRange(shape.TableShapeLineViewModel.Items.Where(m => m.LineLocationForMainLine != targetLocation)
                    .OrderByDescending(m => m.SortIndex).ToList());
            }
            else
            {
                shapeLineViewModels.AddRange(shape.TableShapeLineViewModel.Items.Where(m => m.LineLocationForMainLine != targetLocation)
                    .OrderBy(m => m.SortIndex).ToList());
                shapeLineViewModels.AddRange(shape.TableShapeLineViewModel.Items.Where(m => m.LineLocationForMainLine == targetLocation)
                    .OrderByDescending(m => m.SortIndex).ToList());
            }

            bool foundEnd = false;
            // Two passes over the ordered lines let the walk wrap past the end of the outline once
            // when the start lies after the end in line order.
            for (int index = 0; index < 4; index += 2)
            {
                foreach (ITableItemShapeLineViewModel shapeLine in shapeLineViewModels)
                {
                    if (notFound == false)
                    {
                        if (shapeLine.TableItemGradingPointViewModel.Key.Key != start.Key.Key)
                        {
                            continue;
                        }

                        notFound = true;
                        // The line leaving the start on the target side is skipped, so only points
                        // from the other side onward are collected.
                        if (shapeLine.LineLocationForMainLine == targetLocation)
                        {
                            continue;
                        }
                    }

                    // The point after the end is still added before stopping, so the result
                    // includes the line's closing point.
                    if (shapeLine.TableItemGradingPointViewModel.Key.Key == end.Key.Key)
                    {
                        foundEnd = true;
                        gradingPointsInbetween.Add(GetSecondGradingPoint(shapeLine));
                        break;
                    }

                    gradingPointsInbetween.Add(GetSecondGradingPoint(shapeLine));
                }

                // Stops after one pass when the end was found, or when the start never appeared,
                // which returns an empty list.
                if (foundEnd || !notFound)
                {
                    break;
                }
            }

            return gradingPointsInbetween;
        }
    }
}
