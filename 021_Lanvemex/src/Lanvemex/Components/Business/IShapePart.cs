namespace Lanvemex.Components.Business
{
    /// <summary>
    /// A part of a shape line: a line object or a group of line objects (ILineObject,
    /// IGroupedLineObjects). Its users only test a part's type, so it has no members.
    /// </summary>
    public interface IShapePart
    {
    }
}
