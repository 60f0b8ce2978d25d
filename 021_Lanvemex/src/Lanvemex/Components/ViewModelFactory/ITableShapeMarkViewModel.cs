namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// View model of the shape mark table.
    /// </summary>
    public interface ITableShapeMarkViewModel : ITableRefBaseViewModel<ITableRefShapeMark, ITableItemRefShapeMark, ITableItemShapeMarkViewModel>
    {
    }
}
