using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The row and search range queries the knitting element tiles (GetTilesOfKe) are built from.
    /// </summary>
    public static class KeTileExtensions
    {
        /// <summary>
        /// A tile row marks a tile's needles with a right and a left edge symbol (REdge ... LEdge).
        /// </summary>
        public static bool IsTileRow(this IRowData row)
        {
            var symbolIds = row.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
            return symbolIds.Contains(SymbolId.REdge) && symbolIds.Contains(SymbolId.LEdge);
        }

        /// <summary>
        /// The number of distinct colours of a tile's search ranges.
        /// </summary>
        public static int GetDldTileColorCount(this List<SearchRowRange> searchRowRanges)
        {
            return searchRowRanges.Select(range => range.Color).Distinct().Count();
        }
    }
}
