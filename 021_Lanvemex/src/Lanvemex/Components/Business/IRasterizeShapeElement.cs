using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Rasterized shape element.
    /// </summary>
    public interface IRasterizeShapeElement
    {
        /// <summary>
        /// Gets the size.
        /// </summary>
        Dimension<int> Size { get; }

        /// <summary>
        /// Gets the shape element.
        /// </summary>
        IShapeElement ShapeElement { get; }

        /// <summary>
        /// Gets the rasterized shape lines.
        /// </summary>
        IEnumerable<IRasterizeShapeLine> RasterizeShapeLines { get; }
    }
}
