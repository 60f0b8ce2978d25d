/*
 * Serves as the shared base for visuals that paint a set of contour geometries, each with its own
 * fill brush and the pen passed in. The standard pen brush starts transparent, and the constructor
 * does not draw; derived classes call InitiateDrawing once their own setup is done.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal abstract class ContourGeometriesBase : DrawingVisualBase
    {
        internal ContourGeometriesBase(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, IEnumerable<ContourGeometry> contourGeometries)
            : base(telrozoSingleShapeVisualHost, false)
        {
            this.StandardPenBrush = ColorResource.Transparent;
            this.ContourGeometries = contourGeometries;
        }

        public IEnumerable<ContourGeometry> ContourGeometries { get; }

        internal override void Draw(DrawingContext drawingContext, System.Windows.Media.Brush fillBrush, System.Windows.Media.Pen pen)
        {
            // The fillBrush argument is ignored; each contour supplies its own fill.
            this.ContourGeometries.ForEach(contour =>
            {
                drawingContext.DrawGeometry(contour.FillBrush, pen, contour.Geometry);
            });
        }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
        }
     }
}
