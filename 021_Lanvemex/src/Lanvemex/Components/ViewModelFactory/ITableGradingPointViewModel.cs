namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// View model of the grading point table.
    /// </summary>
    public interface ITableGradingPointViewModel : ITableRefBaseViewModel<ITableRefGradingPoint, ITableItemRefGradingPoint, ITableItemGradingPointViewModel>
    {
    }
}
