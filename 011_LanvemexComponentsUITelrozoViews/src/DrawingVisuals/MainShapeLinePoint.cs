/*
 * Draws one grading point of a main shape line. It is a square normally, or a five-sided arrow
 * whose direction is set by the line half when it is the last grading point. A point with a
 * deviation also draws a filled square at the deviation position. In mouse-over, related, selected
 * or echo states it adds a dotted line from that square back to the point. The dotted pen's
 * thickness follows the zoom, and its brush follows the main pen after each restyle.
 */
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class MainShapeLinePoint : GradingPointBase
    {
        /// <summary>
        /// Unscaled deviation square size; CreateGeometries multiplies it by ZoomRescalingFactor.
        /// </summary>
        private static readonly Size DeviationRectSize = new Size(1.2, 1.2);
        internal const double RelationPenThickness = 2.0;
        /// <summary>
        /// Half of the point's edge length in unscaled units, so the normal square is 1.2 units
        /// wide at factor 1.
        /// </summary>
        private const double HalfGeometryWidth = 0.6;

        private readonly Pen relationPen;
        private Rect pointDeviationRect;

        internal MainShapeLinePoint(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MainShapeLinePointViewModel mainShapeLinePointViewModel)
            : base(telrozoSingleShapeVisualHost, mainShapeLinePointViewModel)
        {
            MainShapeLinePointViewModel = mainShapeLinePointViewModel;

            // Divided by ZoomValue so the dotted line keeps a constant screen width; ZoomChanged
            // updates it.
            relationPen = new Pen(ColorResource.StandardBlack, RelationPenThickness / ZoomValue) { DashStyle = DashStyles.Dot };

            CreateGeometries();

            InitiateDrawing();
        }

        internal MainShapeLinePointViewModel MainShapeLinePointViewModel { get; }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
            ToolTipHelper.InitScreenTipOfShapeLinePoint(screenTip, MainShapeLinePointViewModel);
        }

        internal override void ZoomChanged()
        {
            base.ZoomChanged();
            relationPen.Thickness = RelationPenThickness / ZoomValue;
        }

        internal override void CreateGeometries()
        {
            base.CreateGeometries();

            Geometry = CreatePointGeometry();
            if (MainShapeLinePointViewModel.IsPointDeviation)
            {
                // The square is centred on DeviationPointInCm with its Y inverted into UI space,
                // e.g. factor 2 gives a 2.4-wide square whose corner is 1.2 left and up from that
                // point.
                pointDeviationRect.Size = DeviationRectSize.Multiply(ZoomRescalingFactor);
                Point location = new Point(MainShapeLinePointViewModel.DeviationPointInCm.X - pointDeviationRect.Width / 2.0
                                          , MainShapeLinePointViewModel.DeviationPointInCm.Y.Invert() - pointDeviationRect.Height / 2.0);
                pointDeviationRect.Location = location;
            }
        }

        protected override Geometry CreateMirroringGeometry()
        {
            double radius = HalfGeometryWidth * ZoomRescalingFactor;

            StreamGeometry mirrorGeometry = new StreamGeometry();
            // Example, radius r, left half, not last point: the triangle runs (x+r, y-r), (x-r,
            // y-r), (x-r, y+r) around the point. The right half mirrors it in x, and a last point
            // flips the start offset.
            double mirroringxOffSet = TelrozoGradingPoint.IsLocationLeftHalf ? radius : -radius;
            Point mirroringPoint = TelrozoGradingPoint.IsLastGradingPoint
                ? UiPointInCm.Addition(new Point(-mirroringxOffSet, -radius))
                : UiPointInCm.Addition(new Point(mirroringxOffSet, -radius));
            using (StreamGeometryContext ctx = mirrorGeometry.Open())
            {
                Point point = mirroringPoint;
                ctx.BeginFigure(point, true, true);
                point = point.SubtractX(2 * mirroringxOffSet);
                ctx.LineTo(point, true, true);
                point = point.AdditionY(2 * radius);
                ctx.LineTo(point, true, true);
            }
            mirrorGeometry.Freeze();
            return mirrorGeometry;
        }

        private Geometry CreatePointGeometry()
        {
            double radius = HalfGeometryWidth * ZoomRescalingFactor;

            if (TelrozoGradingPoint.IsLastGradingPoint)
            {
                StreamGeometry triangleGeometry = new StreamGeometry { FillRule = FillRule.EvenOdd };
                // With offset o, equal to r on the left half, the points run (x, y), (x-o, y-r),
                // (x-3o, y-r), (x-3o, y+r), (x-o, y+r). That forms an arrow whose tip is the point
                // itself; on the right half o is negative and the body extends the other way.
                double point1xOffset = TelrozoGradingPoint.IsLocationLeftHalf ? radius : -radius;
                using (StreamGeometryContext ctx = triangleGeometry.Open())
                {
                    Point point = UiPointInCm;
                    // start in the middle
                    ctx.BeginFigure(point, true, true);
                    point = point.Subtract(point1xOffset, radius);
                    ctx.LineTo(point, true, false);
                    point = point.SubtractX(2 * point1xOffset);
                    ctx.LineTo(point, true, false);
                    point = point.AdditionY(2 * radius);
                    ctx.LineTo(point, true, false);
                    point = point.AdditionX(2 * point1xOffset);
                    ctx.LineTo(point, true, false);
                }

                triangleGeometry.Freeze();
                return triangleGeometry;
            }

            RectangleGeometry geometry = new RectangleGeometry();
            // Spans from (x-r, y-r) to (x+r, y+r), a square centred on the point.
            Rect tempRect = new Rect(UiPointInCm.Subtract(new Point(radius, radius)), UiPointInCm.Addition(radius, radius));
            geometry.Rect = tempRect;

            geometry.Freeze();
            return geometry;
        }

        internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        {
            base.Draw(drawingContext, fillBrush, pen);
            if (MainShapeLinePointViewModel.IsPointDeviation)
            {
                // Drawn after the base point with the error fill and the current state pen.
                drawingContext.DrawRectangle(ColorResource.ErrorFill, pen, pointDeviationRect);
                if (DrawingVisualState.IsMouseOver || DrawingVisualState.IsRelated || DrawingVisualState.IsSelected || DrawingVisualState.IsDrawingEcho)
                {
                    DrawDashedLineToShapeLinePointForDeviation(drawingContext);
                }
            }
        }

        private void DrawDashedLineToShapeLinePointForDeviation(DrawingContext drawingContext)
        {
            drawingContext.DrawLine(relationPen, MainShapeLinePointViewModel.DeviationPointInCm.InvertY(), UiPointInCm);
        }

        internal override void RestyleVisualStateBasedPen(Pen pen)
        {
            base.RestyleVisualStateBasedPen(pen);
            // relationPen is assigned only after the base constructor returns, so it is still null
            // if this runs during base construction.
            if (relationPen != null)
            {
                relationPen.Brush = pen.Brush;
            }
        }
    }
}
