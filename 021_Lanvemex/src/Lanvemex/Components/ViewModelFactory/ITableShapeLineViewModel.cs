namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// View model of the shape line table.
    /// </summary>
    public interface ITableShapeLineViewModel : ITableRefBaseViewModel<ITableRefShapeLine, ITableItemRefShapeLine, ITableItemShapeLineViewModel>
    {
    }
}
