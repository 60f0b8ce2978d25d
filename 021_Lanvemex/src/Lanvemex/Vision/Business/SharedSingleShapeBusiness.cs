using System;
using System.Collections.Generic;
using System.Windows;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Helpers the single shape business's pieces share (the copy of a grading point,
    /// A/SingleShapeBusiness.PointAndShapeCopies.cs).
    /// </summary>
    internal static class SharedSingleShapeBusiness
    {
        /// <summary>
        /// The shift a fabric piece item has in the map, none (0, 0) for an item the map doesn't hold.
        /// </summary>
        internal static Point FindValue(Dictionary<Guid, Point> values, Guid key)
        {
            Point value;
            return values.TryGetValue(key, out value) ? value : new Point();
        }
    }
}
