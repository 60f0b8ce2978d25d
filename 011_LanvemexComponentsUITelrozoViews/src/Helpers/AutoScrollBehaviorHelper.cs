namespace Lanvemex.Components.UI.TelrozoViews.Common.Helpers
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Scrolls a <see cref="ScrollViewer"/> while something is dragged near its edges.
    /// </summary>
    public static class AutoScrollBehaviorHelper
    {
        /// <summary>
        /// Scrolls by <paramref name="step"/> towards each edge of the viewport that
        /// <paramref name="position"/> is closer to than <paramref name="margin"/>; a position
        /// beyond the edge scrolls too.
        /// </summary>
        /// <param name="scrollViewer">The scroll viewer; none does nothing.</param>
        /// <param name="position">The mouse position relative to the scroll viewer.</param>
        /// <param name="margin">The width of the band along each edge.</param>
        /// <param name="step">The offset added per call.</param>
        public static void AdjustScrollPosition(this ScrollViewer scrollViewer, Point position, double margin, double step)
        {
            if (scrollViewer == null)
            {
                return;
            }

            if (position.X < margin)
            {
                scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset - step);
            }
            else if (position.X > scrollViewer.ViewportWidth - margin)
            {
                scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + step);
            }

            if (position.Y < margin)
            {
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - step);
            }
            else if (position.Y > scrollViewer.ViewportHeight - margin)
            {
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + step);
            }
        }
    }
}
