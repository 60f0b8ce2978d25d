/*
 * Drags one of a grading points group's resize graspers, previews the new group bounds live, and
 * commits a scale through the business layer when the drag ends. The constructor finds the group's
 * rectangle visual, remembers its starting bounds and takes the group's other graspers off the
 * host. Each MoveTo restricts the delta by grasper position, adds it to a running displacement,
 * moves the grasper and rebuilds the rectangle from the original bounds. MoveCompleted passes the
 * grasper position and the total displacement to the business in one transaction.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Actions
{
    using System.Linq;
    using System.Windows;
    using Business;
    using Data;
    using DrawingVisualHosts;
    using DrawingVisuals;
    using Extensions;
    using Lanvemex.Extensions;
    using ViewModels.SingleShapeParts;

    internal class MoveGradingPointsGroupGrasperAction : MoveDrawingVisualActionBase<GradingPointsGroupGrasper>
    {
        /// <summary>
        /// Starts at (0, 0) and accumulates every adjusted delta, so despite its name it holds the
        /// total displacement since the action was created. That value moves the grasper, offsets
        /// the rectangle corner and goes to the business.
        /// </summary>
        private Point newAbsolutePosition;

        internal MoveGradingPointsGroupGrasperAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, GradingPointsGroupGrasper gradingPointsGroupGrasper)
            : base(telrozoSingleShapeVisualHost, gradingPointsGroupGrasper)
        {
            this.newAbsolutePosition = default(Point);
            // The rectangle is matched to the grasper through Equals on the group view model; if
            // none matches, the property stays null and MoveTo skips the live preview.
            this.CorrespondingGradingPointsGroupRectVisual = telrozoSingleShapeVisualHost.VisualCollection.OfType<GradingPointsGroup>().FirstOrDefault(c => c.GradingPointsGroupViewModel.Equals(gradingPointsGroupGrasper.GradingPointsGroupViewModel));
            if (this.CorrespondingGradingPointsGroupRectVisual != null)
            {
                // Captured once here, so each MoveTo rebuilds the preview from the starting bounds
                // plus the total displacement instead of compounding changes onto the previous
                // preview.
                this.OriginGroupBoundingRect = this.CorrespondingGradingPointsGroupRectVisual.boundingRect;
            }

            // remove all grasper except me
            var visualsToBeRempved = telrozoSingleShapeVisualHost.VisualCollection.OfType<GradingPointsGroupGrasper>().Where(c => c.GradingPointsGroupViewModel.Equals(gradingPointsGroupGrasper.GradingPointsGroupViewModel) && (c != gradingPointsGroupGrasper)).ToList();
            telrozoSingleShapeVisualHost.VisualCollection.RemoveRange(visualsToBeRempved);
        }

        internal GradingPointsGroup CorrespondingGradingPointsGroupRectVisual { get; set; }

        internal Rect OriginGroupBoundingRect { get; set; }

        public override void MoveCompleted()
        {
            // Nothing is committed unless the grasper's part view model is a grading points group
            // view model.
            if (this.DrawingVisual.SingleShapePartViewModel is GradingPointsGroupViewModel gradingPointsGroupViewModel)
            {
                using (new TransactionUnit(TransactionId.ChangeGrasperPositionInTelrozoEditor, true))
                {
                    // The grasper position tells the business which edge or corner was dragged;
                    // the displacement has its Y inverted back to business orientation.
                    gradingPointsGroupViewModel.Shaping.GradingPointGroupingBusiness.ScaleGradingPointGroup(
                        gradingPointsGroupViewModel.TableItemGradingPointGroupingViewModel,
                        gradingPointsGroupViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel,
                        this.DrawingVisual.GradingPointGroupingGrasperPosition,
                        this.newAbsolutePosition.InvertY());
                }
            }
        }

        public override void MoveTo(Point delta)
        {
            // Edge-middle graspers are limited to the axis across their edge and corner graspers
            // move freely; TopMiddle turns (4, 2) into (0, 2). The visual's fixed direction type
            // is not applied here.
            delta = this.AdjustDeltaToGrasperDirection(delta);
            var currentRotationAngle = this.DrawingVisual.RotationAngle;

            // As with grading points, the displacement is rotated into the screen frame, shifted
            // by delta and rotated back, so it is kept in the visual's rotated frame.
            var fixedNewAbsolutePosition =
                this.newAbsolutePosition.Rotate(currentRotationAngle).Addition(delta);
            this.newAbsolutePosition = fixedNewAbsolutePosition.Rotate(-currentRotationAngle);

            this.DrawingVisual.MoveAbsoluteTo(this.newAbsolutePosition);
            if (this.CorrespondingGradingPointsGroupRectVisual != null)
            {
                this.CalcualateCorrespondingGroupingBoundingRectSizeAndPosition();
                this.CorrespondingGradingPointsGroupRectVisual.InitiateDrawing();
            }
        }

        private Point AdjustDeltaToGrasperDirection(Point delta)
        {
            switch (this.DrawingVisual.GradingPointGroupingGrasperPosition)
            {
                case GradingPointGroupingGrasperPositions.TopMiddle:
                    return new Point(0, delta.Y);
                case GradingPointGroupingGrasperPositions.MiddleLeft:
                    return new Point(delta.X, 0);
                case GradingPointGroupingGrasperPositions.MiddleRight:
                    return new Point(delta.X, 0);
                case GradingPointGroupingGrasperPositions.BottomMiddle:
                    return new Point(0, delta.Y);
                default:
                    return delta;
            }
        }

        /// <summary>
        /// Each case keeps the corner opposite the grasper fixed and moves the dragged corner by
        /// the total displacement. Rect built from two points normalises them, so dragging past the
        /// fixed corner flips the preview instead of giving a negative size. Grasper positions not
        /// listed leave the rectangle unchanged.
        /// </summary>
        private void CalcualateCorrespondingGroupingBoundingRectSizeAndPosition()
        {
            switch (this.DrawingVisual.GradingPointGroupingGrasperPosition)
            {
                case GradingPointGroupingGrasperPositions.BottomMiddle:
                    this.CorrespondingGradingPointsGroupRectVisual.boundingRect = new Rect(this.OriginGroupBoundingRect.TopLeft, this.OriginGroupBoundingRect.BottomRight.Addition(this.newAbsolutePosition));
                    break;
                case GradingPointGroupingGrasperPositions.BottomLeft:
                    this.CorrespondingGradingPointsGroupRectVisual.boundingRect = new Rect(this.OriginGroupBoundingRect.TopRight, this.OriginGroupBoundingRect.BottomLeft.Addition(this.newAbsolutePosition));
                    break;
                case GradingPointGroupingGrasperPositions.MiddleLeft:
                    // Example: bounds (0,0)-(10,5) with a displacement of (3, 0), which is X-only
                    // for MiddleLeft, give (3,0)-(10,5), a 7 x 5 rectangle with its left edge
                    // moved right.
                    this.CorrespondingGradingPointsGroupRectVisual.boundingRect = new Rect(this.OriginGroupBoundingRect.BottomRight, this.OriginGroupBoundingRect.TopLeft.Addition(this.newAbsolutePosition));
                    break;
                case GradingPointGroupingGrasperPositions.TopLeft:
                    this.CorrespondingGradingPointsGroupRectVisual.boundingRect = new Rect(this.OriginGroupBoundingRect.BottomRight, this.OriginGroupBoundingRect.TopLeft.Addition(this.newAbsolutePosition));
                    break;
                case GradingPointGroupingGrasperPositions.TopMiddle:
                    this.CorrespondingGradingPointsGroupRectVisual.boundingRect = new Rect(this.OriginGroupBoundingRect.BottomLeft, this.OriginGroupBoundingRect.TopRight.Addition(this.newAbsolutePosition));
                    break;
                case GradingPointGroupingGrasperPositions.TopRight:
                    this.CorrespondingGradingPointsGroupRectVisual.boundingRect = new Rect(this.OriginGroupBoundingRect.BottomLeft, this.OriginGroupBoundingRect.TopRight.Addition(this.newAbsolutePosition));
                    break;
                case GradingPointGroupingGrasperPositions.MiddleRight:
                    this.CorrespondingGradingPointsGroupRectVisual.boundingRect = new Rect(this.OriginGroupBoundingRect.BottomLeft, this.OriginGroupBoundingRect.TopRight.Addition(this.newAbsolutePosition));
                    break;
                case GradingPointGroupingGrasperPositions.BottomRight:
                    // Example: with original bounds (0,0)-(10,5) and a displacement of (2,1),
                    // this gives (0,0)-(12,6), a 12 x 6 rectangle.
                    this.CorrespondingGradingPointsGroupRectVisual.boundingRect = new Rect(this.OriginGroupBoundingRect.TopLeft, this.OriginGroupBoundingRect.BottomRight.Addition(this.newAbsolutePosition));
                    break;
            }
        }
    }
}
