using System.Collections.Generic;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// The fabric edge kinds a shape line can stand for (ITableItemShapeLineViewModel's
    /// TableItemFabricEdgeTypeValue): the line an edge runs from and the line it runs to; a line on
    /// no edge holds None.
    /// </summary>
    public static class FabricEdgeTypeValue
    {
        public const int None = -1;
        public const int From = 0;
        public const int To = 1;
    }

    /// <summary>
    /// The order of the fabric edge kinds, in which the single shape business pairs an edge's lines.
    /// </summary>
    public static class FabricEdgeType
    {
        /// <summary>
        /// The edge kinds of the pair the given kind belongs to, in their order (from, then to).
        /// </summary>
        public static IList<int> GetList(int value)
        {
            return new List<int> { FabricEdgeTypeValue.From, FabricEdgeTypeValue.To };
        }
    }
}
