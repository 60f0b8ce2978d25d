using Lanvemex.Components.UI.Views.ShapeLineItems;
using Lanvemex.Extensions;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data;
using System;

namespace Lanvemex.Components.UI.Views.Helpers
{
    /// <summary>
    /// Holds the shared zoom constants and conversions for the shape line detail drawing. It clamps
    /// on-screen point sizes, turns step point UI positions into whole-number percentages of the
    /// usable panel, and finds where a new step point belongs in the ordered list. The methods read
    /// the view model's panel size, zoom and main line data without changing them.
    /// </summary>
    public static class ShapeLineDetailsHelper
    {
        #region Static Fields

        public static double InitialZoom = 10;

        /// <summary>
        /// The margin on each side of the panel is Zoom times this factor;
        /// CreatePredefinedStepsBasePoints removes it before computing percentages.
        /// </summary>
        public static int MarginFactor = 1;

        public static double ZoomChangeFactor = 1.25;

        public static double MaxZoom = 100;

        #endregion

        #region Other Methods

        /// <summary>
        /// Clamps dimension times zoom to the range 6 to 12. Example: 0.5 at zoom 10 gives 5, which
        /// is raised to 6; 2 at zoom 10 gives 20, which is capped at 12.
        /// </summary>
        public static double LinePointDimensionZoomRangeLimiter(double dimension, double zoom)
        {
            var size = dimension * zoom;
            if (size > 12)
            {
                return 12;
            }
            else
            {
                return size < 6 ? 6 : size;
            }
        }

        /// <summary>
        /// The same clamp with the range 6 to 16, so shape marks can be drawn larger than line
        /// points.
        /// </summary>
        public static double ShapeMarkDimensionZoomRangeLimiter(double dimension, double zoom)
        {
            var size = dimension * zoom;
            if (size > 16)
            {
                return 16;
            }
            else
            {
                return size < 6 ? 6 : size;
            }
        }

        public static Position<int>[] CreatePredefinedStepsBasePoints(ShapeLineDetailsViewModel shapeLineDetailsViewModel)
        {
            var predefinedPoints = shapeLineDetailsViewModel.PredefinedStepPoints;
            var predefinedStepBasePoints = new Position<int>[predefinedPoints.Count];

            // The usable size is the panel size minus a margin of Zoom * MarginFactor on each
            // side.
            var drawingPanelW = shapeLineDetailsViewModel.DrawingPanelWidth - (2 * shapeLineDetailsViewModel.Zoom * Helpers.ShapeLineDetailsHelper.MarginFactor);
            var drawingPanelH = shapeLineDetailsViewModel.DrawingPanelHeight - (2 * shapeLineDetailsViewModel.Zoom * Helpers.ShapeLineDetailsHelper.MarginFactor);
            for (int i = 0; i < predefinedPoints.Count; i++)
            {
                // Example: width 1020 at zoom 10 leaves 1000 usable. A UI X of 510 shifts to 500
                // and becomes 50 percent. For lines that are not LeftHalf, X is mirrored, so 260
                // gives 250, which is 25 percent, stored as 75. A height of 520 leaves 500, and a
                // UI Y of 110 gives 100, which is 20 percent, stored as 80 because Y is inverted.
                var uiPoints = predefinedPoints[i].UiCenterPoint.SubtractX(shapeLineDetailsViewModel.Zoom * Helpers.ShapeLineDetailsHelper.MarginFactor).SubtractY(shapeLineDetailsViewModel.Zoom * Helpers.ShapeLineDetailsHelper.MarginFactor);
                var uiXRatioConvertInPercent = shapeLineDetailsViewModel.MainTableItemShapeLineViewModel.LineLocationForMainLine.Equals(Lanvemex.Components.Data.PatternData.Shape.LineLocation.LeftHalf) ? uiPoints.X / (drawingPanelW / 100) : 100 - (uiPoints.X / (drawingPanelW / 100));
                var uiYRatioConvertInPercent = 100 - (uiPoints.Y / (drawingPanelH / 100));
                // Convert.ToInt16 rounds to the nearest value with ties to even, and throws
                // OverflowException for results outside the Int16 range.
                predefinedStepBasePoints[i] = new Position<int>(Convert.ToInt16(uiXRatioConvertInPercent), Convert.ToInt16(uiYRatioConvertInPercent));
            }

            return predefinedStepBasePoints;
        }

        /// <summary>
        /// Returns the first index whose RatioPoint.Y the new point is below (or above, when
        /// LineSizeYInCm is not positive), otherwise the end of the list. Example: with Ys 10, 30,
        /// 50, a positive size and a new Y of 20, the result is 1. An equal Y goes after the
        /// existing one, and an empty list gives 0.
        /// </summary>
        public static int GetInsertIndexForPredefinedSteps(ShapeLineDetailsViewModel shapeLineDetailsViewModel, PredefinedStepPointViewModel newPoint)
        {
            int insertIndex = shapeLineDetailsViewModel.PredefinedStepPoints.Count;
            for (int i = 0; i < shapeLineDetailsViewModel.PredefinedStepPoints.Count; i++)
            {
                if (shapeLineDetailsViewModel.MainTableItemShapeLineViewModel.LineSizeYInCm > 0)
                {
                    if (newPoint.RatioPoint.Y < shapeLineDetailsViewModel.PredefinedStepPoints[i].RatioPoint.Y)
                    {
                        return i;
                    }
                }
                else
                {
                    if (newPoint.RatioPoint.Y > shapeLineDetailsViewModel.PredefinedStepPoints[i].RatioPoint.Y)
                    {
                        return i;
                    }
                }
            }

            return insertIndex;
        }

        #endregion
    }
}
