/*
 * Base for dimension parts drawn between a start and an end grading point. It turns the two
 * grading positions, together with the subclass's offset and orientation, into absolute start and
 * end points in centimetres. Subclasses supply IsHorizontal, the displayed value and the offset,
 * and call CalculateDimensionUiPointsOfGradingPoints once those are ready.
 */
using Lanvemex.Components.Data;
using Lanvemex.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using System.Windows;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    public abstract class DimensionViewModelBase : SingleShapePartViewModel
    {
        protected internal DimensionViewModelBase(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, ITelrozoGradingPoint startGradingPoint, ITelrozoGradingPoint endGradingPoint)
        : base(telrozoSingleShapeViewModel)
        {
            StartGradingPoint = startGradingPoint;
            EndGradingPoint = endGradingPoint;
        }

        internal Point AbsoluteEndDataPointInCm { get; set; }
        internal Point AbsoluteStartDataPointInCm { get; set; }
        internal ITelrozoGradingPoint StartGradingPoint { get; }
        internal ITelrozoGradingPoint EndGradingPoint { get; }
        protected void CalculateDimensionUiPointsOfGradingPoints()
        {
            var rotationAngle = TelrozoSingleShapeViewModel.RotationAngle;

            var startGradingPoint = StartGradingPoint.PositionInCm;
            var endGradingPoint = EndGradingPoint.PositionInCm;

            // The points are rotated by the shape's angle so that the offset and the axis
            // alignment below act in that rotated frame; at the end they are rotated back by the
            // negative angle.
            if (rotationAngle != 0)
            {
                startGradingPoint = startGradingPoint.Rotate(rotationAngle);
                endGradingPoint = endGradingPoint.Rotate(rotationAngle);
            }

            var offsetValuePoint = CalculateOffsetPoint(OffsetToStartPoint, IsHorizontal);

            var absoluteStartDataPointInCm = startGradingPoint.Addition(offsetValuePoint);
            
            var absoluteEndDataPointInCm = endGradingPoint.Addition(offsetValuePoint);

            // Point is a value type, so this changes only the local copy. Example with angle 0,
            // horizontal, offset 3: start (1, 2) and end (5, 4) become (1, 5) and (5, 7), then end
            // Y is set to 5, giving a line from (1, 5) to (5, 5).
            if (IsHorizontal)
            {
                absoluteEndDataPointInCm.Y = absoluteStartDataPointInCm.Y;
            }
            else
            {
                absoluteEndDataPointInCm.X = absoluteStartDataPointInCm.X;
            }

            if (rotationAngle != 0)
            {
                absoluteStartDataPointInCm = absoluteStartDataPointInCm.Rotate(-rotationAngle);
                absoluteEndDataPointInCm = absoluteEndDataPointInCm.Rotate(-rotationAngle);
            }

            AbsoluteStartDataPointInCm = absoluteStartDataPointInCm;
            AbsoluteEndDataPointInCm = absoluteEndDataPointInCm;
        }

        private Point CalculateOffsetPoint(double offset, bool isHorizontal)
        {
            // A vertical dimension is shifted sideways along X, and a horizontal one along Y.
            if (!isHorizontal)
            {
                return new Point(offset, 0);
            }

            return new Point(0, offset);
        }

        internal abstract bool IsHorizontal { get; }

        internal abstract double DimensionValueInCm { get; set; }

        internal abstract double OffsetToStartPoint { get; set; }
    }
}
