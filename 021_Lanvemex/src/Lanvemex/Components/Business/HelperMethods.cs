using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The grading point business's queries over the shape elements and grading points of a
    /// size: the elements of a size, a point's mirror partners, whether a point may carry a
    /// dimensioning and how two points lie to each other (in the current size).
    /// </summary>
    internal static class HelperMethods
    {
        /// <summary>
        /// The elements of the given kind in the single shapes of the size that pass the filter.
        /// </summary>
        internal static IEnumerable<T> GetListOfElements<T>(IShapeSizeItemViewModel shapeSize, Func<T, bool> filter)
        {
            return shapeSize.SingleShapeCollection.SelectMany(shape => shape.ShapeElementViewModelCollection).OfType<T>().Where(filter);
        }

        /// <summary>
        /// A point can be adjusted (moved by a dimensioning) unless it is fixed in both
        /// directions in all sizes.
        /// </summary>
        internal static bool GetIsAdjustable(ITableItemGradingPointViewModel gradingPoint)
        {
            var positionInfo = GetPositionInfo(gradingPoint);
            return positionInfo != null && !(positionInfo.IsAbsolutePositionXFixedAllSizes && positionInfo.IsAbsolutePositionYFixedAllSizes);
        }

        /// <summary>
        /// A control point is one on the shape's contour (its position is a shape line).
        /// </summary>
        internal static bool IsControlGradingPoint(ITableItemGradingPointViewModel gradingPoint)
        {
            var positionInfo = GetPositionInfo(gradingPoint);
            return positionInfo != null && positionInfo.IsShapeLine;
        }

        /// <summary>
        /// Whether the other point lies level with the source in the dimensioning's direction (the
        /// same X for a horizontal one, the same Y for a vertical one), so no distance lies between.
        /// </summary>
        internal static bool IsGradingPointAbove(ITableItemGradingPointViewModel sourceGradingPoint, ITableItemGradingPointViewModel gradingPoint, bool isHorizontal)
        {
            var sourcePositionInfo = GetPositionInfo(sourceGradingPoint);
            var positionInfo = GetPositionInfo(gradingPoint);
            if (sourcePositionInfo == null || positionInfo == null)
            {
                return false;
            }
            return isHorizontal
                ? sourcePositionInfo.AbsolutePositionXInCm == positionInfo.AbsolutePositionXInCm
                : sourcePositionInfo.AbsolutePositionYInCm == positionInfo.AbsolutePositionYInCm;
        }

        /// <summary>
        /// The points the given one has mirror dependencies to.
        /// </summary>
        internal static IEnumerable<ITableItemGradingPointViewModel> GetAllMirroringPartners(ITableItemGradingPointViewModel gradingPoint)
        {
            return gradingPoint.GradingPointDependenciesCollection
                .Where(dependency => dependency.Kind == GradingPointDependendyKind.Mirror && dependency.KindMirrorGradingPointMirroredViewModel != null)
                .Select(dependency => dependency.KindMirrorGradingPointMirroredViewModel);
        }

        /// <summary>
        /// Whether the point is mirrored to the partner on the vertical axis.
        /// </summary>
        internal static bool IsMirrorPartnerIsVerticalMirrorPartnerOfGradingPoint(ITableItemGradingPointViewModel gradingPoint, ITableItemGradingPointViewModel partner)
        {
            return IsMirroredTo(gradingPoint, partner, GradingPointDependencyOrientation.OnVerticalAxis);
        }

        /// <summary>
        /// Whether the point is mirrored to the partner in the third (Z) direction, on both axes.
        /// </summary>
        internal static bool IsMirrorPartnerTheMirrorOfGradingPointInZDirection(ITableItemGradingPointViewModel gradingPoint, ITableItemGradingPointViewModel partner)
        {
            return IsMirroredTo(gradingPoint, partner, GradingPointDependencyOrientation.OnBothAxis);
        }

        private static bool IsMirroredTo(ITableItemGradingPointViewModel gradingPoint, ITableItemGradingPointViewModel partner, GradingPointDependencyOrientation orientation)
        {
            return gradingPoint.GradingPointDependenciesCollection.Any(dependency => dependency.Kind == GradingPointDependendyKind.Mirror
                && dependency.KindMirrorGradingPointMirroredViewModel == partner && dependency.Orientation == orientation);
        }

        private static ITableItemRefPositionInfoBaseViewModel GetPositionInfo(ITableItemGradingPointViewModel gradingPoint)
        {
            return gradingPoint.GetRefPositionInfoBaseVm(gradingPoint.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);
        }
    }
}
