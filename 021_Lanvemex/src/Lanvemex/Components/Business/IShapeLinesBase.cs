namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The base of the shape line business (IShapeLines, ShapeLines). Nothing calls a member
    /// through it, so it has none.
    /// </summary>
    public interface IShapeLinesBase
    {
    }
}
