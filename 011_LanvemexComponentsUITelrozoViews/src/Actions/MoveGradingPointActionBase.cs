/*
 * Drags one grading point, and optionally a mirrored partner, on the canvas, then commits the move
 * through the business layer. MoveTo changes only the UI positions of the visuals. MoveCompleted
 * measures the total displacement against the stored position and sends it in a single
 * transaction, so the stored data changes once per drag however many MoveTo calls came first.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Actions
{
    using System.Collections.Generic;
    using System.Windows;
    using Data;
    using DrawingVisualHosts;
    using DrawingVisuals;
    using Lanvemex.Extensions;
    using ViewModelFactory;
    using ViewModels;

    internal class MoveGradingPointActionBase<T> : MoveDrawingVisualActionBase<T> where T : GradingPointBase
    {
        internal MoveGradingPointActionBase(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, T movingFreeShape)
            : base(telrozoSingleShapeVisualHost, movingFreeShape)
        {
        }

        /// <summary>
        /// When set, the partner receives each delta with X negated, so the two points stay
        /// mirrored about a vertical axis in the rotated frame.
        /// </summary>
        public GradingPointBase MirroredPoint { get; set; }

        /// <summary>
        /// The point's whole move since its stored position, with Y back in business orientation,
        /// is committed in one transaction; the business moves its dependent and mirrored points
        /// with it, and the transaction's close rebuilds the single shape's lines.
        /// </summary>
        public override void MoveCompleted()
        {
            var delta = this.DrawingVisual.UiPointInCm.InvertY().Subtract(this.DrawingVisual.TelrozoGradingPoint.PositionInCm);
            var singleShapePartViewModel = this.DrawingVisual.SingleShapePartViewModel;
            using (new TransactionUnit(TransactionId.SingleShape_MoveGradingPoint, true))
            {
                // The flag is OR-ed in so that update kinds already requested in the same
                // transaction are kept.
                singleShapePartViewModel.TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ShapeLines;
                singleShapePartViewModel.Shaping.SingleShapeBusiness.MoveGradingPoints(
                    singleShapePartViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel,
                    new List<ITableItemGradingPointViewModel> { this.DrawingVisual.TelrozoGradingPoint.TableItemGradingPointViewModel },
                    delta.X,
                    delta.Y,
                    moveInsideGroup: this.DrawingVisual.IsIgnoreGroupFixingForMoveAction);
            }
        }

        public override void MoveTo(Point delta)
        {
            delta = this.AdjustDeltaToFixedDirection(delta);
            var currentRotationAngle = this.DrawingVisual.RotationAngle;

            // The delta is in the unrotated screen frame, so the point is rotated into that frame,
            // shifted and rotated back; at angle 0 both rotations are identity and the point
            // simply moves by delta.
            var fixedPosition = this.DrawingVisual.UiPointInCm.Rotate(currentRotationAngle).Addition(delta);

            var newUiPosition = fixedPosition.Rotate(-currentRotationAngle);
            this.DrawingVisual.MoveAbsoluteTo(newUiPosition);

            if (this.MirroredPoint != null)
            {
                // The partner takes the mirrored delta: a drag of (2, 1) moves it by (-2, 1) in
                // the rotated frame.
                var mirroredFixedPosition = this.MirroredPoint.UiPointInCm.Rotate(currentRotationAngle).Addition(delta.InvertX());
                newUiPosition = mirroredFixedPosition.Rotate(-currentRotationAngle);
                this.MirroredPoint.MoveAbsoluteTo(newUiPosition);
            }
        }
    }
}
