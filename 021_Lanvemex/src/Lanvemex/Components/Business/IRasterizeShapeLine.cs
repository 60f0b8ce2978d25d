using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Rasterized shape line.
    /// </summary>
    public interface IRasterizeShapeLine
    {
        /// <summary>
        /// Gets the shape element.
        /// </summary>
        IShapeElement ShapeElement { get; }

        /// <summary>
        /// Gets the start position.
        /// </summary>
        Position<int> StartPosition { get; }

        /// <summary>
        /// Gets the end position.
        /// </summary>
        Position<int> EndPosition { get; }

        /// <summary>
        /// Gets the shape line.
        /// </summary>
        ITableItemRefShapeLine ShapeLine { get; }

        /// <summary>
        /// Gets a value indicating whether the line lies on the left half.
        /// </summary>
        bool IsLeftHalf { get; }

        /// <summary>
        /// Gets a value indicating whether the line lies on the right half.
        /// </summary>
        bool IsRightHalf { get; }

        /// <summary>
        /// Gets the raster steppings.
        /// </summary>
        IEnumerable<Position<int>> RasterSteppings { get; }
    }
}
