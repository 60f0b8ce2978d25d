using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Rasterized shape mark.
    /// </summary>
    public interface IRasterizeShapeMark
    {
        /// <summary>
        /// Gets the line position.
        /// </summary>
        Position<int> LinePosition { get; }

        /// <summary>
        /// Gets the shape mark.
        /// </summary>
        ITableItemRefShapeMark ShapeMark { get; }

        /// <summary>
        /// Gets the shape line.
        /// </summary>
        ITableItemRefShapeLine ShapeLine { get; }

        /// <summary>
        /// Gets the single shape.
        /// </summary>
        ISingleShape SingleShape { get; }

        /// <summary>
        /// Gets the number of knitting elements.
        /// </summary>
        int NumberOfKnittingElements { get; }

        /// <summary>
        /// Gets the knitting element alignment.
        /// </summary>
        ShapeSide KnittingElementAlignment { get; }

        /// <summary>
        /// Gets the knitting element.
        /// </summary>
        UnionKeyOrId KnittingElement { get; }
    }
}
