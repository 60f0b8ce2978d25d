/*
 * Gives shape elements unique, translated names and flags shape lines whose outline segments
 * cross. It also turns a dragged grading point into a scale plus a shift of the point's grading
 * point grouping. HandleLineCrossing turns each line's distance into an integer point and chains
 * the upper and lower lines from a shared base point into segments. It then marks every line whose
 * segment takes part in an intersection. Both LastHandleGradingPointMove overloads work out a new
 * extent for the grouping along one axis and pass it to MoveHorizontally or MoveVertically, which
 * scale the grouping and then move each point with its dependents, all through the shared aub and
 * aud fields.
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
using Lanvemex.Infrastructure.Graphics;
using Vector2d = Lanvemex.Infrastructure.Graphics.IntVector2d;
using Lanvemex;
using Lanvemex.Vision;

namespace A
{
    /// <summary>
    /// Implements the 'Basic' variant of shape graduation module business logic.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        #region ISingleShapeBusiness Members

        /// <summary>
        /// Gets the name of the shape element.
        /// </summary>
        /// <param name="singleShape">The single shape.</param>
        /// <param name="shapeElementType">Type of the shape element.</param>
        /// <returns>The name of the shape element</returns>
        public string GetShapeElementName(ISingleShape singleShape, ShapeElementType shapeElementType)
        {
            // The None type gets no name at all. Any other type without a case below passes on
            // with an empty base, so its name is just the suffix.
            if (shapeElementType == ShapeElementType.None)
                return string.Empty;

            var stringBuilder = new StringBuilder();

            string part = string.Empty;
            switch (shapeElementType)
            {
                case ShapeElementType.Base:
                    part = Properties.Resources.String_ShapePartName_Base;
                    break;
                case ShapeElementType.Neck:
                    part = Properties.Resources.String_ShapePartName_Neck;
                    break;
                case ShapeElementType.Gore:
                    part = Properties.Resources.String_ShapePartName_Gore;
                    break;
                case ShapeElementType.GoreInvers:
                    part = Properties.Resources.String_ShapePartName_GoreInverse;
                    break;
                case ShapeElementType.Hole:
                    part = Properties.Resources.String_ShapePartName_Hole;
                    break;
                case ShapeElementType.Inside:
                    part = Properties.Resources.String_ShapePartName_Inside;
                    break;
                case ShapeElementType.Dart:
                    part = Properties.Resources.String_ShapePartName_Dart;
                    break;
            }
            // An empty key never reaches the translation lookup, so an unmapped type leaves the
            // builder empty.
            if (!string.IsNullOrEmpty(part))
                stringBuilder.Append(Lanvemex.Translation.TranslationManager.GetTextByGID(part));

            string suffix = string.Empty;
            // Tries the bare name first, then the name with two spaces and 1, 2, ... appended, and
            // keeps the first one no element in AllShapeElements already has. Example: with "Neck"
            // and "Neck  1" taken, "Neck  2" is returned. If every candidate up to the loop bound
            // is taken, the loop ends without appending and the bare name is returned.
            for (ushort i = 1; i < short.MaxValue; ++i)
            {
                // The candidate is rebuilt from the builder on every check, so the builder holds
                // only the translated base until the chosen suffix is appended.
                if (singleShape.AllShapeElements.Any(p => p.Name == stringBuilder.ToString() + suffix))
                {
                    // The suffix set here is only tested on the next pass, so suffix number i is
                    // checked in iteration i + 1.
                    suffix = "  " + i;
                    continue;
                }

                stringBuilder.Append(suffix);
                break;
            }

            return stringBuilder.ToString();
        }

        #endregion

        /// <summary>
        /// Marks every shape line of the element whose segment intersects another segment of the
        /// outline with ShapeLineErrorState.LineCrossing. Each line's distance, rounded to three
        /// decimals, becomes an integer vertex in thousandths, and lines in MainIndex order are
        /// joined into segments that start at the base line's distance. The method sets error
        /// states here and never clears them.
        /// </summary>
        private void HandleLineCrossing(IShapeElementViewModel shapeElementViewModel)
        {
            // Maximum distance for the main line
            Position<double> mainMaximumDistance;
            // Without an element type there is no base line to start from, so the start point is
            // set to double.MaxValue. The range check below then returns before any segment is
            // built as soon as either chain has a line.
            if (shapeElementViewModel.ShapeElementType == ShapeElementType.None)
            {
                mainMaximumDistance = new Position<double>(double.MaxValue, double.MaxValue);
            }
            else
            {
                // Picks the base line with the highest MainIndex among those without a fabric edge
                // type; the next line does the same among those with one and is used only when the
                // first finds nothing.
                var baseShapeLineViewModel = shapeElementViewModel.TableItemShapeLineCollection.Where(shapeLine => shapeLine.ShapeMainLineType == ShapeMainLineType.BaseLine).OrderBy(l => l.MainIndex).LastOrDefault(p => p.TableItemFabricEdgeTypeValue == FabricEdgeTypeValue.None);
                var baseShapeLineViewModel2 = shapeElementViewModel.TableItemShapeLineCollection.Where(shapeLine => shapeLine.ShapeMainLineType == ShapeMainLineType.BaseLine).OrderBy(l => l.MainIndex).LastOrDefault(p => p.TableItemFabricEdgeTypeValue != FabricEdgeTypeValue.None);

                if (baseShapeLineViewModel != null)
                    mainMaximumDistance = GetDistance(baseShapeLineViewModel);
                else if (baseShapeLineViewModel2 != null)
                    mainMaximumDistance = GetDistance(baseShapeLineViewModel2);
                else
                    mainMaximumDistance = new Position<double>(double.MaxValue, double.MaxValue);

                // Rounding to three decimals matches the factor of 1000 used for the integer
                // vertices below, so 12.34567 becomes 12.346 and then 12346.
                mainMaximumDistance = new Position<double>(Math.Round(mainMaximumDistance.X, 3), Math.Round(mainMaximumDistance.Y, 3));
            }

            var upperShapeLines = new List<LineWithViewModel>();
            var lowerShapeLines = new List<LineWithViewModel>();

            // Both chains start at the same base point. These entries carry no view model and
            // never get a segment; they only give the first real line its start vertex.
            var frontMainLineWithViewModel = new LineWithViewModel(null, mainMaximumDistance);
            upperShapeLines.Add(frontMainLineWithViewModel);
            var lastMainLineWithViewModel = new LineWithViewModel(null, mainMaximumDistance);
            lowerShapeLines.Add(lastMainLineWithViewModel);

            // Sorts lines into the upper or lower chain by LineLocationForMainLine. Within each
            // chain lines follow MainIndex order, which fixes the order of the segments.
            foreach (LineLocation location in Enum.GetValues(typeof(LineLocation)))
            {
                List<LineWithViewModel> selectedLines;

                switch (location)
                {
                    case LineLocation.UpperLine:
                        selectedLines = upperShapeLines;
                        break;
                    case LineLocation.LowerLine:
                        selectedLines = lowerShapeLines;
                        break;
                    default:
                        // There is no third location
                        continue;
                }

                foreach (var shapeLine in shapeElementViewModel.TableItemShapeLineCollection.Where(shapeLine => shapeLine.LineLocationForMainLine == location).OrderBy(p => p.MainIndex))
                {
                    var shapeLineDistance = GetDistance(shapeLine);
                    shapeLineDistance = new Position<double>(Math.Round(shapeLineDistance.X, 3), Math.Round(shapeLineDistance.Y, 3));
                    var currentLineWithViewModel = new LineWithViewModel(shapeLine, shapeLineDistance);

                    selectedLines.Add(currentLineWithViewModel);
                }
            }

            // Each segment runs from the previous line's point to this line's point and is stored
            // on the later line, so every chain line owns the segment that ends at its own point.
            var upperLinesCountMinusOne = upperShapeLines.Count - 1;
            for (int lineIndex = 0; lineIndex < upperLinesCountMinusOne; lineIndex++)
            {
                var line1 = upperShapeLines[lineIndex];
                var line2 = upperShapeLines[lineIndex + 1];

                // Distances beyond 1,000,000 would overflow int once multiplied by 1000, since int
                // holds about 2.1 billion. The double.MaxValue start point also lands here. The
                // whole check is then dropped, not just this pair, so no line gets marked.
                if (Math.Abs(line1.Distance.X) > 1000000.0 || Math.Abs(line1.Distance.Y) > 1000000.0 || Math.Abs(line2.Distance.X) > 1000000.0 || Math.Abs(line2.Distance.Y) > 1000000.0)
                    return;

                // Example: a distance of (1.235, -0.5) gives the vertex (1235, -500); the cast
                // truncates toward zero.
                var vertex1 = new Vector2d((int)(line1.Distance.X * 1000.0), (int)(line1.Distance.Y * 1000.0));
                var vertex2 = new Vector2d((int)(line2.Distance.X * 1000.0), (int)(line2.Distance.Y * 1000.0));
                line2.Segment = new TaggedIntLineSegment2d<int>(vertex1, vertex2, 0, 0f, 0f);
            }

            var lowerLinesCountMinusOne = lowerShapeLines.Count - 1;
            for (int lineIndex = 0; lineIndex < lowerLinesCountMinusOne; lineIndex++)
            {
                var line1 = lowerShapeLines[lineIndex];
                var line2 = lowerShapeLines[lineIndex + 1];

                if (Math.Abs(line1.Distance.X) > 1000000.0 || Math.Abs(line1.Distance.Y) > 1000000.0 || Math.Abs(line2.Distance.X) > 1000000.0 || Math.Abs(line2.Distance.Y) > 1000000.0)
                    return;

                var vertex1 = new Vector2d((int)(line1.Distance.X * 1000.0), (int)(line1.Distance.Y * 1000.0));
                var vertex2 = new Vector2d((int)(line2.Distance.X * 1000.0), (int)(line2.Distance.Y * 1000.0));
                // Lower segments point from the later line back to the earlier one, so once the
                // lower chain is appended in reverse below, its segments run in the same direction
                // as the upper ones.
                line2.Segment = new TaggedIntLineSegment2d<int>(vertex2, vertex1, 0, 0f, 0f);
            }

            // The first entry of each list is the shared main line without a segment and is left
            // out, so the upper chain and the reversed lower chain form one loop.
            var lineSegments = new List<LineWithViewModel>(upperShapeLines.Count + lowerShapeLines.Count - 1);
            for (int i = 1; i < upperShapeLines.Count; i++)
            {
                lineSegments.Add(upperShapeLines[i]);
            }
            for (int i = lowerShapeLines.Count - 1; i >= 1; i--)
            {
                lineSegments.Add(lowerShapeLines[i]);
            }

            var intLine2dSegments = new List<TaggedIntLineSegment2d<int>>();
            var numberOfLines = lineSegments.Count;
            // Each segment's tag is its index in lineSegments, which is how SegId1 and SegId2 of
            // an intersection lead back to a line below.
            for (int i = 0; i < numberOfLines; i++)
            {
                lineSegments[i].Segment.Tag = i;
            }

            for (int i = 0; i < numberOfLines; i++)
            {
                intLine2dSegments.Add(lineSegments[i].Segment);
            }

            List<TaggedRatIntersection2d> intersections;
            Lanvemex.Components.Infrastructure.Algorithms.IntLines.CalculateTaggedIntersections.CalculateAllIntersections(intLine2dSegments, out intersections, null);

            // Each intersection marks both of its segments. Ids outside the list's range and
            // entries without a view model are skipped, and a line in several crossings is simply
            // marked again.
            foreach (var intersection in intersections)
            {
                var segmentId1 = intersection.SegId1;
                var segmentId2 = intersection.SegId2;

                if (segmentId1 >= 0 && segmentId1 < numberOfLines)
                {
                    if (lineSegments[segmentId1].ShapeLineViewModel != null)
                        lineSegments[segmentId1].ShapeLineViewModel.ErrorState = ShapeLineErrorState.LineCrossing;
                }

                if (segmentId2 >= 0 && segmentId2 < numberOfLines)
                {
                    if (lineSegments[segmentId2].ShapeLineViewModel != null)
                        lineSegments[segmentId2].ShapeLineViewModel.ErrorState = ShapeLineErrorState.LineCrossing;
                }
            }
        }

        /// <summary>
        /// Turns a drag along one axis into a new extent for the grading point grouping, using the
        /// old and new reference positions. Returns false when a checked view model is null, when
        /// the mouse move almost equals the reference shift, or when the ratio is not finite;
        /// otherwise it scales and shifts the grouping and returns true. oldRefPositionInfo and
        /// newRefPositionInfo are read directly and must not be null.
        /// </summary>
        private bool LastHandleGradingPointMove(ITableItemGradingPointViewModel gradingPointViewModel, ITableItemGradingPointViewModel lastSelectedGradingPointViewModel, bool isHorizontalMoved, double mousePosInMm, ITableItemRefPositionInfoBaseViewModel newRefPositionInfo, ITableItemRefPositionInfoBaseViewModel oldRefPositionInfo, int gradeTableLeadIndex)
        {
            bool isGradingPointMoveHandled = false;

            if (gradingPointViewModel == null || lastSelectedGradingPointViewModel == null || gradingPointViewModel.GradingPointGroupingViewModel == null)
                return isGradingPointMoveHandled;
            ITableItemGradingPointGroupingViewModel changedGradingPointGrouping = gradingPointViewModel.GradingPointGroupingViewModel;

            if (isHorizontalMoved)
            {
                // Example for this branch: old X 10 and new X 8 give 2. A mouse move of 3 gives a
                // ratio of 1.5, so a grouping 4 wide targets 6, and without a partner point lphr
                // is 8 - (3 - 2) / 2 = 7.5.
                var shapeReferenceDiffMousePos = oldRefPositionInfo.AbsolutePositionXInCm - newRefPositionInfo.AbsolutePositionXInCm;

                if (!GeometricalOperationsHelper.AreAlmostEqual(mousePosInMm, shapeReferenceDiffMousePos))
                {
                    var layoutCoordPair = this.aub.GradingPointGroupingBusiness.GetSurroundingRectangleForSize(this.aud, gradingPointViewModel.GradingPointGroupingViewModel, true);
                    // Width of the grouping's surrounding rectangle for the current size; the
                    // target width is this width times the ratio of mouse move to reference shift.
                    double layoutGraspedRefPosDiff = layoutCoordPair.Item2.X - layoutCoordPair.Item1.X;

                    // A zero reference shift with a non-zero mouse move gives an infinite ratio
                    // and ends the handling with false.
                    double relation = mousePosInMm / shapeReferenceDiffMousePos;

                    // rare case in exact testcase 
                    if (double.IsNaN(relation) || double.IsInfinity(relation) || double.IsNegativeInfinity(relation))
                        return false;

                    double diffShapeReference = layoutGraspedRefPosDiff * relation;

                    ITableItemRefPositionInfoBaseViewModel firstShapeReferenceInfo;
                    // Another point of the same grouping with the same shape element type becomes
                    // the anchor; its current X is the value MoveHorizontally measures the
                    // follow-up shift from.
                    var lgp = changedGradingPointGrouping.GradingPointCollection.FirstOrDefault(lg => ((lg != gradingPointViewModel) && (GetShapeElementType(lg) == GetShapeElementType(gradingPointViewModel))));
                    double lphr;
                    if (lgp != null)
                    {
                        firstShapeReferenceInfo = lgp.GetRefPositionInfoBaseVm(this.aud.ShapeSizeItemViewModel);

                        lphr = firstShapeReferenceInfo.AbsolutePositionXInCm;
                    }
                    else
                    {
                        firstShapeReferenceInfo = newRefPositionInfo;

                        // Without such a point the anchor is the new reference, offset by half of
                        // the part of the mouse move that the reference shift did not cover.
                        lphr = firstShapeReferenceInfo.AbsolutePositionXInCm - (mousePosInMm - shapeReferenceDiffMousePos) / 2.0;
                    }

                    this.MoveHorizontally(diffShapeReference, layoutGraspedRefPosDiff, changedGradingPointGrouping, lphr, firstShapeReferenceInfo, gradeTableLeadIndex);

                    isGradingPointMoveHandled = true;
                }
            }
            else
            {
                // The vertical branch repeats the horizontal one on Y and ends in MoveVertically.
                double shapeReferenceDiff = oldRefPositionInfo.AbsolutePositionYInCm - newRefPositionInfo.AbsolutePositionYInCm;

                if (!GeometricalOperationsHelper.AreAlmostEqual(mousePosInMm, shapeReferenceDiff))
                {
                    var layoutCoordPair = this.aub.GradingPointGroupingBusiness.GetSurroundingRectangleForSize(this.aud, gradingPointViewModel.GradingPointGroupingViewModel, true);
                    double layoutGraspedRefPosDiff = layoutCoordPair.Item2.Y - layoutCoordPair.Item1.Y;

                    double relation = mousePosInMm / shapeReferenceDiff;

                    if (double.IsNaN(relation) || double.IsInfinity(relation) || double.IsNegativeInfinity(relation))
                        return false;

                    double diffShapeReference = layoutGraspedRefPosDiff * relation;

                    ITableItemRefPositionInfoBaseViewModel firstShapeReferenceInfo;
                    var lgp = changedGradingPointGrouping.GradingPointCollection.FirstOrDefault(lg => ((lg != gradingPointViewModel) && (GetShapeElementType(lg) == GetShapeElementType(gradingPointViewModel))));
                    double lphr;
                    if (lgp != null)
                    {
                        firstShapeReferenceInfo = lgp.GetRefPositionInfoBaseVm(this.aud.ShapeSizeItemViewModel);

                        lphr = firstShapeReferenceInfo.AbsolutePositionYInCm;
                    }
                    else
                    {
                        firstShapeReferenceInfo = newRefPositionInfo;

                        lphr = firstShapeReferenceInfo.AbsolutePositionYInCm - (mousePosInMm - shapeReferenceDiff) / 2.0;
                    }

                    this.MoveVertically(diffShapeReference, layoutGraspedRefPosDiff, changedGradingPointGrouping, lphr, firstShapeReferenceInfo, gradeTableLeadIndex);

                    isGradingPointMoveHandled = true;
                }
            }
            return isGradingPointMoveHandled;
        }

        /// <summary>
        /// Scales the grouping so its extent follows the mouse move relative to the distance
        /// between the old reference value and the last selected point's reference. Returns false
        /// on a null view model or reference info or a non-finite factor. Returns true both when
        /// the move is almost zero and after a move. firstShapeReference is read directly and must
        /// not be null.
        /// </summary>
        private bool LastHandleGradingPointMove(ITableItemGradingPointViewModel gradingPointViewModel, ITableItemGradingPointViewModel lastSelectedGradingPointViewModel, bool isHorizontalMoved, double mousePosInMm, ITableItemRefPositionInfoBaseViewModel oldRefPositionInfo, int gradeTableLeadIndex, ITableItemGradingPointViewModel firstShapeReference)
        {
            if (gradingPointViewModel == null || lastSelectedGradingPointViewModel == null || oldRefPositionInfo == null)
                return false;

            if (GeometricalOperationsHelper.AreAlmostEqual(mousePosInMm, 0.0))
                return true; // Non moved, break

            // cache for optimize ui handling
            var groupingViewModel = gradingPointViewModel.GradingPointGroupingViewModel;

            // The rectangle and both reference positions are read before any scaling, so every
            // value below describes the grouping as it was at the start of the call.
            var layoutCoordPair = this.aub.GradingPointGroupingBusiness.GetSurroundingRectangleForSize(this.aud, gradingPointViewModel.GradingPointGroupingViewModel, true);
            var lastSelectedRefPoint = lastSelectedGradingPointViewModel.GetRefPositionInfoBaseVm(this.aud.ShapeSizeItemViewModel);
            var oldRefPoint = firstShapeReference.GetRefPositionInfoBaseVm(this.aud.ShapeSizeItemViewModel);

            if (isHorizontalMoved)
            {
                double layoutGraspedRefPosDiff = layoutCoordPair.Item2.X - layoutCoordPair.Item1.X;
                double gradeReferenceOldValue = oldRefPositionInfo.AbsolutePositionXInCm;

                double gradeReferenceNewValue = lastSelectedRefPoint.AbsolutePositionXInCm;
                double gradeReferenceDiff = Math.Abs(gradeReferenceNewValue - gradeReferenceOldValue);

                double gradeReferenceTip = oldRefPoint.AbsolutePositionInCm.X;

                // The sign is +1 when the new value lies on the same side of the old value as the
                // tip, else -1; a new value equal to the old one counts as lying below it.
                // Example: old 10 and new 12 give +1 with tip 15 and -1 with tip 5.
                double missGradeReferenceValue = (gradeReferenceTip < gradeReferenceOldValue)
                    ? ((gradeReferenceOldValue < gradeReferenceNewValue) ? -1.0 : 1.0)
                    : ((gradeReferenceOldValue < gradeReferenceNewValue) ? 1.0 : -1.0);

                // Example: a difference of 2, a mouse move of 1 and sign +1 give 3, a factor of
                // 1.5 and, for a grouping 4 wide, a target width of 6, so the grouping grows by 2.
                double preComputedValue = gradeReferenceDiff + mousePosInMm * missGradeReferenceValue;

                var precomputedFactor = 0.0;

                // With no difference the factor stays 0, so a grouping of non-zero width gets a
                // target width of 0.
                if (!gradeReferenceDiff.Equals(0.0))
                {
                    precomputedFactor = preComputedValue / gradeReferenceDiff;
                }

                // rare case in exact testcase 
                if (double.IsNaN(precomputedFactor) || double.IsInfinity(precomputedFactor) || double.IsNegativeInfinity(precomputedFactor))
                    return false;

                // A grouping of zero width cannot be scaled by a factor, so the absolute mouse
                // move becomes the target width instead.
                double deltaPointsValue = (!layoutGraspedRefPosDiff.Equals(0.0))
                    ? (layoutGraspedRefPosDiff * precomputedFactor)
                    : Math.Abs(mousePosInMm);

                // The last selected point's value and its reference info are passed as the anchor.
                // The follow-up move in MoveHorizontally is then the gap between this value and
                // where that reference stands after scaling.
                this.MoveHorizontally(deltaPointsValue, layoutGraspedRefPosDiff, groupingViewModel, gradeReferenceNewValue, lastSelectedRefPoint, gradeTableLeadIndex);
            }
            else
            {
                // Vertical branch: the same computation on Y, ending in MoveVertically.
                double layoutGraspedRefPosDiff = layoutCoordPair.Item2.Y - layoutCoordPair.Item1.Y;
                double gradeReferenceOldValue = oldRefPositionInfo.AbsolutePositionYInCm;

                double gradeReferenceNewValue = lastSelectedRefPoint.AbsolutePositionYInCm;
                double gradeReferenceDiff = Math.Abs(gradeReferenceNewValue - gradeReferenceOldValue);

                double gradeReferenceTip = oldRefPoint.AbsolutePositionInCm.Y;

                double missGradeReferenceValue = (gradeReferenceTip < gradeReferenceOldValue)
                    ? ((gradeReferenceOldValue < gradeReferenceNewValue) ? -1.0 : 1.0)
                    : ((gradeReferenceOldValue < gradeReferenceNewValue) ? 1.0 : -1.0);

                double preComputedValue = gradeReferenceDiff + mousePosInMm * missGradeReferenceValue;

                var precomputedFactor = 0.0;

                if (!gradeReferenceDiff.Equals(0.0))
                {
                    precomputedFactor = preComputedValue / gradeReferenceDiff;
                }

                // rare case in exact testcase 
                if (double.IsNaN(precomputedFactor) || double.IsInfinity(precomputedFactor) || double.IsNegativeInfinity(precomputedFactor))
                    return false;

                double deltaPointsValue = (!layoutGraspedRefPosDiff.Equals(0.0))
                    ? (layoutGraspedRefPosDiff * precomputedFactor)
                    : Math.Abs(mousePosInMm);

                this.MoveVertically(deltaPointsValue, layoutGraspedRefPosDiff, groupingViewModel, gradeReferenceNewValue, lastSelectedRefPoint, gradeTableLeadIndex);
            }

            return true;
        }

        /// <summary>
        /// Scales the grouping from its middle-left grasper by the gap between the target width
        /// deltaPoints and the current width, so 6 and 4 stretch it by 2. deltaMm is read after
        /// scaling: firstRefValue minus the reference's position at that point. Each grading point
        /// is then moved by deltaMm along X together with its dependent points.
        /// </summary>
        private void MoveHorizontally(double deltaPoints, double layoutGraspedRefPosDiff, ITableItemGradingPointGroupingViewModel gradingPointGrouping, double firstRefValue, ITableItemRefPositionInfoBaseViewModel oldRefPoint, int gradeTableLeadIndex)
        {
            this.aub.GradingPointGroupingBusiness.ScaleGradingPointGroup(gradingPointGrouping, this.aud, GradingPointGroupingGrasperPositions.MiddleLeft, new Point(deltaPoints - layoutGraspedRefPosDiff, 0.0));

            double deltaMm = firstRefValue - oldRefPoint.AbsolutePositionXInCm;

            foreach (var gradingPoint in gradingPointGrouping.GradingPointCollection)
            {
                var tempGradingPointList = new List<ITableItemGradingPointViewModel>();
                tempGradingPointList.Add(gradingPoint);

                // Collects the points that depend on this one into the list. Those in the same
                // grouping are removed again, since each gets its own pass of this loop and would
                // otherwise be moved twice.
                this.AddDependentGradingPoints(this.aud, tempGradingPointList, false, null, true, gradingPointGrouping);
                // ToList takes a copy, so removing from tempGradingPointList while this filter is
                // enumerated does not disturb the enumeration.
                var coveredGradingPoints = tempGradingPointList.ToList().Where(gp => ((gp != gradingPoint) && (gp.GradingPointGroupingViewModel == gradingPoint.GradingPointGroupingViewModel)));
                foreach (var coveredGradingPoint in coveredGradingPoints)
                    tempGradingPointList.Remove(coveredGradingPoint);
                ((ISingleShapeBusiness)(object)this).MoveGradingPointsBy(this.aud, tempGradingPointList, deltaMm, 0.0, true);
            }
        }

        /// <summary>
        /// Same as MoveHorizontally on the Y axis: scales from the bottom-middle grasper and moves
        /// the points by deltaMm in Y only.
        /// </summary>
        private void MoveVertically(double deltaPoints, double layoutGraspedRefPosDiff, ITableItemGradingPointGroupingViewModel gradingPointGrouping, double firstRefValue, ITableItemRefPositionInfoBaseViewModel oldRefPoint, int gradeTableLeadIndex)
        {
            this.aub.GradingPointGroupingBusiness.ScaleGradingPointGroup(gradingPointGrouping, this.aud, GradingPointGroupingGrasperPositions.BottomMiddle, new Point(0.0, deltaPoints - layoutGraspedRefPosDiff));

            double deltaMm = firstRefValue - oldRefPoint.AbsolutePositionYInCm;

            foreach (var gradingPoint in gradingPointGrouping.GradingPointCollection)
            {
                var tempGradingPointList = new List<ITableItemGradingPointViewModel>();
                tempGradingPointList.Add(gradingPoint);

                this.AddDependentGradingPoints(this.aud, tempGradingPointList, false, null, true, gradingPointGrouping);
                var coveredGradingPoints = tempGradingPointList.ToList().Where(gp => ((gp != gradingPoint) && (gp.GradingPointGroupingViewModel == gradingPoint.GradingPointGroupingViewModel)));
                foreach (var coveredGradingPoint in coveredGradingPoints)
                    tempGradingPointList.Remove(coveredGradingPoint);
                ((ISingleShapeBusiness)(object)this).MoveGradingPointsBy(this.aud, tempGradingPointList, 0.0, deltaMm, true);
            }
        }
    }
}
