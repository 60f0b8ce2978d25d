/*
 * Draws a stitch density transition marker: a small filled dark-gray triangle with an unfilled
 * circle around a point. The point is offset from the shape line into the shape. The triangle
 * points left or right depending on the line's half and the sign of its size in stitches. All
 * sizes are multiplied by ZoomRescalingFactor, and CreateGeometries recomputes the position before
 * rebuilding the triangle.
 */
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    public sealed class StitchDensityTransition : DrawingVisualBase
    {
        #region Constants

        /// <summary>
        /// These sizes are in unscaled units and are each multiplied by ZoomRescalingFactor when
        /// used.
        /// </summary>
        private const double TriangleWidth = 0.75;
        private const double TriangleHeight = 1d;
        private const double CircleRadius = 1.25;
        private const double OffsetX = 3d;

        #endregion

        private readonly StitchDensityTransitionViewModel stitchDensityTransitionViewModel;

        internal StitchDensityTransition(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, StitchDensityTransitionViewModel stitchDensityTransitionViewModel) : base(telrozoSingleShapeVisualHost)
        {
            this.stitchDensityTransitionViewModel = stitchDensityTransitionViewModel;
            // The centre must be set before CreateGeometries, because the triangle is built around
            // UiPositionInCm.
            RepositionCenterPoint();

            StandardFillBrush = Brushes.DarkGray;
            VisualEdgeMode = EdgeMode.Unspecified;

            CreateGeometries();

            InitiateDrawing();
        }

        internal Point UiPositionInCm { get; set; }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
            ToolTipHelper.InitScreenTipOfStitchDensityTransition(screenTip, stitchDensityTransitionViewModel);
        }

        internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        {
            base.Draw(drawingContext, fillBrush, pen);

            // The circle has no fill brush, so only its outline is drawn around the centre point.
            var radius = (CircleRadius * ZoomRescalingFactor);
            drawingContext.DrawEllipse(null, pen, UiPositionInCm, radius, radius);
        }

        internal override void CreateGeometries()
        {
            RepositionCenterPoint();

            // On the left half, a negative size points left and any other size points right; on
            // other halves this is reversed, and zero counts as non-negative.
            if (stitchDensityTransitionViewModel.TableItemShapeLineViewModel.LineLocationForMainLine == Data.PatternData.Shape.LineLocation.LeftHalf)
            {
                Geometry = stitchDensityTransitionViewModel.TableItemShapeLineViewModel.LineSizeXInStitches < 0 ? CreateTriangleGeometry(true) : CreateTriangleGeometry();
            }
            else
            {
                Geometry = stitchDensityTransitionViewModel.TableItemShapeLineViewModel.LineSizeXInStitches < 0 ? CreateTriangleGeometry() : CreateTriangleGeometry(true);
            }
        }

        private void RepositionCenterPoint()
        {
            UiPositionInCm = stitchDensityTransitionViewModel.PositionInCm.InvertY();

            // Move the center point away from the main lines into the shape
            UiPositionInCm = UiPositionInCm.X < 0
                ? UiPositionInCm.SubtractX(OffsetX * ZoomRescalingFactor)
                : UiPositionInCm.AdditionX(OffsetX * ZoomRescalingFactor);
        }

        private Geometry CreateTriangleGeometry(bool toLeft = false)
        {
            var width = TriangleWidth * ZoomRescalingFactor;
            var height = TriangleHeight * ZoomRescalingFactor;
            if (toLeft)
            {
                // A negative width mirrors the triangle so its tip points toward -X.
                width = width.Invert();
            }

            var streamGeometry = new StreamGeometry();

            using (var streamGeometryContext = streamGeometry.Open())
            {
                // Trace with factor 1, centre (0,0), not mirrored: tip (0.4875,0), then
                // (-0.2625,-0.5), then (-0.2625,0.5); the figure is closed and filled, pointing
                // toward +X.
                var triangleCenterPoint = UiPositionInCm.AdditionX((width / 2) * 1.3);
                streamGeometryContext.BeginFigure(triangleCenterPoint, true, true);

                triangleCenterPoint = triangleCenterPoint.Subtract(width, height / 2);
                streamGeometryContext.LineTo(triangleCenterPoint, true, true);

                triangleCenterPoint = triangleCenterPoint.AdditionY(height);
                streamGeometryContext.LineTo(triangleCenterPoint, true, true);
            }

            // Freezing makes the geometry immutable before it is returned.
            streamGeometry.Freeze();
            return streamGeometry;
        }
    }
}
