/*
 * Drags a whole grading points group. While dragging, only the group visual moves and all of the
 * group's graspers are off the host. When the drag ends, the total displacement is sent to the
 * business as a group move in one transaction, under the same transaction id the grasper resize
 * uses.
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

    /// <summary>
    /// This class encapsulates the actions for moving GradingPointsGroups.
    /// </summary>
    /// <seealso cref="Lanvemex.Components.UI.TelrozoViews.Common.Actions.MoveDrawingVisualActionBase{Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals.GradingPointsGroup}" />
    internal class MoveGradingPointsGroupsAction : MoveDrawingVisualActionBase<GradingPointsGroup>
    {
        /// <summary>
        /// Stores the new absolute position.
        /// </summary>
        private Point newAbsolutePosition;

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveGradingPointsGroupsAction"/> class.
        /// </summary>
        /// <param name="telrozoSingleShapeVisualHost">The TELROZO single shape visual host.</param>
        /// <param name="gradingPointsGroup">The grading points group.</param>
        internal MoveGradingPointsGroupsAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, GradingPointsGroup gradingPointsGroup)
            : base(telrozoSingleShapeVisualHost, gradingPointsGroup)
        {
            // Starts at (0, 0) and accumulates each adjusted delta, so it holds the total
            // displacement of the drag rather than a canvas position.
            this.newAbsolutePosition = default(Point);

            // remove all grasper
            var visualsToBeRempved = telrozoSingleShapeVisualHost.VisualCollection.OfType<GradingPointsGroupGrasper>().Where(c => c.GradingPointsGroupViewModel.Equals(gradingPointsGroup.GradingPointsGroupViewModel)).ToList();
            telrozoSingleShapeVisualHost.VisualCollection.RemoveRange(visualsToBeRempved);
        }

        /// <inheritdoc />
        public override void MoveCompleted()
        {
            if (this.DrawingVisual.SingleShapePartViewModel is GradingPointsGroupViewModel gradingPointsGroupViewModel)
            {
                using (new TransactionUnit(TransactionId.ChangeGrasperPositionInTelrozoEditor, true))
                {
                    // The displacement has its Y inverted back to business orientation; if the
                    // part view model is not a group view model, nothing is committed.
                    gradingPointsGroupViewModel.Shaping.GradingPointGroupingBusiness.MoveGradingPointGrouping(gradingPointsGroupViewModel.TableItemGradingPointGroupingViewModel, gradingPointsGroupViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel, this.newAbsolutePosition.InvertY());
                }
            }
        }

        /// <inheritdoc />
        public override void MoveTo(Point delta)
        {
            // Unlike the grasper action, the visual's fixed direction type limits this delta, so a
            // group fixed in Both directions never moves.
            delta = this.AdjustDeltaToFixedDirection(delta);
            var currentRotationAngle = this.DrawingVisual.RotationAngle;

            // The running displacement is rotated into the screen frame, shifted and rotated back;
            // at angle 0 it simply grows by each delta.
            var fixedNewAbsolutePosition =
                this.newAbsolutePosition.Rotate(currentRotationAngle).Addition(delta);
            this.newAbsolutePosition = fixedNewAbsolutePosition.Rotate(-currentRotationAngle);

            this.DrawingVisual.MoveAbsoluteTo(this.newAbsolutePosition);
        }
    }
}
