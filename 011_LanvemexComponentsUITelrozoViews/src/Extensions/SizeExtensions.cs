/*
 * Arithmetic on WPF Size values: division by a scalar on both axes or one, component-wise or
 * scalar multiplication, and addition or subtraction of scalars, points, sizes and thickness.
 * Division by zero returns the source unchanged. The Size constructor rejects negative dimensions
 * with an ArgumentException, so any result below zero throws; subtracting (5, 5) from (3, 10) is
 * one example.
 */
using System;
using System.Windows;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    internal static class SizeExtensions
    {
        internal static Size Divide(this Size source, Double divident)
        {
            if (divident.Equals(0d))
            {
                return source;
            }

            // (100, 50) divided by 4 gives (25, 12.5).
            var width = source.Width/divident;
            var height = source.Height/divident;

            return new Size(width, height);
        }
        internal static Size DivideWidth(this Size source, Double divident)
        {
            if (divident.Equals(0d))
            {
                return source;
            }

            var width = source.Width/divident;
            var height = source.Height;

            return new Size(width, height);
        }
        internal static Size DivideHeight(this Size source, Double divident)
        {
            if (divident.Equals(0d))
            {
                return source;
            }

            var width = source.Width;
            var height = source.Height/divident;

            return new Size(width, height);
        }
        internal static Size Multiply(this Size source, Size factor)
        {
            var width = source.Width*factor.Width;
            var height = source.Height*factor.Height;

            return new Size(width, height);
        }
        internal static Size Multiply(this Size source, Double factor)
        {
            var width = source.Width*factor;
            var height = source.Height*factor;

            return new Size(width, height);
        }
        /// <summary>
        /// Adds the same value to both dimensions: (10, 20) plus 5 gives (15, 25).
        /// </summary>
        internal static Size Addition(this Size source, Double value)
        {
            var width = source.Width + value;
            var height = source.Height + value;

            return new Size(width, height);
        }

        /// <summary>
        /// The point's X goes to the width and its Y to the height.
        /// </summary>
        internal static Size Addition(this Size source, Point value)
        {
            var width = source.Width + value.X;
            var height = source.Height + value.Y;

            return new Size(width, height);
        }
        internal static Size Addition(this Size source, Size value)
        {
            var width = source.Width + value.Width;
            var height = source.Height + value.Height;

            return new Size(width, height);
        }
        internal static Size Subtract(this Size source, Size value)
        {
            var width = source.Width - value.Width;
            var height = source.Height - value.Height;

            return new Size(width, height);
        }

        internal static Size Addition(this Size source, Thickness value)
        {
            // Both opposite sides add to each dimension: (100, 50) with Thickness(1, 2, 3, 4)
            // gives (104, 56).
            var width = source.Width + value.Left + value.Right;
            var height = source.Height + value.Top+ value.Bottom;

            return new Size(width, height);
        }
   }
}
