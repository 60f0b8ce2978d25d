/*
 * Converts a Thickness to a Size of its combined sides or to a Point at its left-top, and scales
 * all four sides by a scalar. Unlike the Size helpers, division by zero here gives a zero
 * Thickness, not the source.
 */
using System;
using System.Windows;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    internal static class ThicknessExtension
    {
        internal static Size ToSize(this Thickness source)
        {
            // Thickness(1, 2, 3, 4) gives Size(4, 6).
            var width = source.Left + source.Right;
            var height = source.Top + source.Bottom;
            return new Size(width, height);
        }
        internal static Point ToPoint(this Thickness source)
        {
            return new Point(source.Left, source.Top);
        }
        internal static Thickness Divide(this Thickness source, Double divisor)
        {
            if (divisor.Equals(0d))
            {
                return new Thickness(0);
            }

            // Thickness(2, 4, 6, 8) divided by 2 gives (1, 2, 3, 4).
            var left = source.Left/divisor;
            var top = source.Top/divisor;
            var right = source.Right/divisor;
            var bottom = source.Bottom/divisor;

            return new Thickness(left,top, right, bottom);
        }
        internal static Thickness Multiply(this Thickness source, Double multiplicator)
        {
            if(multiplicator.Equals(0d))
            {
                return new Thickness(0);
            }

            var left = source.Left*multiplicator;
            var top = source.Top*multiplicator;
            var right = source.Right*multiplicator;
            var bottom = source.Bottom*multiplicator;

            return new Thickness(left, top, right, bottom);
        }
    }
}
