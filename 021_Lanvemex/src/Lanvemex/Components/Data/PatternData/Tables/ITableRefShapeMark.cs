namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Shape mark references of a shape.
    /// </summary>
    public interface ITableRefShapeMark : ITableRefBase<ITableItemRefShapeMark>
    {
    }
}
