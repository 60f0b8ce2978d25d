namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the take down fabric sensor control data items.
    /// </summary>
    public interface ITakeDownFabricSensorViewModel : IControlDataRepository<ITakeDownFabricSensorItemViewModel, IControlDataTakeDownFabricSensorRw>
    {
    }
}
