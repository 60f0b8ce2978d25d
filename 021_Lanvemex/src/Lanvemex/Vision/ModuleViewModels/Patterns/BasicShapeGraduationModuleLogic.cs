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
    using ViewFactory = Lanvemex.Components.ViewModelFactory.Business.ViewModelFactory;

    /// <summary>
    /// Implements the 'Basic' variant of shape graduation module business logic.
    /// </summary>
    internal sealed partial class CFV : ISingleShapeBusiness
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
            // Default elements are never named, so the uniqueness search is skipped for them.
            if (shapeElementType == ShapeElementType.Default)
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
            // Elements with a type outside the cases get no part text, so their name is only the
            // numeric suffix, or empty when nothing clashes.
            if (!string.IsNullOrEmpty(part))
                stringBuilder.Append(MLI.Instance.S(part));

            string suffix = string.Empty;
            // Tries the bare name first, then appends two spaces and a running number (1, 2, ...)
            // until no element of the shape carries that name; e.g. with "Base" and "Base  1"
            // taken, the result is "Base  2".
            for (ushort i = 1; i < short.MaxValue; ++i)
            {
                // The suffix is tested before it is appended, so the name checked on pass i
                // carries the number set on pass i-1.
                if (singleShape.ShapeElements.Any(p => p.Name == stringBuilder.ToString() + suffix))
                {
                    suffix = "  " + i;
                    continue;
                }

                // If every number up to short.MaxValue is taken, the loop ends without appending
                // and the returned name may duplicate an existing one.
                stringBuilder.Append(suffix);
                break;
            }

            return stringBuilder.ToString();
        }

        #endregion

        /// <summary>
        /// Builds one closed outline from the element's upper and lower lines and marks every line
        /// whose segment crosses another as an error.
        /// </summary>
        private void HandleLineCrossing(IShapeElementViewModel shapeElementViewModel)
        {
            // Maximum distance for the main line
            Position<double> mainMaximumDistance;
            // Default elements have no base line, so the closing segment gets an end point that
            // later trips the magnitude check and ends the check early.
            if (shapeElementViewModel.ShapeElementType == ShapeElementType.Default)
            {
                mainMaximumDistance = new Position<double>(double.MaxValue, double.MaxValue);
            }
            else
            {
                // Prefers the base line with the highest id that is not a sewing line, and falls
                // back to the highest-id sewing line.
                var baseShapeLineViewModel = shapeElementViewModel.ShapeLines.Where(shapeLine => shapeLine.ShapeLineType == ShapeLineType.Base).OrderBy(l => l.Line.LineId).LastOrDefault(p => !p.IsSewingLine);
                var baseShapeLineViewModel2 = shapeElementViewModel.ShapeLines.Where(shapeLine => shapeLine.ShapeLineType == ShapeLineType.Base).OrderBy(l => l.Line.LineId).LastOrDefault(p => p.IsSewingLine);

                if (baseShapeLineViewModel != null)
                    mainMaximumDistance = PositionHelpers.GetDistance(baseShapeLineViewModel.Line);
                else if (baseShapeLineViewModel2 != null)
                    mainMaximumDistance = PositionHelpers.GetDistance(baseShapeLineViewModel2.Line);
                else
                    mainMaximumDistance = new Position<double>(double.MaxValue, double.MaxValue);

                // Distances are rounded to three decimals so that the later scaling by 1000 gives
                // whole integer units.
                mainMaximumDistance = new Position<double>(Math.Round(mainMaximumDistance.X, 3), Math.Round(mainMaximumDistance.Y, 3));
            }

            var upperShapeLines = new List<LineWithViewModel>();
            var lowerShapeLines = new List<LineWithViewModel>();

            // Both lists start with the same main-line end point, so the upper chain and the lower
            // chain begin at one shared vertex; the entry carries no view model and is never
            // flagged.
            var frontMainLineWithViewModel = new LineWithViewModel(null, mainMaximumDistance);
            upperShapeLines.Add(frontMainLineWithViewModel);
            var lastMainLineWithViewModel = new LineWithViewModel(null, mainMaximumDistance);
            lowerShapeLines.Add(lastMainLineWithViewModel);

            foreach (LineLocation location in Enum.GetValues(typeof(LineLocation)))
            {
                List<LineWithViewModel> selectedLines;

                switch (location)
                {
                    case LineLocation.Upper:
                        selectedLines = upperShapeLines;
                        break;
                    case LineLocation.Lower:
                        selectedLines = lowerShapeLines;
                        break;
                    default:
                        // There is no third location
                        continue;
                }

                // Lines are taken in id order, which sets the order of the chain's vertices.
                foreach (var shapeLine in shapeElementViewModel.ShapeLines.Where(shapeLine => shapeLine.LineLocation == location).OrderBy(p => p.Line.LineId))
                {
                    var shapeLineDistance = PositionHelpers.GetDistance(shapeLine.Line);
                    shapeLineDistance = new Position<double>(Math.Round(shapeLineDistance.X, 3), Math.Round(shapeLineDistance.Y, 3));
                    var currentLineWithViewModel = new LineWithViewModel(shapeLine, shapeLineDistance);

                    selectedLines.Add(currentLineWithViewModel);
                }
            }

            var upperLinesCountMinusOne = upperShapeLines.Count - 1;
            for (int lineIndex = 0; lineIndex < upperLinesCountMinusOne; lineIndex++)
            {
                var line1 = upperShapeLines[lineIndex];
                var line2 = upperShapeLines[lineIndex + 1];

                // Distances above 1,000,000 would overflow int once scaled by 1000 (1,000,000 *
                // 1000 is about 2^30), so the whole check is abandoned and no line is flagged.
                if (Math.Abs(line1.Distance.X) > 1000000.0 || Math.Abs(line1.Distance.Y) > 1000000.0 || Math.Abs(line2.Distance.X) > 1000000.0 || Math.Abs(line2.Distance.Y) > 1000000.0)
                    return;

                // Scales to integer units for the integer intersection test; e.g. 12.345 becomes
                // 12345.
                var vertex1 = new Vector2d((int)(line1.Distance.X * 1000.0), (int)(line1.Distance.Y * 1000.0));
                var vertex2 = new Vector2d((int)(line2.Distance.X * 1000.0), (int)(line2.Distance.Y * 1000.0));
                // Each entry's segment runs from the previous entry's end point to its own; the
                // first entry never gets a segment.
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
                // Lower segments run from the current point back to the previous one, so walking
                // the lower list backwards continues the outline in one direction.
                line2.Segment = new TaggedIntLineSegment2d<int>(vertex2, vertex1, 0, 0f, 0f);
            }

            // The first lower entry is the shared main line and is left out, so the upper chain
            // and the reversed lower chain form one loop.
            var lineSegments = new List<LineWithViewModel>(upperShapeLines.Count + lowerShapeLines.Count - 1);
            for (int i = 0; i < upperShapeLines.Count; i++)
            {
                lineSegments.Add(upperShapeLines[i]);
            }
            for (int i = lowerShapeLines.Count - 1; i >= 1; i--)
            {
                lineSegments.Add(lowerShapeLines[i]);
            }

            var intLine2dSegments = new List<TaggedIntLineSegment2d<int>>();
            var numberOfLines = lineSegments.Count;
            for (int i = 0; i < numberOfLines; i++)
            {
                // The tag is the index into lineSegments, which is how an intersection is traced
                // back to its line.
                lineSegments[i].Segment.Tag = i;
            }

            for (int i = 0; i < numberOfLines; i++)
            {
                intLine2dSegments.Add(lineSegments[i].Segment);
            }

            List<TaggedRatIntersection2d> intersections;
            IntersectionHelpers.GetSegmentIntersections(intLine2dSegments, out intersections, null);

            foreach (var intersection in intersections)
            {
                var segmentId1 = intersection.SegId1;
                var segmentId2 = intersection.SegId2;

                // Ids outside the list are ignored instead of indexed.
                if (segmentId1 >= 0 && segmentId1 < numberOfLines)
                {
                    if (lineSegments[segmentId1].ShapeLineViewModel != null)
                        lineSegments[segmentId1].ShapeLineViewModel.ShapeLineErrorState = ShapeLineErrorState.Error;
                }

                if (segmentId2 >= 0 && segmentId2 < numberOfLines)
                {
                    if (lineSegments[segmentId2].ShapeLineViewModel != null)
                        lineSegments[segmentId2].ShapeLineViewModel.ShapeLineErrorState = ShapeLineErrorState.Error;
                }
            }
        }

        /// <summary>
        /// Turns a horizontal or vertical mouse distance into a move of the point's grouping,
        /// scaled by how far the grasper spans compared to the change in grade value.
        /// </summary>
        private bool LastHandleGradingPointMove(ITableItemGradingPointViewModel gradingPointViewModel, ITableItemGradingPointViewModel lastSelectedGradingPointViewModel, bool isHorizontalMoved, double mousePosInMm, ITableItemRefPositionInfoBaseViewModel newRefPositionInfo, ITableItemRefPositionInfoBaseViewModel oldRefPositionInfo, int gradeTableLeadIndex)
        {
            bool isGradingPointMoveHandled = false;

            // Returns false without moving when either point or the grouping is missing.
            if (gradingPointViewModel == null || lastSelectedGradingPointViewModel == null || gradingPointViewModel.GroupingViewModel == null)
                return isGradingPointMoveHandled;
            ITableItemGradingPointGroupingViewModel changedGradingPointGrouping = gradingPointViewModel.GroupingViewModel;

            if (isHorizontalMoved)
            {
                var shapeReferenceDiffMousePos = FixedGradeTable.GetHorizontalGradeValue(oldRefPositionInfo.RefPositionInfo.References, gradeTableLeadIndex) - FixedGradeTable.GetHorizontalGradeValue(newRefPositionInfo.RefPositionInfo.References, gradeTableLeadIndex);

                // When the mouse distance already equals the grade difference, nothing is moved
                // and false is returned.
                if (!GeometricalOperationsHelper.AreAlmostEqual(mousePosInMm, shapeReferenceDiffMousePos))
                {
                    var layoutCoordPair = ShapeEdit.GetGrasperPositions(this.aub.LowLevelBusinessHandlerFactory, this.aud, gradingPointViewModel.GroupingViewModel, true);
                    double layoutGraspedRefPosDiff = layoutCoordPair.Item2.X - layoutCoordPair.Item1.X;

                    // Ratio of mouse distance to grade difference; e.g. 6 mm over a grade
                    // difference of 3 with a grasper span of 10 gives a new span of 20.
                    double relation = mousePosInMm / shapeReferenceDiffMousePos;

                    // rare case in exact testcase 
                    if (double.IsNaN(relation) || double.IsInfinity(relation) || double.IsNegativeInfinity(relation))
                        return false;

                    double diffShapeReference = layoutGraspedRefPosDiff * relation;

                    ITableItemRefPositionInfoBaseViewModel firstShapeReferenceInfo;
                    // Another point of the same element type in the grouping serves as reference;
                    // otherwise half of the excess of mouse distance over grade difference is
                    // taken from the new grade value.
                    var lgp = changedGradingPointGrouping.GradingPoints.FirstOrDefault(lg => ((lg != gradingPointViewModel) && (lg.ShapeElementType == gradingPointViewModel.ShapeElementType)));
                    double lphr;
                    if (lgp != null)
                    {
                        firstShapeReferenceInfo = lgp.Clone(this.aud.ShapeElementPartViewModelLocator);

                        lphr = FixedGradeTable.GetHorizontalGradeValue(firstShapeReferenceInfo.RefPositionInfo.References, gradeTableLeadIndex);
                    }
                    else
                    {
                        firstShapeReferenceInfo = newRefPositionInfo;

                        // E.g. new grade value 50, mouse 6, difference 4 gives a reference of 49.
                        lphr = FixedGradeTable.GetHorizontalGradeValue(firstShapeReferenceInfo.RefPositionInfo.References, gradeTableLeadIndex) - (mousePosInMm - shapeReferenceDiffMousePos) / 2.0;
                    }

                    this.MoveHorizontally(diffShapeReference, layoutGraspedRefPosDiff, changedGradingPointGrouping, lphr, firstShapeReferenceInfo, gradeTableLeadIndex);

                    isGradingPointMoveHandled = true;
                }
            }
            else
            {
                double shapeReferenceDiff = FixedGradeTable.GetVerticalGradeValue(oldRefPositionInfo.RefPositionInfo.References, gradeTableLeadIndex) - FixedGradeTable.GetVerticalGradeValue(newRefPositionInfo.RefPositionInfo.References, gradeTableLeadIndex);

                if (!GeometricalOperationsHelper.AreAlmostEqual(mousePosInMm, shapeReferenceDiff))
                {
                    var layoutCoordPair = ShapeEdit.GetGrasperPositions(this.aub.LowLevelBusinessHandlerFactory, this.aud, gradingPointViewModel.GroupingViewModel, true);
                    double layoutGraspedRefPosDiff = layoutCoordPair.Item2.Y - layoutCoordPair.Item1.Y;

                    double relation = mousePosInMm / shapeReferenceDiff;

                    if (double.IsNaN(relation) || double.IsInfinity(relation) || double.IsNegativeInfinity(relation))
                        return false;

                    double diffShapeReference = layoutGraspedRefPosDiff * relation;

                    ITableItemRefPositionInfoBaseViewModel firstShapeReferenceInfo;
                    var lgp = changedGradingPointGrouping.GradingPoints.FirstOrDefault(lg => ((lg != gradingPointViewModel) && (lg.ShapeElementType == gradingPointViewModel.ShapeElementType)));
                    double lphr;
                    if (lgp != null)
                    {
                        firstShapeReferenceInfo = lgp.Clone(this.aud.ShapeElementPartViewModelLocator);

                        lphr = FixedGradeTable.GetVerticalGradeValue(firstShapeReferenceInfo.RefPositionInfo.References, gradeTableLeadIndex);
                    }
                    else
                    {
                        firstShapeReferenceInfo = newRefPositionInfo;

                        lphr = FixedGradeTable.GetVerticalGradeValue(firstShapeReferenceInfo.RefPositionInfo.References, gradeTableLeadIndex) - (mousePosInMm - shapeReferenceDiff) / 2.0;
                    }

                    this.MoveVertically(diffShapeReference, layoutGraspedRefPosDiff, changedGradingPointGrouping, lphr, firstShapeReferenceInfo, gradeTableLeadIndex);

                    isGradingPointMoveHandled = true;
                }
            }
            return isGradingPointMoveHandled;
        }

        /// <summary>
        /// Moves the grouping from the distance between the old grade reference and the last
        /// selected point, with the direction taken from which side of the old reference the first
        /// reference point lies.
        /// </summary>
        private bool LastHandleGradingPointMove(ITableItemGradingPointViewModel gradingPointViewModel, ITableItemGradingPointViewModel lastSelectedGradingPointViewModel, bool isHorizontalMoved, double mousePosInMm, ITableItemRefPositionInfoBaseViewModel oldRefPositionInfo, int gradeTableLeadIndex, ITableItemGradingPointViewModel firstShapeReference)
        {
            if (gradingPointViewModel == null || lastSelectedGradingPointViewModel == null || oldRefPositionInfo == null)
                return false;

            // A zero mouse distance counts as handled without moving anything.
            if (GeometricalOperationsHelper.AreAlmostEqual(mousePosInMm, 0.0))
                return true; // Non moved, break

            // cache for optimize ui handling
            var groupingViewModel = gradingPointViewModel.GroupingViewModel;

            var layoutCoordPair = ShapeEdit.GetGrasperPositions(this.aub.LowLevelBusinessHandlerFactory, this.aud, gradingPointViewModel.GroupingViewModel, true);
            // Work is done on clones so reading positions does not change the selected or first
            // reference point.
            var lastSelectedRefPoint = lastSelectedGradingPointViewModel.Clone(this.aud.ShapeElementPartViewModelLocator);
            var oldRefPoint = firstShapeReference.Clone(this.aud.ShapeElementPartViewModelLocator);

            if (isHorizontalMoved)
            {
                double layoutGraspedRefPosDiff = layoutCoordPair.Item2.X - layoutCoordPair.Item1.X;
                double gradeReferenceOldValue = FixedGradeTable.GetHorizontalGradeValue(oldRefPositionInfo.RefPositionInfo.References, gradeTableLeadIndex);

                double gradeReferenceNewValue = FixedGradeTable.GetHorizontalGradeValue(lastSelectedRefPoint.RefPositionInfo.References, gradeTableLeadIndex);
                double gradeReferenceDiff = Math.Abs(gradeReferenceNewValue - gradeReferenceOldValue);

                double gradeReferenceTip = oldRefPoint.Position.X;

                // Sign rule: +1 when the tip and the new value lie on the same side of the old
                // value, otherwise -1, so the mouse distance enlarges or shrinks the grade
                // difference.
                double missGradeReferenceValue = (gradeReferenceTip < gradeReferenceOldValue)
                    ? ((gradeReferenceOldValue < gradeReferenceNewValue) ? -1.0 : 1.0)
                    : ((gradeReferenceOldValue < gradeReferenceNewValue) ? 1.0 : -1.0);

                // E.g. grade difference 4, mouse 2, sign -1 gives 2 and a factor of 0.5, halving
                // the grasper span.
                double preComputedValue = gradeReferenceDiff + mousePosInMm * missGradeReferenceValue;

                var precomputedFactor = 0.0;

                // A zero grade difference leaves the factor at 0, so with a nonzero grasper span
                // the group collapses to a span of zero.
                if (!gradeReferenceDiff.Equals(0.0))
                {
                    precomputedFactor = preComputedValue / gradeReferenceDiff;
                }

                // rare case in exact testcase 
                if (double.IsNaN(precomputedFactor) || double.IsInfinity(precomputedFactor) || double.IsNegativeInfinity(precomputedFactor))
                    return false;

                // With no grasper span there is nothing to scale, so the plain mouse distance is
                // used.
                double deltaPointsValue = (!layoutGraspedRefPosDiff.Equals(0.0))
                    ? (layoutGraspedRefPosDiff * precomputedFactor)
                    : Math.Abs(mousePosInMm);

                this.MoveHorizontally(deltaPointsValue, layoutGraspedRefPosDiff, groupingViewModel, gradeReferenceNewValue, lastSelectedRefPoint, gradeTableLeadIndex);
            }
            else
            {
                double layoutGraspedRefPosDiff = layoutCoordPair.Item2.Y - layoutCoordPair.Item1.Y;
                double gradeReferenceOldValue = FixedGradeTable.GetVerticalGradeValue(oldRefPositionInfo.RefPositionInfo.References, gradeTableLeadIndex);

                double gradeReferenceNewValue = FixedGradeTable.GetVerticalGradeValue(lastSelectedRefPoint.RefPositionInfo.References, gradeTableLeadIndex);
                double gradeReferenceDiff = Math.Abs(gradeReferenceNewValue - gradeReferenceOldValue);

                double gradeReferenceTip = oldRefPoint.Position.Y;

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
        /// The grasper start moves by the change in span first; each point is then moved alone so
        /// its group members are not moved twice, and all are shifted by the grade delta along X.
        /// </summary>
        private void MoveHorizontally(double deltaPoints, double layoutGraspedRefPosDiff, ITableItemGradingPointGroupingViewModel gradingPointGrouping, double firstRefValue, ITableItemRefPositionInfoBaseViewModel oldRefPoint, int gradeTableLeadIndex)
        {
            this.aub.GradingPointGroupingEditHelper.MoveGrasper(this.aud, gradingPointGrouping, false, deltaPoints - layoutGraspedRefPosDiff, GradingPointGroupingGrasperPositions.Start);

            double deltaMm = firstRefValue - FixedGradeTable.GetHorizontalGradeValue(oldRefPoint.RefPositionInfo.References, gradeTableLeadIndex);

            foreach (var gradingPoint in gradingPointGrouping.GradingPoints)
            {
                var tempGradingPointList = ViewFactory.CreateTableItemViewModelList<ITableItemGradingPointViewModel>();
                tempGradingPointList.Add(gradingPoint);

                this.aub.GradingPointEditHelper.MoveGradingPoints(this.aud, tempGradingPointList, false, null, true, gradingPointGrouping);
                // ToList takes a snapshot so the removals below do not change the sequence being
                // enumerated.
                var coveredGradingPoints = tempGradingPointList.ToList().Where(gp => ((gp != gradingPoint) && (gp.GroupingViewModel == gradingPoint.GroupingViewModel)));
                foreach (var coveredGradingPoint in coveredGradingPoints)
                    tempGradingPointList.Remove(coveredGradingPoint);
                // Only the point itself, plus points from other groupings, remain for the shift.
                this.aub.GradingPointEditHelper.MoveGradingPoints(this.aud, tempGradingPointList, deltaMm, 0.0, true);
            }
        }

        /// <summary>
        /// Same as the horizontal move, but the grade delta is applied along Y.
        /// </summary>
        private void MoveVertically(double deltaPoints, double layoutGraspedRefPosDiff, ITableItemGradingPointGroupingViewModel gradingPointGrouping, double firstRefValue, ITableItemRefPositionInfoBaseViewModel oldRefPoint, int gradeTableLeadIndex)
        {
            this.aub.GradingPointGroupingEditHelper.MoveGrasper(this.aud, gradingPointGrouping, false, deltaPoints - layoutGraspedRefPosDiff, GradingPointGroupingGrasperPositions.Start);

            double deltaMm = firstRefValue - FixedGradeTable.GetVerticalGradeValue(oldRefPoint.RefPositionInfo.References, gradeTableLeadIndex);

            foreach (var gradingPoint in gradingPointGrouping.GradingPoints)
            {
                var tempGradingPointList = ViewFactory.CreateTableItemViewModelList<ITableItemGradingPointViewModel>();
                tempGradingPointList.Add(gradingPoint);

                this.aub.GradingPointEditHelper.MoveGradingPoints(this.aud, tempGradingPointList, false, null, true, gradingPointGrouping);
                var coveredGradingPoints = tempGradingPointList.ToList().Where(gp => ((gp != gradingPoint) && (gp.GroupingViewModel == gradingPoint.GroupingViewModel)));
                foreach (var coveredGradingPoint in coveredGradingPoints)
                    tempGradingPointList.Remove(coveredGradingPoint);
                this.aub.GradingPointEditHelper.MoveGradingPoints(this.aud, tempGradingPointList, 0.0, deltaMm, true);
            }
        }
    }
}
