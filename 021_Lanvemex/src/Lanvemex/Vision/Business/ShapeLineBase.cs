using Lanvemex.Components.Business;

namespace Lanvemex.Vision.Business
{
    /// <summary>
    /// The base of the shape line business (ShapeLines, whose pieces name it LineBuilderBase,
    /// ShapeLineBase and Base.Business.ShapeLines): the line helpers its pieces share.
    /// </summary>
    internal abstract class ShapeLineBase : IShapeLinesBase
    {
    }
}
