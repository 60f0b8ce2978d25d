namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Repository of the YDI table items.
    /// </summary>
    public interface IYdiViewModel : ITableRepository<ITableYdi, IYdiItemViewModel>
    {
    }
}
