/*
 * Draws an optional shape element in a passive style: transparent fill, brown outline, zero offset
 * and full opacity, all set before the first drawing is triggered. Draw follows the active element
 * but hands the pen to the base draw.
 */
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class AdditionalInactiveShapeElement : AdditionalShapeElementBase
    {
        internal AdditionalInactiveShapeElement(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, OptionalShapeElementViewModel additionalShapeElementViewModel)
            : base(telrozoSingleShapeVisualHost, additionalShapeElementViewModel)
        {
            StandardFillBrush = Brushes.Transparent;
            StandardPenBrush = Brushes.Brown;
            TanslateTransform = new TranslateTransform(0, 0);
            // Overrides the 0.9 opacity that the base constructor sets.
            Opacity = 1d;
            InitiateDrawing();
        }

        internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        { 
            drawingContext.PushTransform(TanslateTransform);
            if (this.Image != null)
            {
                drawingContext.DrawGeometry(this.Image, pen, RectangleGeometry);
            }
            else
            {
                base.Draw(drawingContext, fillBrush, pen); 
            }
        }
    }
}
