using System.Linq;
using System.Windows;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// Members of the catch fixer's placement (Vision/Simulation/BigPictureView/CatchFixerViewModel.cs)
    /// that its piece calls.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        // The step SetCatchFixerPosition adds to the margin per pass, toward the side first chosen:
        // the signs of the first offset SetMargeAutoStitch gives that side (left and top positive).
        private readonly double iLowerCatchFixerTolerance = -GTE.point54;

        private readonly double iUpperCatchFixerTolerance = GTE.point54;

        private readonly double iLeftCatchFixerTolerance = GTE.point54;

        private readonly double iRightCatchFixerTolerance = -GTE.point54;

        /// <summary>
        /// Whether the catch fixer's rectangle, placed at the current margin, still meets a shape
        /// line's or shape mark's position of the single shape (in the shape's size), so that the
        /// margin has to move on.
        /// </summary>
        private bool SetAlignment(ISingleShapeViewModel singleShape, Rect innerRect, bool coordinatesSystemOutMm, bool returnOutBackgroundRect)
        {
            return singleShape.TableShapeLineViewModel.Items.Cast<ITableItemRefPositionInfoBaseViewModel>()
                .Concat(singleShape.TableShapeMarkViewModel.Items)
                .Select(item => item.DataItem.AbsolutePositionInCm)
                .Any(position => innerRect.Contains(new Point(position.X, position.Y)));
        }
    }
}
