namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for take down fabric sensor control data.
    /// </summary>
    public interface ITakeDownFabricSensorItemViewModel : IControlDataRepositoryItem<IControlDataTakeDownFabricSensorRw>
    {
    }
}
