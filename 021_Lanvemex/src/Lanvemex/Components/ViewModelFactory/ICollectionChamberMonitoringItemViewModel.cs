namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for collection chamber monitoring control data.
    /// </summary>
    public interface ICollectionChamberMonitoringItemViewModel : IControlDataRepositoryItem<IControlDataCollectionChamberMonitoringRw>
    {
    }
}
