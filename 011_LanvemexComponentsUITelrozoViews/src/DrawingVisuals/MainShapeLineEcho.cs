/*
 * Draws a straight guide line in the drawing-echo colour between the UI positions of two main-line
 * points. Either endpoint that is unset falls back to the origin, so the line runs from or to (0,
 * 0).
 */
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal class MainShapeLineEcho : DrawingVisualBase
    {
        internal MainShapeLineEcho(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost)
            : base(telrozoSingleShapeVisualHost, false)
        {
            StandardPenBrush = ColorResource.DrawingEchoFill;
        }

        internal MainShapeLinePoint StartMainShapeLinePoint { get; set; }
        internal MainShapeLinePoint EndMainShapeLinePoint { get; set; }

        internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        {
            Point startPoint = StartMainShapeLinePoint?.UiPointInCm ?? new Point();
            Point endPoint = EndMainShapeLinePoint?.UiPointInCm ?? new Point();
            drawingContext.DrawLine(pen, startPoint, endPoint);
        }
    }
}
