using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Vision.Business
{
    /// <summary>
    /// The base of the shape line business (ShapeLines, whose pieces name it LineBuilderBase,
    /// ShapeLineBase and Base.Business.ShapeLines): the line helpers its pieces share.
    /// </summary>
    internal abstract class ShapeLineBase : IShapeLinesBase
    {
        /// <summary>
        /// Whether the line is a main line (no sub line of another).
        /// </summary>
        protected static bool IsMainLine(ITableItemRefShapeLine line)
        {
            return line != null && !line.IsSubItem;
        }
    }
}
