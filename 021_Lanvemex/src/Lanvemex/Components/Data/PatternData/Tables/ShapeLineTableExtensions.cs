using System.Linq;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The shape line table's key and link helpers that the shape line business's endure line
    /// helpers call.
    /// </summary>
    public static class ShapeLineTableExtensions
    {
        /// <summary>
        /// The key of a new line placed beside <paramref name="neighbour"/>: a free main key, or
        /// the empty key where the neighbour is not in the table.
        /// </summary>
        public static Key16 NewKey(this ITableRefShapeLine shapeLineTable, Key16 neighbour)
        {
            return shapeLineTable.ContainsKey(neighbour) ? shapeLineTable.GetFreeMainKey() : Key16.Empty;
        }

        /// <summary>
        /// Clears the links of the lines that point at the line (their partner key); false where
        /// none did.
        /// </summary>
        public static bool RemoveAssociatedShapeLines(this ITableRefShapeLine shapeLineTable, Key16 key)
        {
            bool removed = false;
            foreach (ITableItemRefShapeLine line in shapeLineTable.Where(l => l.Key.Key != key.Key && l.ShapeLineMirroredKey.Key == key.Key).ToList())
            {
                line.ShapeLineMirroredKey = Key16.Empty;
                removed = true;
            }

            return removed;
        }
    }
}
