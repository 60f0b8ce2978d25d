namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the collection chamber monitoring control data items.
    /// </summary>
    public interface ICollectionChamberMonitoringViewModel : IControlDataRepository<ICollectionChamberMonitoringItemViewModel, IControlDataCollectionChamberMonitoringRw>
    {
    }
}
