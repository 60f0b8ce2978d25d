/*
 * Drags an additional active shape element. Construction takes that element's main shape lines and
 * line points out of the host, MoveTo shifts the visual by an accumulated offset, and
 * MoveCompleted writes the offset into the fabric piece inside a transaction.
 */
using System.Linq;
using System.Windows;
using Lanvemex.Extensions;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Actions
{
    internal class MoveShapeElementAction : MoveDrawingVisualActionBase<AdditionalActiveShapeElement>
    {
        /// <summary>
        /// Offset summed over all MoveTo calls, starting at the origin.
        /// </summary>
        private Point newAbsolutePosition;

        internal MoveShapeElementAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, AdditionalActiveShapeElement additionalActiveShapeElement) :
            base(telrozoSingleShapeVisualHost, additionalActiveShapeElement)
        {
            newAbsolutePosition = new Point();
            // Lines are matched by an equal ShapeElement; ToList takes the matches before
            // RemoveRange changes the collection being queried.
            var mainShapeLines = TelrozoSingleShapeVisualHost.VisualCollection.OfType<MainShapeLine>().Where(item => ((MainShapeLineViewModel)item.SingleShapePartViewModel).ShapeElement.Equals(((OptionalShapeElementViewModel)additionalActiveShapeElement.SingleShapePartViewModel).ShapeElement)).ToList();
            TelrozoSingleShapeVisualHost.VisualCollection.RemoveRange(mainShapeLines);

            var mainShapeLinePoints = TelrozoSingleShapeVisualHost.VisualCollection.OfType<MainShapeLinePoint>().Where(item => ((MainShapeLinePointViewModel)item.SingleShapePartViewModel).ShapeElement.Equals(((OptionalShapeElementViewModel)additionalActiveShapeElement.SingleShapePartViewModel).ShapeElement)).ToList();
            TelrozoSingleShapeVisualHost.VisualCollection.RemoveRange(mainShapeLinePoints);
        }

        public override void MoveCompleted()
        {
            // Nothing is written unless the view model is an OptionalShapeElementViewModel.
            if (DrawingVisual.SingleShapePartViewModel is OptionalShapeElementViewModel optionalShapeElementViewModel)
            {
                using (new TransactionUnit(TransactionId.SingleShape_MoveShapeElement, true))
                {
                    optionalShapeElementViewModel.Shaping.FabricPieceBusiness.MoveShapeElement(optionalShapeElementViewModel.ShapeElementViewModel, newAbsolutePosition.InvertY());
                }
            }
        }

        public override void MoveTo(Point delta)
        {
            delta = AdjustDeltaToFixedDirection(delta);
            var rotationAngle = DrawingVisual.RotationAngle;
            // The delta is added in the frame turned by RotationAngle: rotate the offset into that
            // frame, add the delta, rotate back. At angle 0 this is a plain sum, e.g. (2,3) plus
            // (1,-1) gives (3,2).
            newAbsolutePosition = newAbsolutePosition.Rotate(rotationAngle).Addition(delta).Rotate(-rotationAngle);
            DrawingVisual.MoveAbsoluteTo(newAbsolutePosition);
        }
    }
}
