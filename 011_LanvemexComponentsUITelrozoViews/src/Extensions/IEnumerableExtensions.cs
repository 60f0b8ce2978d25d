/*
 * Corner and bound helpers over lists of points and sizes, plus a lazy append of one item to a
 * sequence.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    public static class IEnumerableExtensions
    {
        public static Point MinXMaxY(this IList<Point> points)
        {
            // A null list gives (0, 0), and an empty list throws from Min, so callers must pass at
            // least one point. For (1, 5) and (3, 2) the result is (1, 5).
            if (points == null)
                return new Point();

            var x = points.Min(item => item.X);
            var y = points.Max(item => item.Y);

            return new Point(x, y);
        }
        public static Point MaxXMinY(this IList<Point> points)
        {
            if (points == null)
                return new Point();

            // For (1, 5) and (3, 2) this gives (3, 2).
            var x = points.Max(item => item.X);
            var y = points.Min(item => item.Y);

            return new Point(x, y);
        }


        public static Size MaxWidthHeight(this IList<Size> enumeration)
        {
            // Width and height maxima may come from different items: (10, 1) and (2, 8) give (10,
            // 8).
            if (enumeration == null || !enumeration.Any()) return new Size();

            var maxWidth = enumeration.Max(item => item.Width);
            var maxHeight = enumeration.Max(item => item.Height);

            return new Size(maxWidth, maxHeight);
        }

        /// <summary>
        /// Lazily yields every item and then the extra one. It is called as a plain static method,
        /// not as an extension.
        /// </summary>
        public static IEnumerable<T> Concat<T>(IEnumerable<T> items, T item)
        {
            foreach (var i in items)
            {
                yield return i;
            }

            yield return item;
        }
    }
}
