/*
 * Draws a vertical reference point as a short horizontal gray dashed line centred on the point's
 * position, with Y flipped. The dash style and a zoom-scaled thickness are applied when the pen is
 * restyled.
 */
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class VerticalReferencePoint : DrawingVisualBase
    {
        #region Constants

        /// <summary>
        /// Half-length of the line; the full line spans 8 units and is not scaled by zoom.
        /// </summary>
        private const int LengthLine = 4;

        #endregion

        internal VerticalReferencePoint(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, VerticalReferencePointViewModel verticalReferencePointViewModel) : base(telrozoSingleShapeVisualHost)
        {
            UiPointInCm = verticalReferencePointViewModel.PositionInCm.InvertY();
            InitiateDrawing();
        }

        /// <summary>
        ///     The UiPoint but in Cm
        /// </summary>
        public Point UiPointInCm { get; set; }

        internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        {
            var startPoint = UiPointInCm.SubtractX(LengthLine);
            var endPoint = UiPointInCm.AdditionX(LengthLine);
            drawingContext.DrawLine(pen, startPoint, endPoint);
        }

        internal override void RestyleVisualStateBasedPen(Pen currentPen)
        {
            // One screen unit wide at any zoom, with dashes of 2 on and 2 off.
            currentPen.Thickness = 1d / ZoomValue;
            currentPen.Brush = Brushes.Gray;
            currentPen.DashStyle = new DashStyle
            {
                Dashes = new DoubleCollection
                {
                    2,
                    2
                }
            };
        }
    }
}
