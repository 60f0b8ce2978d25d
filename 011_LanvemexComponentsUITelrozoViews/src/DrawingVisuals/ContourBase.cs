/*
 * Base for contour visuals whose fill is set through Background. Its pen ignores visual state and
 * keeps only a zoom-scaled thickness and the standard brush.
 */
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal class ContourBase : DrawingVisualBase
    {
        internal ContourBase(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost) : base(telrozoSingleShapeVisualHost, false) { }
        public virtual Brush Background
        {
            get => StandardFillBrush;
            set
            {
                // Setting the same brush reference again skips the redraw.
                if (StandardFillBrush == value) return;
                StandardFillBrush = value;
                InitiateDrawing();
            }
        }
        internal override void RestyleVisualStateBasedPen(Pen pen)
        {
            // DefaultThickness 2 at ZoomValue 4 gives a thickness of 0.5.
            pen.Thickness = DefaultThickness / ZoomValue;
            pen.Brush = StandardPenBrush;
        }
        /// <summary>
        /// Left empty, so mouse-over and selection never change the fill.
        /// </summary>
        internal override void RestyleVisualStateBasedFillBrush(ref Brush fillBrush)   {  }
    }
}
