using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace Vision
{
    /// <summary>
    /// The table state of a knitting element host in the form the search and replace attribute
    /// state calls it: the needles and rows of its active region's element (none: 0 by 0).
    /// </summary>
    internal static class KnittingElementHostExtensions
    {
        internal static Dimension<int> TableState(this IKnittingElementHost host, out Tuple<int, int> tableSize)
        {
            var state = host.GetActiveRegionizedKnittingElement()?.StateData;
            int needles = state?.NrOfNeedles ?? 0;
            int rows = state?.NrOfRows ?? 0;
            tableSize = Tuple.Create(needles, rows);
            return new Dimension<int>(needles, rows);
        }
    }
}
