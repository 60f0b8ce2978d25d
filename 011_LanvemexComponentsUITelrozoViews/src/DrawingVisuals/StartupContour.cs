/*
 * Draws a closed outline of a shape's main lines with a black pen and the host's startup
 * background. The contour is marked as an error when any of its lines reports a line error. The
 * screen tip reflects that error state.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;
using Lanvemex.Translation;
namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class StartupContour : ContourBase
    {
        internal StartupContour(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, IEnumerable<MainShapeLineViewModel> contourMainLineViewModels) : base(telrozoSingleShapeVisualHost)
        {
            StandardPenBrush = ColorResource.StandardBlack;
            Background = telrozoSingleShapeVisualHost.StartupContourBackgroundBrush;
            // The line sequence is enumerated here and again by Any below.
            Geometry = GeometryHelpers.CreatePolyLineGeometryOfMainLines(contourMainLineViewModels);

            if (contourMainLineViewModels.Any(c => c.IsLineError))
            {
                // IsError stays false for an empty sequence or when no line has an error.
                IsError = true;
            }

            InitiateDrawing();
        }

        /// <summary>
        /// Get-only, so the error state is fixed when the contour is constructed.
        /// </summary>
        internal bool IsError { get; }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
            ToolTipHelper.InitScreenTipOfStartupContour(screenTip, IsError);
        }
    }
}
