/*
 * Draws a single line from StartPoint to EndPoint with a 2-unit pen in the echo border color, and
 * does not use the fill brush. Both points start at (0, 0), and setting either one does not redraw
 * by itself.
 */
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal class CombinePointsEcho : DrawingVisualBase
    {
        internal CombinePointsEcho(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost) 
            : base(telrozoSingleShapeVisualHost, false)
        {
            StandardPenBrush = ColorResource.DrawingEchoBorder;
            DefaultThickness = 2d;
        }
        internal Point StartPoint { get; set; }
        internal Point EndPoint { get; set; }
        internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        {
            drawingContext.DrawLine(pen, StartPoint, EndPoint);
        }
    }
}
