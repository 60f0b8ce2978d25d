/*
 * Draws a free-form shape mark at 0.8 opacity through the shape mark base. Its geometries are
 * created before InitiateDrawing runs, so the first drawing has them to draw.
 */
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class FreeShapeMark : ShapeMarkBase
    {
        internal FreeShapeMark(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, FreeShapeMarkViewModel freeShapeMarkViewModel) 
            : base(telrozoSingleShapeVisualHost, freeShapeMarkViewModel)
        {
            this.Opacity = 0.8;
            this.CreateGeometries();  
            InitiateDrawing();
        }
        internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        {
            base.Draw(drawingContext, fillBrush, pen);
        }
    }  
}
