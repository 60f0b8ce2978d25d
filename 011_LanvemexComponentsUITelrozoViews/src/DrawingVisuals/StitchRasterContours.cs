/*
 * Paints stitch raster contour geometries through the shared contour drawing, each with its own
 * fill, and calls InitiateDrawing in its constructor.
 */
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class StitchRasterContours : ContourGeometriesBase
    {
        internal StitchRasterContours(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, System.Collections.Generic.IEnumerable<ContourGeometry> stitchRasterContours)
            : base(telrozoSingleShapeVisualHost, stitchRasterContours)
        {
            this.InitiateDrawing();
        }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        { 
            // Closes the screen tip, so these contours show no tooltip.
            screenTip.IsOpen = false;
        }
     }
}
