namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Repository of the YC table items.
    /// </summary>
    public interface IYcViewModel : ITableRepository<ITableYc, IYcItemViewModel>
    {
    }
}
