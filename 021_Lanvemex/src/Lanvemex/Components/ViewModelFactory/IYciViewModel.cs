namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Repository of the YCI table items.
    /// </summary>
    public interface IYciViewModel : ITableRepository<ITableYci, IYciItemViewModel>
    {
    }
}
