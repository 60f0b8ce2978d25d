/*
 * Adds selection and hit testing to view-model-backed visuals, and replaces the base styling with
 * one that also covers the selected and inactive states. Pen and fill are chosen by a fixed
 * priority of state flags. Filled and unfilled visuals (StandardFillBrush set or null) are treated
 * differently. The result is drawn by the InitiateDrawing of DrawingVisualBase.
 */
using System.Windows.Media;
using Lanvemex.Components.Infrastructure.Selectable;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal abstract class DrawingVisualSelectable : DrawingVisualViewModeled, ISelectable, IHitTest
    {
        internal DrawingVisualSelectable(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            SingleShapePartViewModel singleShapePartViewModel)
            : base(telrozoSingleShapeVisualHost, singleShapePartViewModel)
        {
        }

        public bool IsSelected { get; set; }

        public virtual Geometry HitTestGeometry
        {
            // Hit testing uses the drawn geometry unless a subclass overrides it, so this returns
            // null while no geometry has been built.
            get { return Geometry; }
        }

        internal override void RestyleVisualStateBasedPen(Pen pen)
        {
            // Does not call the base version. Priority: hover with selection, hover, selection,
            // target, echo, inactive, related, then standard.
            if (this.DrawingVisualState.IsMouseOver && this.DrawingVisualState.IsSelected)
            {
                pen.Brush = StandardFillBrush != null
                    ? ColorResource.SelectedBorder
                    : ColorResource.MouseOverSelected;

                if (StandardFillBrush == null)
                    pen.Thickness = MouseOverSelectedThickness / ZoomValue;

                return;
            }

            if (this.DrawingVisualState.IsMouseOver)
            {
                if (StandardFillBrush == null)
                {
                    pen.Brush = ColorResource.StandardMouseOver;
                    pen.Thickness = MouseOverSelectedThickness / ZoomValue;
                }
                else
                {
                    pen.Brush = ColorResource.StandardMouseOverPen;
                }
                return;
            }

            if (this.DrawingVisualState.IsSelected)
            {
                pen.Brush = StandardFillBrush != null
                    ? ColorResource.SelectedBorder
                    : ColorResource.SelectedAlternative;

                pen.Thickness = MouseOverSelectedThickness / ZoomValue;
                return;
            }

            // Lower-priority states start from the default thickness scaled by zoom; 1 at zoom 2
            // gives 0.5.
            pen.Thickness = this.DefaultThickness / ZoomValue;

            if (this.DrawingVisualState.IsTarget)
            {
                pen.Brush = ColorResource.ActionValidTargetFill;

                // Unfilled target visuals use MouseOverSelectedThickness; filled ones keep the
                // default.
                if (StandardFillBrush == null)
                    pen.Thickness = MouseOverSelectedThickness / ZoomValue;

                return;
            }

            if (this.DrawingVisualState.IsDrawingEcho)
            {
                pen.Brush = ColorResource.DrawingEchoBorder;
                return;
            }

            if (this.DrawingVisualState.IsInactive)
            {
                pen.Brush = Brushes.Gray;
                return;
            }

            if (this.DrawingVisualState.IsRelated)
            {
                pen.Brush = ColorResource.Related;

                // Related unfilled visuals also get the thicker line.
                if (StandardFillBrush == null)
                    pen.Thickness = MouseOverSelectedThickness / ZoomValue;

                return;
            }

            pen.Brush = this.StandardPenBrush;
        }

        internal override void RestyleVisualStateBasedFillBrush(ref Brush fillBrush)
        {
            // A null fill is left null. Unlike the pen, inactive comes before selected here, so an
            // inactive selected visual that is not hovered, echo or target gets a transparent fill
            // but the selected pen.
            if (fillBrush == null)
                return;

            if (this.DrawingVisualState.IsMouseOver && this.DrawingVisualState.IsSelected)
            {
                fillBrush = ColorResource.MouseOverSelected;
                return;
            }

            if (this.DrawingVisualState.IsMouseOver)
            {
                fillBrush = ColorResource.StandardMouseOver;
                return;
            }

            if (this.DrawingVisualState.IsDrawingEcho)
            {
                fillBrush = ColorResource.DrawingEchoFill;
                return;
            }

            if (this.DrawingVisualState.IsTarget)
            {
                fillBrush = ColorResource.ActionValidTargetFill;
                return;
            }

            if (this.DrawingVisualState.IsInactive)
            {
                fillBrush = ColorResource.Transparent;
                return;
            }

            if (this.DrawingVisualState.IsSelected)
            {
                fillBrush = ColorResource.SelectedAlternative;
                return;
            }

            if (this.DrawingVisualState.IsRelated)
            {
                fillBrush = ColorResource.RelatedFill;
                return;
            }

            // With no flag set, the fill falls back to the standard fill.
            fillBrush = this.StandardFillBrush;
        }
    }
}
