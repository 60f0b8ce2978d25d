/*
 * Converts a Vector to a Point with the same X and Y.
 */
using System.Windows;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    internal static class VectorExtensions
    {
        internal static Point ToPoint(this Vector vector)
        {
            return new Point(vector.X, vector.Y);
        }
    }
}
