/*
 * Drags a dimension sideways. Each delta shifts its offset from the start point, and the dimension
 * is then rebuilt and redrawn. When the drag ends, the offset is written back to the dimension's
 * view model.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Actions
{
    using System.Windows;
    using DrawingVisualHosts;
    using DrawingVisuals;
    using Extensions;

    internal class MoveDimensionAction : MoveDrawingVisualActionBase<DimensionBase>
    {
        public MoveDimensionAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, DimensionBase dimensionBase)
            : base(telrozoSingleShapeVisualHost, dimensionBase)
        {
            this.DimensionBase = dimensionBase;
        }

        public DimensionBase DimensionBase { get; }

        public override void MoveTo(Point delta)
        {
            // A horizontal dimension moves with the vertical drag component and a vertical one
            // with the horizontal; a delta of (5, 3) adds 3 to a horizontal dimension's offset and
            // 5 to a vertical one's.
            if (this.DimensionBase.IsHorizontal)
            {
                this.DimensionBase.OffsetToStartPoint += delta.Y;
            }
            else
            {
                this.DimensionBase.OffsetToStartPoint += delta.X;
            }

            this.DrawingVisual.CreateDimension();
            this.DrawingVisual.InitiateDrawing();
        }

        public override void MoveCompleted()
        {
            // Only the horizontal offset, which was built from Y deltas, is inverted before it is
            // stored.
            var newOffsetPosition = this.DimensionBase.IsHorizontal
                ? this.DimensionBase.OffsetToStartPoint.Invert()
                : this.DimensionBase.OffsetToStartPoint;
            this.DimensionBase.DimensionViewModelBase.OffsetToStartPoint = newOffsetPosition;
        }
    }
}
