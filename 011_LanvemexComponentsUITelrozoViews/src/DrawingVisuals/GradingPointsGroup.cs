/*
 * Draws a grading points group as a dashed cornflower-blue rectangle around the group's bounding
 * area, with the group key as a label above its top-left corner. The rectangle and label are
 * placed in local coordinates and shifted by a translation that moves replace. Their stroke and
 * text size are divided by the zoom so they keep a steady size on screen. Two restyle overrides
 * pick the fill brush and pen from the visual state flags, each checking the states in a fixed
 * priority order.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class GradingPointsGroup : DrawingVisualMoveable
    {
        /// <summary>
        /// Copied from the view model once, in the constructor; since Rect is a value type, later
        /// changes to the view model's BoundingRect do not reach this field.
        /// </summary>
        public Rect boundingRect;
        internal GradingPointsGroup(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, GradingPointsGroupViewModel gradingPointsGroupViewModel)
            : base(telrozoSingleShapeVisualHost, gradingPointsGroupViewModel)
        {
            this.GradingPointsGroupViewModel = gradingPointsGroupViewModel;
            this.StandardPenBrush = Brushes.CornflowerBlue;
            // Dashes of two and gaps of two, measured in multiples of the pen thickness.
            this.CurrentPen.DashStyle = new DashStyle { Dashes = new DoubleCollection { 2, 2 } };
            this.MouseOverSelectedThickness = 1;
            this.boundingRect = this.GradingPointsGroupViewModel.BoundingRect;

            // Because this transparent fill is non-null, the pen restyling takes its non-null
            // branches.
            this.StandardFillBrush = Brushes.Transparent;
            this.InitiateDrawing();
        }

        public override FixedDirectionType MovingFixedDirectionType
        {
            get { return this.GradingPointsGroupViewModel.MovingFixedDirectionType; }

            set { }
        }

        internal GradingPointsGroupViewModel GradingPointsGroupViewModel { get; set; }

        public override void MoveAbsoluteTo(Point newPosition)
        {
            this.TanslateTransform = new System.Windows.Media.TranslateTransform(newPosition.X, newPosition.Y);
            base.MoveAbsoluteTo(newPosition);
        }

        internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        {
            drawingContext.PushTransform(this.TanslateTransform);
            drawingContext.DrawRectangle(fillBrush, pen, this.boundingRect);
            // Without a view model only the rectangle is drawn.
            if (this.GradingPointsGroupViewModel != null)
            {
                var tableItemGradingPoint = this.GradingPointsGroupViewModel;
                // Font size 9 is divided by the zoom, so at ZoomValue 2 it becomes 4.5 units. The
                // text takes the pen's current brush, so it follows the restyled border colour.
                var text = new FormattedText(
                   $"G: {tableItemGradingPoint.TableItemGradingPointGroupingViewModel.Key.Key}",
                   CultureInfo.CurrentCulture,
                   FlowDirection.LeftToRight,
                   new Typeface(new FontFamily("Segoe UI"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
                   9 / this.ZoomValue,
                   pen.Brush);
                // At ZoomValue 2 the label is placed 5 units right of and 6 units above the
                // rectangle's top-left corner.
                var point = this.boundingRect.TopLeft.Addition(10 / this.ZoomValue, -12 / this.ZoomValue);
                drawingContext.DrawText(text, point);
            }
        }

        internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
            ToolTipHelper.InitScreenTipOfGradingPointsGroup(screenTip, this.GradingPointsGroupViewModel);
        }

        internal override void RestyleVisualStateBasedFillBrush(ref Brush fillBrush)
        {
            // The states are checked in priority order: selected under the mouse, drawing echo,
            // inactive, then selected. Mouse-over alone, like the default state, ends with a null
            // fill.
            if (this.DrawingVisualState.IsMouseOver && this.DrawingVisualState.IsSelected)
            {
                // The shared resource brush is cloned before its opacity is lowered, so the change
                // stays on this copy.
                fillBrush = ColorResource.MouseOverSelected.Clone();
                fillBrush.Opacity = 0.2;
            }
            else if (this.DrawingVisualState.IsDrawingEcho)
            {
                fillBrush = ColorResource.DrawingEchoFill;
            }
            else if (this.DrawingVisualState.IsInactive)
            {
                fillBrush = ColorResource.Transparent;
            }
            else if (this.DrawingVisualState.IsSelected)
            {
                fillBrush = ColorResource.SelectedAlternative.Clone();
                fillBrush.Opacity = 0.1;
            }
            else
            {
                fillBrush = null;
            }
        }

        internal override void RestyleVisualStateBasedPen(Pen currentPen)
        {
            // Selection combined with mouse-over wins over every other state. The thickness is
            // MouseOverSelectedThickness (1) divided by the zoom, for example 0.25 at ZoomValue 4.
            if (this.DrawingVisualState.IsMouseOver && this.DrawingVisualState.IsSelected)
            {
                currentPen.Brush = this.StandardFillBrush != null ? ColorResource.SelectedBorder : ColorResource.MouseOverSelected;
                currentPen.Thickness = this.MouseOverSelectedThickness / this.ZoomValue;
            }
            else if (this.DrawingVisualState.IsMouseOver)
            {
                if (this.StandardFillBrush == null)
                {
                    currentPen.Brush = ColorResource.StandardMouseOver;
                    currentPen.Thickness = this.MouseOverSelectedThickness / this.ZoomValue;
                }
                else
                {
                    // The thickness is not changed in this branch.
                    currentPen.Brush = ColorResource.StandardMouseOverPen;
                }
            }
            else if (this.DrawingVisualState.IsSelected)
            {
                currentPen.Brush = this.StandardFillBrush != null ? ColorResource.SelectedBorder : ColorResource.SelectedAlternative;
                currentPen.Thickness = this.MouseOverSelectedThickness / this.ZoomValue;
            }
            else
            {
                // The default thickness is set first. It is raised to the mouse-over thickness
                // only for the target or related states when there is no standard fill.
                currentPen.Thickness = this.DefaultThickness / this.ZoomValue;
                if (this.DrawingVisualState.IsTarget)
                {
                    currentPen.Brush = ColorResource.ActionValidTargetFill;
                    if (this.StandardFillBrush == null)
                    {
                        currentPen.Thickness = this.MouseOverSelectedThickness / this.ZoomValue;
                    }
                }
                else if (this.DrawingVisualState.IsDrawingEcho)
                {
                    currentPen.Brush = ColorResource.DrawingEchoBorder;
                }
                else if (this.DrawingVisualState.IsInactive)
                {
                    currentPen.Brush = Brushes.Gray;
                }
                else if (this.DrawingVisualState.IsRelated)
                {
                    currentPen.Brush = ColorResource.Related;
                    if (this.StandardFillBrush == null)
                    {
                        currentPen.Thickness = this.MouseOverSelectedThickness / this.ZoomValue;
                    }
                }
                else
                {
                    // The plain state uses StandardPenBrush, which the constructor sets to
                    // cornflower blue.
                    currentPen.Brush = this.StandardPenBrush;
                }
            }
        }
    }
}
