/*
 * Adds the dragged visual to the drag base, typed to anything that reports its fixed moving
 * directions. It also gives subclasses a helper that zeroes the blocked delta components before
 * they move anything.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Actions
{
    using DrawingVisualHosts;
    using Interfaces;
    using System.Windows;

    internal abstract class MoveDrawingVisualActionBase<T> : MoveActionBase where T : IMoveableItem
    {
        internal MoveDrawingVisualActionBase(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, T drawingVisual)
            : base(telrozoSingleShapeVisualHost)
        {
            this.DrawingVisual = drawingVisual;
        }

        internal T DrawingVisual { get; }

        public Point AdjustDeltaToFixedDirection(Point delta)
        {
            // When DrawingVisual is null the switch value is null and matches no case, so the
            // delta is returned unchanged, just as for None.
            switch (this.DrawingVisual?.MovingFixedDirectionType)
            {
                case Business.FixedDirectionType.None:
                    break;
                case Business.FixedDirectionType.Both:
                    delta = new Point();
                    break;
                // Horizontal clears X and Vertical clears Y: with Horizontal, (4, 2) becomes (0,
                // 2), and Both turns every delta into (0, 0).
                case Business.FixedDirectionType.Horizontal:
                    delta = new Point(0, delta.Y);
                    break;
                case Business.FixedDirectionType.Vertical:
                    delta = new Point(delta.X, 0);
                    break;
            }

            return delta;
        }
    }
}
