using System.Linq;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public static class ShapeLineMarkExtension
    {
        /// <summary>
        /// Removes the marks assigned to the shape line, each through the line's RemoveShapeMark
        /// (its key off the line, the mark out of the mark table). With deleteOnlyOrphanedMarks,
        /// a mark that another line of the same table also holds stays.
        /// </summary>
        public static void RemoveAssignedMarks(this ITableItemRefShapeLine shapeLine, bool deleteOnlyOrphanedMarks)
        {
            var otherLines = (shapeLine.Table as ITableRefShapeLine)?.Where(line => line != shapeLine).ToList();
            foreach (Key16 markKey in shapeLine.ShapeMarkKeys.ToArray())
            {
                if (deleteOnlyOrphanedMarks && otherLines != null && otherLines.Any(line => line.ShapeMarkKeys.Contains(markKey)))
                {
                    continue;
                }

                bool removed = shapeLine.RemoveShapeMark(markKey);
            }
        }
    }
}
