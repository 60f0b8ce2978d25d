namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Repository of the yarn carrier table items.
    /// </summary>
    public interface IYarnCarrierViewModel : ITableRepository<ITableYarnCarrier, IYarnCarrierItemViewModel>
    {
        void Cleanup();
        void OnLanguageChanged();
    }
}
