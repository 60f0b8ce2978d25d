/*
 * Paints V-neck contour geometries through the shared contour drawing and calls InitiateDrawing in
 * its constructor; its tooltip comes from the V-neck helper.
 */
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class VNeckContours : ContourGeometriesBase
    {
        internal VNeckContours(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, System.Collections.Generic.IEnumerable<ContourGeometry> contourGeometrys)
            : base(telrozoSingleShapeVisualHost, contourGeometrys)
        {
            this.InitiateDrawing();
        }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
            ToolTipHelper.InitScreenTipOfVNeckContour(screenTip);
            // The base implementation is empty, so the helper alone fills the tip.
            base.InitScreenTip(screenTip);
        }
    }
}
