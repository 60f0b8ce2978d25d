namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// View model of the control dimensioning table.
    /// </summary>
    public interface ITableControlDimensioningViewModel : ITableRefBaseViewModel<ITableRefControlDimensioning, ITableItemRefControlDimensioning, ITableItemControlDimensioningViewModel>
    {
    }
}
