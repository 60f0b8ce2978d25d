/*
 * Joins two fabric pieces into a new one and makes smaller grading-point edits on pieces.
 * CombineFabricPieces finds each source piece's first grading point and its all-placeholders
 * point. It then builds a new piece row with a free key and description, adds a grading point and
 * shape parts for it, and calls InsertGp once per source: the left piece on the right half, the
 * right piece on the left half. InsertGp copies the points between start and end, the marks on
 * that side and the extra shape elements into the new piece. It records each source point against
 * its copy in one dictionary, which the mirroring, joining and reshaping steps then read. The
 * shared arx.IgnoreMode is set to CalculationAndRasterize while tables are filled and back to None
 * before shapes are redrawn.
 */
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
        /// <summary>
        /// Adds a dimensioning through the measurement business, then sets its correction for every
        /// size from the dictionary, keyed by the shape size's Id. The dictionary must hold an
        /// entry for each size the dimensioning lists, since its indexer throws
        /// KeyNotFoundException on a missing Id.
        /// </summary>
        private void AddGradingActivityGradingPoints(NewDimensioningParameter parameter,
            Dictionary<Guid, double> maximumOfAllMarkdowns)
        {
            var tableItemDimensioningViewModel =
                arx.MeasurementBusiness.AddDimensioning(parameter);
            // No dimensioning was made, so there is nothing to correct and no correction is set.
            if (tableItemDimensioningViewModel == null)
            {
                return;
            }

            foreach (ISizeSpecificDimensioningViewModel dimensioningData in tableItemDimensioningViewModel
                         .SizeSpecificDimensioningCollection)
            {
                IShapeSizeItemViewModel shapeSizeItemViewModel =
                    dimensioningData.ShapeSizeViewModel;
                arx.MeasurementBusiness.SetCorrectionInCm(tableItemDimensioningViewModel,
                    shapeSizeItemViewModel,
                    maximumOfAllMarkdowns[shapeSizeItemViewModel.Id]);
            }
        }

        /// <summary>
        /// True when the value is nearly one of the quarter steps 0.25, 0.5, 0.75 or 1, as
        /// IsNearlySame judges it; for example 0.5 gives true, while 0 and 1.25 are not in the
        /// list.
        /// </summary>
        private bool PreventGrowingTooBig(double value)
        {
            return value.IsNearlySame(0.25d) ||
                   value.IsNearlySame(0.5d) ||
                   value.IsNearlySame(0.75d) ||
                   value.IsNearlySame(1);
        }

        /// <summary>
        /// For a point with all placeholders, moves its knitting range placements, per size of the
        /// piece's shapes, onto the point's mirrored partner; any other point is left as it is.
        /// </summary>
        private void AddPlacementsInValueRanges(ITableItemGradingPointViewModel gradingPoint)
        {
            if (gradingPoint.AllPlaceholders == false)
            {
                return;
            }

            foreach (ISingleShapeViewModel shape in gradingPoint.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                // ToList takes a copy first because the loop removes each placement from the very
                // collection it walks, and enumerating the live collection would fail once it
                // changed.
                foreach (IKnittingRangePlacementDataViewModel placementData in gradingPoint.GetRefPositionInfoBaseVm(shape.ShapeSizeItemViewModel)
                             .KnittingRangePlacementCollection.ToList())
                {
                    // The placement is added to the mirror before it is removed here, so one of
                    // the two points holds the data at each step.
                    arx.GradingPointBusiness.GetMirroredGradingPoint(gradingPoint).GetRefPositionInfoBaseVm(shape.ShapeSizeItemViewModel)
                        .AddKnittingRangePlacementData(placementData.KnittingRangePlacementData);
                    gradingPoint.GetRefPositionInfoBaseVm(shape.ShapeSizeItemViewModel).RemoveKnittingRangePlacementData(placementData.KnittingRangePlacementData);
                }
            }
        }

        /// <summary>
        /// Adds two grading points after the piece's all-placeholders point on the chosen side,
        /// then has the shapes' lines and marks around them updated.
        /// </summary>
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

            // The last line of the base element on the chosen side gives the height; with no such
            // line the position is (0,0), whose Y of 0 ends the method below.
            Position<double> insertLine =
                shapeLines.GetLastLine(shape.SingleShape.BaseShapeElement, tableRefShapeLines, lineLocation)?.AbsolutePositionInCm ?? default(Position<double>);
            ITableItemGradingPointViewModel gradingPoint =
                tableItem.GetGradingPoints().FirstOrDefault(m => m.AllPlaceholders);
            if (gradingPoint == null)
            {
                return;
            }

            if (insertLine.Y <= 0.0d)
            {
                return;
            }

            // Two points go in a row: the first after the placeholder point, the second after that
            // first one, both on the chosen side.
            ITableItemGradingPointViewModel insertNewGradingPoint =
                this.InsertGradingPoint(tableItem, gradingPoint, lineLocation);
            ITableItemShapeLineViewModel shapeLineForGp = shape.TableShapeLineViewModel.Items
                .FirstOrDefault(m => m.TableItemGradingPointViewModel == gradingPoint);
            if (shapeLineForGp == null)
            {
                return;
            }

            ITableItemGradingPointViewModel insertStartPoint =
                this.InsertGradingPoint(tableItem, insertNewGradingPoint, lineLocation);
            this.AddMarksForRuby(insertNewGradingPoint, tableItem.OriginGradingPointViewModel);
            // In every size's shape the line that starts at the second inserted point is redrawn;
            // a size without that line ends the method there.
            foreach (var singleShapeViewModel in tableItem.GetSingleShapeViewModels())
            {
                ITableItemShapeLineViewModel shapeLine = singleShapeViewModel.TableShapeLineViewModel.Items
                    .FirstOrDefault(m => m.TableItemGradingPointViewModel == insertStartPoint);
                if (shapeLine == null)
                {
                    return;
                }

                arx.ShapesBusiness.UpdateShapeLineGeometry(shapeLine, true);
            }

            // The point where the placeholder point's line ends, found in the selected size, gets
            // its piece's marks placed anew after the insert.
            this.AddMarksForRuby(GetSecondGradingPoint(shapeLineForGp), insertNewGradingPoint);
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
            // A piece takes part only with a first grading point and a point with all
            // placeholders, the same test GetPossibleFabricPiecesForCombine uses; if any of the
            // four is missing the result is null and nothing is created.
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

        /// <summary>
        /// Builds the new piece from the left piece's settings, then fills it with points from both
        /// sources; returns null when its view model can't be found after the row is added.
        /// </summary>
        public ITableItemFabricPieceViewModel CombineFabricPieces(ITableItemGradingPointViewModel startLeftGp,
            ITableItemGradingPointViewModel endLeftGP, ITableItemGradingPointViewModel startRightGP,
            ITableItemGradingPointViewModel endRightGP, Point uiPosition)
        {
            ITableItemFabricPieceViewModel tableItemFabricPieceViewModelLeft = startLeftGp.FabricPieceViewModel;
            ITableItemFabricPieceViewModel tableItemFabricPieceViewModelRight = startRightGP.FabricPieceViewModel;
            // Recalculation and rasterizing are held back while rows are added; both exits below
            // set the mode back to None.
            arx.IgnoreMode = Ignore.CalculationAndRasterize;

            ITableRefFabricPiece tableRefFabricPiece =
                tableItemFabricPieceViewModelLeft.ShapeDataViewModel.GradingDataViewModel.GradingData.TableFabricPiece;
            var newFabricPiece = tableRefFabricPiece.CreateItem();
            // GetNextFreeMainKey gives the new row a key not yet used in the table.
            newFabricPiece.Key = tableRefFabricPiece.GetNextFreeMainKey();
            // Naming: the candidate is the builder's text followed by the current suffix, starting
            // with no suffix. A taken candidate sets the suffix to the combine text plus the loop
            // index and tries again; the first free candidate is appended. After 19 taken tries
            // the loop ends without appending, and the description is the combine text alone.
            var stringBuilder = new StringBuilder(string.Empty);
            stringBuilder.Append(Strings.CombineFabricPieces);
            string suffix = string.Empty;
            for (ushort indexSuffix = 1; indexSuffix < 20; indexSuffix++)
            {
                if (tableRefFabricPiece.Any(m => m.Description == stringBuilder + suffix))
                {
                    suffix = Strings.CombineFabricPieces + indexSuffix;
                    continue;
                }

                stringBuilder.Append(suffix);
                break;
            }

            newFabricPiece.Description = stringBuilder.ToString();
            // The new piece takes its rotation, original measurements, shape kind and stitch
            // density and yarn keys from the left piece only; the right piece supplies grading
            // points but none of these settings.
            newFabricPiece.RotationAngle = tableItemFabricPieceViewModelLeft.RotationAngle;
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
            newFabricPiece.ShapeKind = tableItemFabricPieceViewModelLeft.ShapeKind;
            newFabricPiece.StitchDensityPatternKey = tableItemFabricPieceViewModelLeft.StitchDensityPatternKey;
            newFabricPiece.StitchDensityStartKey = tableItemFabricPieceViewModelLeft.StitchDensityStartKey;
            newFabricPiece.YarnPatternKey = tableItemFabricPieceViewModelLeft.YarnPatternKey;

            bool addNewRef = tableRefFabricPiece.Add(newFabricPiece);

            // The view model is found by the new key in the piece view model table; when no item
            // there carries it, the method returns null.
            ITableItemFabricPieceViewModel newTableItemFabricPieceViewModel =
                tableItemFabricPieceViewModelLeft.ShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items
                    .FirstOrDefault(m => m.Key == newFabricPiece.Key);

            if (newTableItemFabricPieceViewModel == null)
            {
                arx.IgnoreMode = Ignore.None;
                return null;
            }

            ITableRefGradingPoint tableRefGradingPoint =
                newTableItemFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint;
            var gradingPoint = tableRefGradingPoint.CreateItem();
            // Key arithmetic: 0x10000 less the piece key, cast to ushort; piece key 3 gives 65533,
            // key 1 gives 65535.
            gradingPoint.Key = new Key16((ushort) (0x10000 -
                                                   newTableItemFabricPieceViewModel.Key.Key));
            gradingPoint.FabricPieceKey = newTableItemFabricPieceViewModel.Key;
            gradingPoint.Replaced = true;
            gradingPoint.RefOriginGp = Guid.Empty;

            bool addSizeRel = tableRefGradingPoint.Add(gradingPoint);

            // Shape parts are created before any point is copied, since InsertGp reads the new
            // piece's shapes, lines and first grading point.
            this.CreateShapeParts(newTableItemFabricPieceViewModel, false, default(Position<double>), false);
            // The left piece's points are copied onto the right half and the right piece's onto
            // the left half. The left run comes first; if it gives the new piece an end mark, the
            // right run does not add another.
            this.InsertGp(tableItemFabricPieceViewModelLeft, newTableItemFabricPieceViewModel, startLeftGp, endLeftGP,
                LineLocation.RightHalf);
            this.InsertGp(tableItemFabricPieceViewModelRight, newTableItemFabricPieceViewModel, startRightGP, endRightGP,
                LineLocation.LeftHalf);

            // ToList fixes the list of points before placements start moving between mirrored
            // points.
            foreach (var gradingPointOfNewPiece in newTableItemFabricPieceViewModel.GetGradingPoints().ToList())
            {
                this.AddPlacementsInValueRanges(gradingPointOfNewPiece);
            }
            arx.IgnoreMode = Ignore.None;

            // With the mode back at None, each size's shape line is rebuilt and placed at the drop
            // position the caller gave.
            foreach (var singleShapeViewModel in newTableItemFabricPieceViewModel.GetSingleShapeViewModels())
            {
                arx.ShapesBusiness.UpdateShapeLine(singleShapeViewModel, false, false, false, null);
                singleShapeViewModel.SingleShapeMetaDataViewModel.GradingViewPosition = new Position<double>(uiPosition.X, uiPosition.Y);
            }

            return newTableItemFabricPieceViewModel;
        }

        private void InsertGp(ITableItemFabricPieceViewModel tableItem, ITableItemFabricPieceViewModel newFabricPiece,
            ITableItemGradingPointViewModel startGP, ITableItemGradingPointViewModel endGP,
            LineLocation lineLocation)
        {
            // Points to copy: those after startGP up to the one after endGP, walked along the
            // outline in the selected size.
            IList<ITableItemGradingPointViewModel> gradingPointsInbetween =
                GetGradingPointsInbetweenLineSections(startGP, endGP, lineLocation == LineLocation.LeftHalf);

            Dictionary<Guid, Point> startPoints = new Dictionary<Guid, Point>();
            Key16 keyStartGp = startGP.Key;
            ushort keyStartGpKey = keyStartGp.Key;
            Key16 keyFirst = tableItem.OriginGradingPointViewModel.Key;
            // secondStart: the start is the source piece's first point. Only then is each size's
            // start point taken from its position, times 2.58; otherwise each is (0,0) and copies
            // keep their source positions.
            bool secondStart = keyStartGpKey == keyFirst.Key;

            foreach (ISingleShapeViewModel shape in tableItem.GetSingleShapeViewModels())
            {
                var x = !secondStart
                    ? 0
                    : startGP.GetRefPositionInfoBaseVm(shape.ShapeSizeItemViewModel).AbsolutePositionInCm.X * 2.58;
                var y = !secondStart
                    ? 0
                    : startGP.GetRefPositionInfoBaseVm(shape.ShapeSizeItemViewModel).AbsolutePositionInCm.Y * 2.58;

                startPoints.Add(shape.ShapeSizeItemViewModel.Id, new Point(x, y));
            }

            var emptyKey = Key16.Empty;
            // Records each source point against its copy, starting with the start mapped to the
            // new piece's first point. Add throws on a key already present, so each source point
            // can be entered only once.
            var gradingPointAssignment = new Dictionary<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel>
            {
                {startGP, newFabricPiece.OriginGradingPointViewModel}
            };

            // Lines are walked in the selected size's shapes of the source (s0) and the new piece
            // (s1); the other sizes follow through InsertGradingPoint, which writes every shape.
            ISingleShapeViewModel s0 = tableItem.GetSingleShapeViewModel(tableItem.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);
            ISingleShapeViewModel s1 = newFabricPiece.GetSingleShapeViewModel(tableItem.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);
            for (int index = 0; index < gradingPointsInbetween.Count; index++)
            {
                var gradingPointToAdd = gradingPointsInbetween[index];
                var firstShapeMurrow = s0.TableShapeLineViewModel.Items
                    .First(m => m.TableItemGradingPointViewModel == gradingPointToAdd);

                // The last point, when its line lies off the chosen side, is not copied.
                if (firstShapeMurrow.LineLocationForMainLine != lineLocation && gradingPointToAdd == gradingPointsInbetween.Last())
                {
                    break;
                }

                // emptyKey starts as Key16.Empty so the first copy goes first; after each copy it
                // becomes that copy's line key in s1, so the next copy follows it.
                ITableItemGradingPointViewModel insertGradingPoint =
                    this.InsertGradingPoint(newFabricPiece, firstShapeMurrow,
                        emptyKey, lineLocation, startPoints);
                // A copy from off the chosen side is not stored under its own point. It is entered
                // under the source's first point, or, for the source's last point, under the next
                // point in the list.
                if (firstShapeMurrow.LineLocationForMainLine != lineLocation)
                {
                    if (!arx.GradingPointBusiness.IsLastGradingPoint(gradingPointToAdd))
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

                emptyKey = s1.TableShapeLineViewModel.Items.First(m => m.GradingPointKey == insertGradingPoint.Key).Key;
            }

            foreach (ITableItemGradingPointViewModel markStartItem0 in tableItem.GetGradingPoints().Where(m => m.AllPlaceholders).ToList())
            {
                Point startPoint = startGP.GetRefPositionInfoBaseVm(s0.ShapeSizeItemViewModel).AbsolutePositionInCm;
                Point endPoint = endGP.GetRefPositionInfoBaseVm(s0.ShapeSizeItemViewModel).AbsolutePositionInCm;
                Point gpShapeMark0 = markStartItem0.GetRefPositionInfoBaseVm(s0.ShapeSizeItemViewModel).AbsolutePositionInCm;
                // Cross product of start→end and start→mark, rounded to an int: its sign tells
                // which side of the line start→end the mark lies on. Example: start (0,0), end
                // (0,10), mark (-2,5) gives 0·5 − 10·(−2) = 20, kept for LeftHalf; mark (2,5)
                // gives −20, kept for RightHalf. Convert.ToInt32 rounds to nearest, so results
                // from −0.5 to 0.5 become 0 and count for LeftHalf.
                int result = Convert.ToInt32((endPoint.X - startPoint.X) * (gpShapeMark0.Y - startPoint.Y) -
                                             (endPoint.Y - startPoint.Y) * (gpShapeMark0.X - startPoint.X));
                if ((lineLocation == LineLocation.LeftHalf && result >= 0) ||
                    (lineLocation == LineLocation.RightHalf && result < 0))
                {
                    // The mark is copied only into the selected size's shape s1. The loop below
                    // links, per size, the source mark's data to the copy's through Secondymark
                    // wherever both marks are found.
                    var newMark = this.InsertMark(s1, markStartItem0, startPoints);
                    if (newMark != null)
                    {
                        gradingPointAssignment.Add(markStartItem0, newMark);

                        foreach (var singleShapeViewModel in tableItem.GetSingleShapeViewModels())
                        {
                            var markStartItem = singleShapeViewModel.FreeTableItemShapeMarkCollection
                                .FirstOrDefault(m => m.TableItemGradingPointViewModel == markStartItem0);
                            var markEndItem = newFabricPiece.GetSingleShapeViewModel(singleShapeViewModel.ShapeSizeItemViewModel).FreeTableItemShapeMarkCollection
                                .FirstOrDefault(m => m.TableItemGradingPointViewModel == newMark);
                            if (markStartItem != null && markEndItem != null)
                            {
                                markStartItem.DataItem.Secondymark = markEndItem.DataItem;
                            }
                        }
                    }
                }
            }

            // Every element of the source shape except the base one is duplicated into the new
            // piece. Each returned key pair is a source point key and its copy's key; the copy is
            // mapped and shifted by the start points like the outline copies.
            foreach (IShapeElementViewModel shapeElement1 in s0.ShapeElementViewModelCollection.Where(m => m != s0.BaseShapeElementViewModel))
            {
                var keyPair = DuplicateShapeElement(shapeElement1, default(Position<double>), newFabricPiece);
                foreach (KeyValuePair<Key16, Key16> pair in keyPair)
                {
                    ITableItemGradingPointViewModel first =
                        tableItem.GetGradingPoints().First(m => m.Key == pair.Key);
                    ITableItemGradingPointViewModel second =
                        newFabricPiece.GetGradingPoints().First(m => m.Key == pair.Value);
                    if (first != null && second != null)
                    {
                        gradingPointAssignment.Add(first, second);
                        this.RecalculateRubiesForGp(newFabricPiece, second, startPoints);
                    }
                }
            }

            // Order: mirror pairs are connected first, then the start and end copies are joined to
            // the first point with calculation held back, and the mode is set back to None.
            AddAndConnectOppositeLines(gradingPointAssignment, secondStart);
            arx.IgnoreMode = Ignore.CalculationAndRasterize;
            AllignStartAndEnd(gradingPointAssignment);
            arx.IgnoreMode = Ignore.None;

            // When the new piece has no end mark yet, the copy of the source's end mark becomes it
            // by getting AllPlaceholders; nothing changes if that mark was not copied.
            if (GetEndMark(newFabricPiece) == null)
            {
                if (GetEndMark(tableItem) != null)
                {
                    if (gradingPointAssignment.TryGetValue(GetEndMark(tableItem), out var newEndMarkGP))
                    {
                        newEndMarkGP.AllPlaceholders = true;
                    }
                }
            }

            // With all copies placed, every piece holding a copy has its shapes updated.
            RecalculateFirstGradingPoints(gradingPointAssignment);
        }

        private IList<ITableItemGradingPointViewModel> GetGradingPointsInbetweenLineSections(
            ITableItemGradingPointViewModel start, ITableItemGradingPointViewModel end, bool isLeft)
        {
            // The target side is the opposite of isLeft: LeftHalf when isLeft is false, RightHalf
            // when it is true.
            var targetLocation = LineLocation.LeftHalf;
            if (isLeft)
            {
                targetLocation = LineLocation.RightHalf;
            }

            var gradingPointsInbetween = new List<ITableItemGradingPointViewModel>();
            ITableItemFabricPieceViewModel tableItem = start.FabricPieceViewModel;
            ISingleShapeViewModel shape = tableItem.GetSingleShapeViewModel(tableItem.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);

            // notFound is true once the start has been met; it starts true when the start is the
            // first point, so collecting begins at the first line.
            bool notFound = start == tableItem.OriginGradingPointViewModel;
            var shapeLineViewModels = new List<ITableItemShapeLineViewModel>();
            // With isLeft the target side's lines come first in rising sort index and the others
            // follow in falling order; otherwise the others rise first and the target side falls
            // after. The walk so goes up one side and back down the other.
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
            // index takes 0 and then 2, so the lines are walked at most twice; a second pass picks
            // up from the list head when the end lies before the start.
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
                        // The start's own line on the target side is skipped; its line on the
                        // other side is taken.
                        if (shapeLine.LineLocationForMainLine == targetLocation)
                        {
                            continue;
                        }
                    }

                    // Each line taken adds the point it ends at; on the end's line that is the
                    // point after the end, and the walk stops. Example: one element with lines
                    // starting at P1, P2, P3, start P1, end P2: P1's line adds P2, P2's line adds
                    // P3 and stops, giving [P2, P3].
                    if (shapeLine.TableItemGradingPointViewModel.Key.Key == end.Key.Key)
                    {
                        foundEnd = true;
                        gradingPointsInbetween.Add(GetSecondGradingPoint(shapeLine));
                        break;
                    }

                    gradingPointsInbetween.Add(GetSecondGradingPoint(shapeLine));
                }

                // The walk stops after the first pass if the end was reached or the start was
                // never met.
                if (foundEnd || !notFound)
                {
                    break;
                }
            }

            return gradingPointsInbetween;
        }

        // The members below are the ones the combination above calls and no piece holds, written
        // from their calls.

        /// <summary>
        /// A new grading point after the given one on the side: made on the line that starts at it
        /// in the piece's shape of the selected size, halfway along it, not mirrored.
        /// </summary>
        private ITableItemGradingPointViewModel InsertGradingPoint(ITableItemFabricPieceViewModel fabricPiece,
            ITableItemGradingPointViewModel gradingPoint, LineLocation lineLocation)
        {
            var shape = fabricPiece.GetSingleShapeViewModel(fabricPiece.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);
            // A line of the point on the requested side is preferred; any line of the point is the
            // fallback, and no shape or line gives null.
            var shapeLine = shape?.TableShapeLineViewModel.Items.FirstOrDefault(m => m.TableItemGradingPointViewModel == gradingPoint && m.LineLocationForMainLine == lineLocation)
                            ?? shape?.TableShapeLineViewModel.Items.FirstOrDefault(m => m.TableItemGradingPointViewModel == gradingPoint);
            return shapeLine == null ? null : arx.ShapesBusiness.CreateGradingPointForShapeLine(shapeLine, 0.5d, 0.5d, false);
        }

        /// <summary>
        /// The grading point of a line of another piece copied into the piece: a new point of the
        /// grading table for it, and in each of its shapes a main line of that point on the side,
        /// after the given line (first where none is given), at the source point's place in that
        /// size less the size's start point, with the source line's stepping height.
        /// </summary>
        private ITableItemGradingPointViewModel InsertGradingPoint(ITableItemFabricPieceViewModel fabricPiece,
            ITableItemShapeLineViewModel sourceShapeLine, Key16 afterLineKey, LineLocation lineLocation, Dictionary<Guid, Point> startPoints)
        {
            var gradingPointTable = fabricPiece.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint;
            var newGradingPoint = gradingPointTable.CreateItem();
            // The point row is added before the lines, so each line can refer to its key.
            newGradingPoint.Key = gradingPointTable.GetNextFreeMainKey();
            newGradingPoint.FabricPieceKey = fabricPiece.Key;
            gradingPointTable.Add(newGradingPoint);

            foreach (ISingleShapeViewModel shape in fabricPiece.GetSingleShapeViewModels())
            {
                var shapeLineTable = shape.SingleShape.TableShapeLine;
                var element = shape.SingleShape.BaseShapeElement;
                if (element == null)
                {
                    continue;
                }

                // The flag is false for Key16.Empty, which puts the first copy at the start of the
                // side; later copies go after the given line.
                Key16 newLineKey = shapeLines.InsertMainLine(element, shapeLineTable, afterLineKey, !afterLineKey.Equals(Key16.Empty), lineLocation, false);
                var newLine = shapeLineTable.FirstOrDefault(m => m.Key == newLineKey);
                if (newLine == null)
                {
                    continue;
                }

                // Example: source at (12, 30) and start point (2, 5) give (10, 25). No position
                // for the size gives (0,0), and a size missing from startPoints leaves start at
                // (0,0).
                Point source = sourceShapeLine.TableItemGradingPointViewModel.GetRefPositionInfoBaseVm(shape.ShapeSizeItemViewModel)?.AbsolutePositionInCm ?? default(Point);
                startPoints.TryGetValue(shape.ShapeSizeItemViewModel.Id, out Point start);
                newLine.GradingPointKey = newGradingPoint.Key;
                newLine.AbsolutePositionInCm = new Position<double>(source.X - start.X, source.Y - start.Y);
                newLine.LineData.SteppingHeightDraft = sourceShapeLine.DataItem.LineData.SteppingHeightDraft;
            }

            // The point is looked up among the piece's view models; the result is null if none
            // carries the new key.
            return fabricPiece.GetGradingPoints().FirstOrDefault(m => m.Key == newGradingPoint.Key);
        }

        /// <summary>
        /// A shape mark of another piece copied onto the shape: a mark point of the shape at the
        /// source mark's place in that size less the size's start point, not mirrored.
        /// </summary>
        private ITableItemGradingPointViewModel InsertMark(ISingleShapeViewModel shape, ITableItemGradingPointViewModel sourceMark, Dictionary<Guid, Point> startPoints)
        {
            var sourceInfo = sourceMark.GetRefPositionInfoBaseVm(shape.ShapeSizeItemViewModel);
            if (sourceInfo == null)
            {
                return null;
            }

            // A size missing from startPoints leaves start at (0,0), so the copy keeps the
            // source's place.
            startPoints.TryGetValue(shape.ShapeSizeItemViewModel.Id, out Point start);
            return arx.ShapesBusiness.CreateGradingPointForShapeMark(shape, sourceInfo.AbsolutePositionInCm.X - start.X, sourceInfo.AbsolutePositionInCm.Y - start.Y, false, default(MarkContentKind));
        }

        /// <summary>
        /// The marks of the shapes of the points' piece placed again after a point came between
        /// the two (the single shape business's <c>UpdateGradingPointMarks</c>).
        /// </summary>
        private void AddMarksForRuby(ITableItemGradingPointViewModel gradingPoint, ITableItemGradingPointViewModel otherGradingPoint)
        {
            // Either point may be null; the first non-null one decides the piece, and with both
            // null nothing happens.
            var fabricPiece = (gradingPoint ?? otherGradingPoint)?.FabricPieceViewModel;
            if (fabricPiece == null)
            {
                return;
            }

            foreach (ISingleShapeViewModel shape in fabricPiece.GetSingleShapeViewModels())
            {
                arx.ShapesBusiness.UpdateGradingPointMarks(shape);
            }
        }

        /// <summary>
        /// A point copied with an element placed as the other copies: its place in each size of
        /// the piece less the size's start point.
        /// </summary>
        private void RecalculateRubiesForGp(ITableItemFabricPieceViewModel fabricPiece, ITableItemGradingPointViewModel gradingPoint, Dictionary<Guid, Point> startPoints)
        {
            foreach (ISingleShapeViewModel shape in fabricPiece.GetSingleShapeViewModels())
            {
                var positionInfo = gradingPoint.GetRefPositionInfoBaseVm(shape.ShapeSizeItemViewModel);
                // Sizes without a position or start point are left unshifted; for example (14, 9)
                // with start (4, 4) becomes (10, 5).
                if (positionInfo == null || !startPoints.TryGetValue(shape.ShapeSizeItemViewModel.Id, out Point start))
                {
                    continue;
                }

                Point position = positionInfo.AbsolutePositionInCm;
                positionInfo.AbsolutePositionInCm = new Point(position.X - start.X, position.Y - start.Y);
            }
        }

        /// <summary>
        /// The mirror pairs of the source points carried over: where a source point and its mirror
        /// partner both have a copy, the copies are mirrored too (the grading point business's
        /// <c>MirrorTo</c>). A second start (the source's first point) keeps its own partner.
        /// </summary>
        private void AddAndConnectOppositeLines(Dictionary<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> gradingPointAssignment, bool secondStart)
        {
            foreach (var pair in gradingPointAssignment.ToList())
            {
                // With a second start, the source's first point is not mirrored here.
                if (secondStart && pair.Key == pair.Key.FabricPieceViewModel.OriginGradingPointViewModel)
                {
                    continue;
                }

                var mirrored = arx.GradingPointBusiness.GetMirroredGradingPoint(pair.Key);
                // The copy must not have a mirror yet: once A′ is mirrored to B′ for pair A→A′,
                // the visit of B→B′ skips if MirrorTo leaves B′ reporting a mirror.
                if (mirrored != null && gradingPointAssignment.TryGetValue(mirrored, out var mirroredCopy) && arx.GradingPointBusiness.GetMirroredGradingPoint(pair.Value) == null)
                {
                    arx.GradingPointBusiness.MirrorTo(pair.Value, mirroredCopy);
                }
            }
        }

        /// <summary>
        /// The copies of the source outlines' first and last points put on one level with the new
        /// piece's first point: joined to it vertically (the grading point business's
        /// <c>JoinGradingPoints</c>).
        /// </summary>
        private void AllignStartAndEnd(Dictionary<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> gradingPointAssignment)
        {
            foreach (var pair in gradingPointAssignment)
            {
                var origin = pair.Value.FabricPieceViewModel.OriginGradingPointViewModel;
                // A copy that is the new piece's first point can't be joined to itself, and a
                // piece without a first point has nothing to join to.
                if (origin == null || pair.Value == origin)
                {
                    continue;
                }

                if (arx.GradingPointBusiness.IsFirstGradingPoint(pair.Key) || arx.GradingPointBusiness.IsLastGradingPoint(pair.Key))
                {
                    arx.GradingPointBusiness.JoinGradingPoints(origin, pair.Value, false);
                }
            }
        }

        /// <summary>
        /// The piece's end mark: its grading point with all placeholders, the end of its outline
        /// as the combination takes it.
        /// </summary>
        private static ITableItemGradingPointViewModel GetEndMark(ITableItemFabricPieceViewModel fabricPiece)
        {
            return fabricPiece.GetGradingPoints().FirstOrDefault(m => m.AllPlaceholders);
        }

        /// <summary>
        /// The shapes of the pieces the copies belong to updated with their points placed anew.
        /// </summary>
        private void RecalculateFirstGradingPoints(Dictionary<ITableItemGradingPointViewModel, ITableItemGradingPointViewModel> gradingPointAssignment)
        {
            // Distinct updates each piece once, however many copies it holds.
            foreach (var fabricPiece in gradingPointAssignment.Values.Select(m => m.FabricPieceViewModel).Distinct())
            {
                foreach (ISingleShapeViewModel shape in fabricPiece.GetSingleShapeViewModels())
                {
                    arx.ShapesBusiness.UpdateShapeLine(shape, true, true, true, null);
                }
            }
        }
    }
}
