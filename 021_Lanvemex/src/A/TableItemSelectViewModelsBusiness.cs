using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
    /// <summary>
    /// The choice of a shape line near a position: the line of the table whose target position in
    /// stitches lies nearest, or, for a mark, the nearest line that carries shape marks; none in an
    /// empty table.
    /// </summary>
    internal static class TableItemSelectViewModelsBusiness
    {
        internal static ITableItemRefShapeLine NearestLinesViewModel(IShapeLines shapeLines, Position<int> position, ITableRefShapeLine table)
        {
            return table.OrderBy(line => Distance(line, position)).FirstOrDefault();
        }

        internal static ITableItemRefShapeLine NearestShapeMarkViewModel(IShapeLines shapeLines, Position<int> position, ITableRefShapeLine table)
        {
            return table.Where(line => line.ShapeMarkKeys != null && line.ShapeMarkKeys.Length > 0)
                .OrderBy(line => Distance(line, position)).FirstOrDefault();
        }

        private static long Distance(ITableItemRefShapeLine line, Position<int> position)
        {
            long dx = line.TargetPositionInStitches.X - position.X;
            long dy = line.TargetPositionInStitches.Y - position.Y;
            return dx * dx + dy * dy;
        }
    }
}
