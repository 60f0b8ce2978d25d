using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// Members that the size line correction piece (SizeLineCorrectionBusiness.cs) calls in this
    /// form: the position pass (true) works on X, the
    /// size pass (false) on Y, as its axis dependency correction does.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// Sets a position's X in cm (its target point, as the class's other moves set it).
        /// </summary>
        private static void MoveX(ITableItemRefPositionInfoBase item, double x, bool fix, bool moved)
        {
            Position<double> target = NCF.J(item);
            target.X = x;
            MLE.J(item, target, fix, moved);
        }

        /// <summary>
        /// Sets a position's Y in cm.
        /// </summary>
        private static void MoveY(ITableItemRefPositionInfoBase item, double y, bool fix, bool moved)
        {
            Position<double> target = NCF.J(item);
            target.Y = y;
            MLE.J(item, target, fix, moved);
        }

        /// <summary>
        /// A dependency that keeps a point between two others (the axis dependency, its two
        /// points the sources the correction keeps at equal distance).
        /// </summary>
        private static bool IsOffsetOrthoDependency(IGradingPointDependencyViewModel dependency)
        {
            return dependency.Kind == GradingPointDependendyKind.Axis;
        }

        /// <summary>
        /// The grading point of the shape's base line: the first main line of its base element.
        /// </summary>
        private ITableItemGradingPointViewModel GetBaseLineGradingPoint()
        {
            ITableItemShapeLineViewModel baseLine = JFE.J(YFE.J(aud))
                .Where(line => line.IsMainLine && line.ShapeElementViewModel != null && line.ShapeElementViewModel.ShapeElementType == ShapeElementType.Base)
                .OrderBy(line => line.MainIndex)
                .FirstOrDefault();
            return baseLine?.TableItemGradingPointViewModel;
        }

        /// <summary>
        /// Hands the points that depend on the grading point (the grading point business's
        /// dependent walk, in the pass's direction) on to the propagation, those not yet moved in
        /// this pass; says whether any was handed on.
        /// </summary>
        private bool CorrectDependency(ITableItemGradingPointViewModel gradingPointView, GradingPointDependencyOrientation orientation, bool gradeDistanceReference, List<ITableItemGradingPointViewModel> gradingPoints)
        {
            bool found = false;
            foreach (ITableItemGradingPointViewModel dependent in SYE.J(aub).GetAllDependentItems(gradingPointView, gradeDistanceReference))
            {
                if (dependent == gradingPointView || gradingPoints.Contains(dependent) || auc.Contains(new Tuple<ITableItemGradingPointViewModel, bool>(dependent, gradeDistanceReference)))
                    continue;
                gradingPoints.Add(dependent);
                found = true;
            }
            return found;
        }

        /// <summary>
        /// Keeps the mirror partner of a mirror dependency where its axis point stays the middle
        /// between the partner and the grading point, in the pass's direction; the partner is handed
        /// on to the propagation.
        /// </summary>
        private bool CorrectDependencyOffsetMid(ITableItemGradingPointViewModel gradingPointView, bool gradeDistanceReference, List<ITableItemGradingPointViewModel> gradingPoints)
        {
            bool moved = false;
            foreach (IGradingPointDependencyViewModel dependency in gradingPointView.GradingPointDependenciesCollection.Where(d => d.Kind == GradingPointDependendyKind.Mirror).ToList())
            {
                ITableItemGradingPointViewModel mirrored = dependency.KindMirrorGradingPointMirroredViewModel;
                ITableItemGradingPointViewModel axis = dependency.KindMirrorGradingPointAxisViewModel;
                if (mirrored == null || axis == null || mirrored == gradingPointView || auc.Contains(new Tuple<ITableItemGradingPointViewModel, bool>(mirrored, gradeDistanceReference)))
                    continue;
                ITableItemRefPositionInfoBaseViewModel own = SYE.J(aub).GetRefPositionInfoBaseVm(gradingPointView, UBT.J(aud));
                ITableItemRefPositionInfoBaseViewModel axisRef = SYE.J(aub).GetRefPositionInfoBaseVm(axis, UBT.J(aud));
                ITableItemRefPositionInfoBaseViewModel mirroredRef = SYE.J(aub).GetRefPositionInfoBaseVm(mirrored, UBT.J(aud));
                if (own == null || axisRef == null || mirroredRef == null)
                    continue;
                if (gradeDistanceReference)
                {
                    if (mirroredRef.IsAbsolutePositionXFixedAllSizes)
                        continue;
                    MoveX(mirroredRef.DataItem, 2.0 * axisRef.AbsolutePositionXInCm - own.AbsolutePositionXInCm, false, true);
                }
                else
                {
                    if (mirroredRef.IsAbsolutePositionYFixedAllSizes)
                        continue;
                    MoveY(mirroredRef.DataItem, 2.0 * axisRef.AbsolutePositionYInCm - own.AbsolutePositionYInCm, false, true);
                }
                gradingPoints.Add(mirrored);
                moved = true;
            }
            return moved;
        }

        /// <summary>
        /// The back side's position: the opposite point takes the mirror of the front point's X
        /// over the reference (the base line's point; the vertical origin axis without one).
        /// </summary>
        private bool CorrectBacksideForPointPosition(ITableItemRefPositionInfoBaseViewModel front, ITableItemRefPositionInfoBaseViewModel back, ITableItemRefPositionInfoBaseViewModel reference)
        {
            if (front == null || back == null || back.IsAbsolutePositionXFixedAllSizes)
                return false;
            double axis = reference != null ? reference.AbsolutePositionXInCm : 0.0;
            double x = 2.0 * axis - front.AbsolutePositionXInCm;
            if (back.AbsolutePositionXInCm.Equals(x))
                return false;
            MoveX(back.DataItem, x, false, true);
            return true;
        }

        /// <summary>
        /// The back side's size: the opposite point takes the front point's Y.
        /// </summary>
        private bool CorrectBacksideForPointSize(ITableItemRefPositionInfoBaseViewModel front, ITableItemRefPositionInfoBaseViewModel back, ITableItemRefPositionInfoBaseViewModel reference)
        {
            if (front == null || back == null || back.IsAbsolutePositionYFixedAllSizes)
                return false;
            double y = front.AbsolutePositionYInCm;
            if (back.AbsolutePositionYInCm.Equals(y))
                return false;
            MoveY(back.DataItem, y, false, true);
            return true;
        }

        /// <summary>
        /// Where a clone takes its locations from (MoveAllPoints): its source line.
        /// </summary>
        private enum AutolocationMode
        {
            FromSource
        }

        /// <summary>
        /// A location shifted by a number of grading levels (MoveAllPoints), on both axes.
        /// </summary>
        private static Position<double> Add(Position<double> location, int levels)
        {
            return new Position<double>(location.X + levels, location.Y + levels);
        }

        /// <summary>
        /// Whether the line is the copy of another line (its mirrored line, by the key it keeps).
        /// </summary>
        private bool IsClone(ITableItemShapeLineViewModel line)
        {
            return line.ShapeLineMirroredViewModel != null;
        }

        /// <summary>
        /// The line a clone was copied from.
        /// </summary>
        private ITableItemShapeLineViewModel GetSourceLine(ITableItemShapeLineViewModel line)
        {
            return line.ShapeLineMirroredViewModel;
        }

        /// <summary>
        /// The clone takes its locations again from its source line (the line's coordinates copy).
        /// </summary>
        private void AssignAutolocationsOnShapeLineView(ITableItemShapeLineViewModel line, ITableItemShapeLineViewModel sourceLine, AutolocationMode mode)
        {
            if (sourceLine != null && mode == AutolocationMode.FromSource)
                sourceLine.DataItem.CopyCoordinatesTo(line.DataItem);
        }
    }
}
