using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Vision
{
    /// <summary>
    /// Helpers for the line views of a <see cref="ShapeView"/>.
    /// </summary>
    internal static class LineHelper
    {
        /// <summary>
        /// The position of a mark relative to its line. A mark at both ends of a line counts as
        /// one at its start; every other position is already relative to the line.
        /// </summary>
        internal static ShapeMarkLinePos GetRelativeLinePosition(ShapeMarkLinePos linePos)
        {
            return linePos == ShapeMarkLinePos.StartEnd ? ShapeMarkLinePos.AtStartPosition : linePos;
        }
    }
}
