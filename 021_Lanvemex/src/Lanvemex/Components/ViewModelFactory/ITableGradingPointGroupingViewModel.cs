namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// View model of the grading point grouping table.
    /// </summary>
    public interface ITableGradingPointGroupingViewModel : ITableRefBaseViewModel<ITableRefGradingPointGrouping, ITableItemRefGradingPointGrouping, ITableItemGradingPointGroupingViewModel>
    {
    }
}
