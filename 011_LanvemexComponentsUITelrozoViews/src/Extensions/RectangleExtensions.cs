/*
 * Moves rectangles by a delta and limits that delta at the edges of a valid area, one axis
 * component at a time.
 */
using Lanvemex.Extensions;
using System.Windows;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    internal static class RectangleExtensions
    {
        internal static Rect Move(this Rect rect, Point deltaMovement)
        {
            return new Rect(rect.Location.Addition(deltaMovement), rect.Size);
        }
        internal static Point CalclucateMoveDelta(this Rect rect, Rect validArea, Point currentDelta)
        {
            var moveDeltaX = currentDelta.X;
            var moveDeltaY = currentDelta.Y;

            // A component is zeroed only when the rectangle already touches or passes that edge
            // and the delta points further out. Left 0 against an area Left of 0 with delta (-5,
            // 3) gives (0, 3). Left 2 with delta -5 still passes through as -5.
            if (rect.Left <= validArea.Left && currentDelta.X < 0)
            {
                moveDeltaX = 0d;
            }
            if (rect.Top <= validArea.Top && currentDelta.Y < 0)
            {
                moveDeltaY = 0d;
            }

            if (rect.Right >= validArea.Right && currentDelta.X > 0)
            {
                moveDeltaX = 0d;
            }
            if (rect.Bottom >= validArea.Bottom && currentDelta.Y > 0)
            {
                moveDeltaY = 0d;
            }

            return new Point(moveDeltaX, moveDeltaY);
        }
    }
}
