/*
 * Draws a shape's root point as two rings around the mark point, plus the symmetry and orientation
 * indicators from the base classes. It replaces the base mark drawing entirely, so no attached
 * image is painted here.
 */
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class OriginShapeMark : ShapeMarkBase
    {
        internal OriginShapeMark(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, FreeShapeMarkViewModel freeShapeMarkViewModel)
            : base(telrozoSingleShapeVisualHost, freeShapeMarkViewModel)
        {
            this.StandardFillBrush = ColorResource.Transparent;
            // The geometries are built first because they set CurrentRadiusEllipse, which Draw
            // reads.
            this.CreateGeometries();
            this.InitiateDrawing();
        }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
            // Unlike the base mark tooltip, no moving direction line is appended.
            screenTip.Header = TranslationManager.Translation["ShapeMarkVectorTelrozo_RootPoint"].ToString();
            screenTip.Description = ToolTipHelper.CreateToolTipOfMarkPoint(this.SingleShapePartViewModel as FreeShapeMarkViewModel);
        }

        internal override void Draw(System.Windows.Media.DrawingContext drawingContext, System.Windows.Media.Brush fillBrush, System.Windows.Media.Pen pen)
        {
            // The thickness is one divided by the zoom, for example 0.5 at ZoomValue 2.
            pen.Thickness = 1 / this.ZoomValue;

            // With CurrentRadiusEllipse at 0.8, the inner ring has radius 0.4 and the outer ring
            // 0.88.
            double currentRadiusEllipse = this.CurrentRadiusEllipse * 0.5;
            double currentRadiusEllipseOuter = this.CurrentRadiusEllipse * 1.1;

            drawingContext.DrawEllipse(fillBrush, pen, this.UiPointInCm, currentRadiusEllipse, currentRadiusEllipse);
            drawingContext.DrawEllipse(fillBrush, pen, this.UiPointInCm, currentRadiusEllipseOuter, currentRadiusEllipseOuter);

            this.DrawSymmetryDependency(drawingContext, pen);
            this.DrawOrientationDependency(drawingContext, pen);
        }
    }
}
