/*
 * Helpers for WPF elements: removing every interaction behavior attached to an object, and reading
 * an element's Canvas position as points or as a rectangle. Only GetRectangle replaces an unset
 * Canvas coordinate with zero; the point getters return NaN for unset coordinates.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    public static class FrameworkElementExtension
    {
        public static void Detach(this DependencyObject dependencyObject)
        {
            if (dependencyObject == null) return;

            var behaviors = Interaction.GetBehaviors(dependencyObject);
            if (behaviors == null || !behaviors.Any()) return;

            // Clearing the collection removes all attached behaviors at once. A null object or an
            // empty collection returns early.
            behaviors.Clear();
        }

        public static Point GetCanvasLeftTop(this FrameworkElement frameworkElement)
        {
            var x = Canvas.GetLeft(frameworkElement);
            var y = Canvas.GetTop(frameworkElement);

            return new Point(x, y);
        }
        public static Point GetCanvasRightBottom(this FrameworkElement frameworkElement)
        {
            var x = Canvas.GetRight(frameworkElement);
            var y = Canvas.GetBottom(frameworkElement);

            return new Point(x, y);
        }

        public static Rect GetRectangle(this FrameworkElement frameworkElement)
        {
            var x = Canvas.GetLeft(frameworkElement);
            var y = Canvas.GetTop(frameworkElement);

            // Canvas.Left and Top are NaN when unset, and double.Equals treats NaN as equal to
            // NaN, so this check works where == would not. An unset Left with ActualWidth 80 gives
            // a Rect starting at x 0 with width 80.
            x = x.Equals(double.NaN) ? 0d : x;
            y = y.Equals(double.NaN) ? 0d : y;

            return new Rect(x, y, frameworkElement.ActualWidth, frameworkElement.ActualHeight);
        }

    }
}
