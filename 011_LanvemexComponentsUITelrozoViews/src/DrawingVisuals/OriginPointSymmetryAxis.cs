/*
 * Draws an origin point's symmetry axis as a dashed black line, built once in the constructor from
 * the view model's start and end points. Each end is pushed out by a length that stays fixed on
 * screen. Pen thickness is rescaled by zoom on each draw, and the screen tip shows only a
 * translated header.
 */
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class OriginPointSymmetryAxis : DrawingVisualBase
    {
        private readonly Point endPoint;
        private readonly Point startPoint;

        internal OriginPointSymmetryAxis(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, OriginPointSymmetryAxisViewModel originPointSymmetryAxisViewModel) : base(telrozoSingleShapeVisualHost)
        {
            // The dash pattern is 16 on, 5 off, 3 on, 5 off, measured in multiples of the pen
            // thickness.
            CurrentPen.DashStyle = new DashStyle
            {
                Dashes = new DoubleCollection
                {
                    16,
                    5,
                    3,
                    5
                }
            };

            StandardPenBrush = ColorResource.StandardBlack;

            // Dividing by zoom keeps the extension fixed on screen: at zoom 2 it is 10, and at
            // zoom 4 it is 5.
            var extension = 20d / ZoomValue;
            startPoint = originPointSymmetryAxisViewModel.StartDataPointInCm.AdditionY(extension);
            endPoint = originPointSymmetryAxisViewModel.EndDataPointInCm.InvertY().SubtractY(extension);

            InitiateDrawing();
        }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
            screenTip.Header = TranslationManager.Translation["ShapeMarkVectorTelrozo_SymmetryAxis"].ToString();
            screenTip.Description = string.Empty;
        }

        internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        {
            // Thickness is reset on every draw, so the line stays one screen unit wide as zoom
            // changes.
            CurrentPen.Thickness = 1d / ZoomValue;

            if (VisualRotateTransform != null)
            {
                // Rotation is applied only when a transform is set.
                drawingContext.PushTransform(VisualRotateTransform);
            }

            drawingContext.DrawLine(pen, startPoint, endPoint);
        }
    }
}
