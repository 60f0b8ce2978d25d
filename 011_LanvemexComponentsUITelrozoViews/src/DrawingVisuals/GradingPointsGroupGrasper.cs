/*
 * Draws one small square resize handle at a chosen corner or edge midpoint of a grading-points
 * group's bounding rectangle, along with the matching resize cursor. The handle's size is divided
 * by ZoomValue, so it keeps the same on-screen size at every zoom. Drag movement reaches the
 * handle through MoveAbsoluteTo, which stores an absolute translation that Draw pushes before
 * drawing the square. The fill brush and pen are picked by visual state, each in its own fixed
 * order of precedence. The constructor builds the geometry and cursor before InitiateDrawing, and
 * sets StandardFillBrush before it, because the pen styling branches on whether that brush is
 * null.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal sealed class GradingPointsGroupGrasper : DrawingVisualMoveable
    {
        /// <summary>
        /// Handle edge length in screen units; CreateGeometries divides it by ZoomValue, so at zoom
        /// 2 the square is 3 model units wide.
        /// </summary>
        const double GeometryWidthNonScalable = 6.0;
        /// <summary>
        /// Handle square in untranslated coordinates; it is a zero-size rect at the origin for
        /// None, All and any unlisted position.
        /// </summary>
        Rect boundingRect;

        internal GradingPointsGroupGrasper(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost
                                            , GradingPointsGroupViewModel gradingPointsGroupViewModel
                                            , GradingPointGroupingGrasperPositions gradingPointGroupingGrasperPositions)
            : base(telrozoSingleShapeVisualHost, gradingPointsGroupViewModel)
        {
            GradingPointsGroupViewModel = gradingPointsGroupViewModel;
            GradingPointGroupingGrasperPosition = gradingPointGroupingGrasperPositions;
            // CreateGeometries reads ZoomValue and the group's bounding rect, and SetCursor reads
            // the position, so both run after the position is stored.
            MovingFixedDirectionType = FixedDirectionType.None;
            StandardPenBrush = Brushes.CornflowerBlue;
            MouseOverSelectedThickness = 1.0;

            CreateGeometries();
            SetCursor();

            // Set before InitiateDrawing because RestyleVisualStateBasedPen chooses brush and
            // thickness by whether StandardFillBrush is null; with this brush set, its non-null
            // branches apply.
            StandardFillBrush = Brushes.LightSkyBlue;
            InitiateDrawing();
        }

        public override FixedDirectionType MovingFixedDirectionType { get; set; }
        /// <summary>
        /// Assigned only by SetCursor, so it stays null for None and All.
        /// </summary>
        internal Cursor Cursor { get; set; }
        internal GradingPointGroupingGrasperPositions GradingPointGroupingGrasperPosition { get; }
        internal GradingPointsGroupViewModel GradingPointsGroupViewModel { get; set; }

        public override void MoveAbsoluteTo(Point newPosition)
        {
            // The offset is absolute, not added to the previous one; each call replaces the
            // transform that Draw pushes.
            TanslateTransform = new TranslateTransform(newPosition.X, newPosition.Y);
            base.MoveAbsoluteTo(newPosition);
        }

        internal override void CreateGeometries()
        {
            Point start;
            // Example at zoom 2: width 3, half 1.5, so a BottomLeft anchor at (10, 20) gives start
            // (8.5, 18.5) and a square centred on the corner.
            double width = GeometryWidthNonScalable / ZoomValue;
            double half = width / 2;

            switch (GradingPointGroupingGrasperPosition)
            {
                case GradingPointGroupingGrasperPositions.None:
                    boundingRect = new Rect();
                    return;

                case GradingPointGroupingGrasperPositions.BottomLeft:
                    start = GradingPointsGroupViewModel.BoundingRect.BottomLeft.Subtract(half);
                    break;

                case GradingPointGroupingGrasperPositions.BottomMiddle:
                    // Midpoint of the bottom edge, e.g. left X 10 and right X 30 give X 20 at the
                    // bottom Y.
                    start = new Point((GradingPointsGroupViewModel.BoundingRect.BottomLeft.X + GradingPointsGroupViewModel.BoundingRect.BottomRight.X) / 2.0
                                       , GradingPointsGroupViewModel.BoundingRect.BottomLeft.Y).Subtract(half);
                    break;

                case GradingPointGroupingGrasperPositions.BottomRight:
                    start = GradingPointsGroupViewModel.BoundingRect.BottomRight.Subtract(half);
                    break;

                case GradingPointGroupingGrasperPositions.MiddleLeft:
                    // Left edge at the vertical middle of the group rectangle.
                    start = new Point(GradingPointsGroupViewModel.BoundingRect.TopLeft.X
                                       , (GradingPointsGroupViewModel.BoundingRect.TopLeft.Y + GradingPointsGroupViewModel.BoundingRect.BottomLeft.Y) / 2.0).Subtract(half);
                    break;

                case GradingPointGroupingGrasperPositions.MiddleRight:
                    // Uses the left edge's Y values for the vertical middle; for an axis-aligned
                    // Rect they equal the right edge's.
                    start = new Point(GradingPointsGroupViewModel.BoundingRect.TopRight.X
                                       , (GradingPointsGroupViewModel.BoundingRect.TopLeft.Y + GradingPointsGroupViewModel.BoundingRect.BottomLeft.Y) / 2.0).Subtract(half);
                    break;

                case GradingPointGroupingGrasperPositions.TopLeft:
                    start = GradingPointsGroupViewModel.BoundingRect.TopLeft.Subtract(half);
                    break;

                case GradingPointGroupingGrasperPositions.TopMiddle:
                    start = new Point((GradingPointsGroupViewModel.BoundingRect.TopRight.X + GradingPointsGroupViewModel.BoundingRect.TopLeft.X) / 2.0
                                       , GradingPointsGroupViewModel.BoundingRect.TopLeft.Y).Subtract(half);
                    break;

                case GradingPointGroupingGrasperPositions.TopRight:
                    start = GradingPointsGroupViewModel.BoundingRect.TopRight.Subtract(half);
                    break;

                // All gets no single anchor point, so it draws no sized handle.
                case GradingPointGroupingGrasperPositions.All:
                    boundingRect = new Rect();
                    return;

                default:
                    boundingRect = new Rect();
                    return;
            }

            boundingRect = new Rect(start, new Size(width, width));
        }

        /// <summary>
        /// Precedence order: mouse-over plus selected, mouse-over, drawing echo, target, inactive,
        /// selected, related, then the standard fill. A null fill stays null, so an unfilled visual
        /// stays unfilled.
        /// </summary>
        internal override void RestyleVisualStateBasedFillBrush(ref Brush fillBrush)
        {
            if (fillBrush == null)
            {
                return;
            }

            if (DrawingVisualState.IsMouseOver && DrawingVisualState.IsSelected)
            {
                fillBrush = ColorResource.MouseOverSelected;
                return;
            }

            if (DrawingVisualState.IsMouseOver)
            {
                // Cloned before the opacity change so the shared resource brush keeps its own
                // opacity; the clone is modifiable even if the resource is frozen.
                fillBrush = ColorResource.SelectedAlternative.Clone();
                fillBrush.Opacity = 0.4;
                return;
            }

            if (DrawingVisualState.IsDrawingEcho)
            {
                fillBrush = ColorResource.DrawingEchoFill;
                return;
            }

            if (DrawingVisualState.IsTarget)
            {
                fillBrush = ColorResource.ActionValidTargetFill;
                return;
            }

            if (DrawingVisualState.IsInactive)
            {
                fillBrush = ColorResource.Transparent;
                return;
            }

            if (DrawingVisualState.IsSelected)
            {
                fillBrush = ColorResource.SelectedAlternative;
                return;
            }

            if (DrawingVisualState.IsRelated)
            {
                fillBrush = ColorResource.RelatedFill;
                return;
            }

            fillBrush = StandardFillBrush;
        }

        /// <summary>
        /// Pen precedence differs from the fill's: selected is checked before target, echo,
        /// inactive and related. Each thickness is divided by ZoomValue so the outline keeps a
        /// constant screen width.
        /// </summary>
        internal override void RestyleVisualStateBasedPen(Pen currentPen)
        {
            if (DrawingVisualState.IsMouseOver && DrawingVisualState.IsSelected)
            {
                currentPen.Brush = StandardFillBrush == null ? ColorResource.MouseOverSelected : ColorResource.SelectedBorder;
                currentPen.Thickness = MouseOverSelectedThickness / ZoomValue;
                return;
            }

            if (DrawingVisualState.IsMouseOver)
            {
                if (StandardFillBrush == null)
                {
                    currentPen.Brush = ColorResource.StandardMouseOver;
                    currentPen.Thickness = MouseOverSelectedThickness / ZoomValue;
                    return;
                }

                // With a fill brush set, mouse-over changes only the pen brush and keeps whatever
                // thickness the pen already has.
                currentPen.Brush = ColorResource.StandardMouseOverPen;
                return;
            }

            if (DrawingVisualState.IsSelected)
            {
                currentPen.Brush = StandardFillBrush == null ? ColorResource.SelectedAlternative : ColorResource.SelectedBorder;
                currentPen.Thickness = MouseOverSelectedThickness / ZoomValue;
                return;
            }

            // Default thickness is applied to every remaining state first; target and related then
            // thicken it only for visuals without a fill brush.
            currentPen.Thickness = DefaultThickness / ZoomValue;

            if (DrawingVisualState.IsTarget)
            {
                currentPen.Brush = ColorResource.ActionValidTargetFill;
                if (StandardFillBrush == null)
                {
                    currentPen.Thickness = MouseOverSelectedThickness / ZoomValue;
                }

                return;
            }

            if (DrawingVisualState.IsDrawingEcho)
            {
                currentPen.Brush = ColorResource.DrawingEchoBorder;
                return;
            }

            if (DrawingVisualState.IsInactive)
            {
                currentPen.Brush = Brushes.Gray;
                return;
            }

            if (DrawingVisualState.IsRelated)
            {
                currentPen.Brush = ColorResource.Related;
                if (StandardFillBrush == null)
                {
                    currentPen.Thickness = MouseOverSelectedThickness / ZoomValue;
                }
                return;
            }

            currentPen.Brush = StandardPenBrush;
        }

        internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        {
            // The handle is drawn inside the translation from the last MoveAbsoluteTo, so
            // boundingRect is shown offset by that move.
            drawingContext.PushTransform(TanslateTransform);
            drawingContext.DrawRectangle(fillBrush, pen, boundingRect);
        }

        void SetCursor()
        {
            // Opposite corners share one diagonal cursor and opposite edge midpoints share one
            // axis cursor; None and All leave Cursor unchanged.
            switch (GradingPointGroupingGrasperPosition)
            {
                case GradingPointGroupingGrasperPositions.BottomLeft:
                case GradingPointGroupingGrasperPositions.TopRight:
                    Cursor = MouseCursorResource.ResizeDiagonalRightTop;
                    break;
                case GradingPointGroupingGrasperPositions.BottomMiddle:
                case GradingPointGroupingGrasperPositions.TopMiddle:
                    Cursor = MouseCursorResource.ResizeVertical;
                    break;
                case GradingPointGroupingGrasperPositions.BottomRight:
                case GradingPointGroupingGrasperPositions.TopLeft:
                    Cursor = MouseCursorResource.ResizeDiagonalRightBottom;
                    break;
                case GradingPointGroupingGrasperPositions.MiddleLeft:
                case GradingPointGroupingGrasperPositions.MiddleRight:
                    Cursor = MouseCursorResource.ResizeHorizontal;
                    break;
            }
        }
    }
}
