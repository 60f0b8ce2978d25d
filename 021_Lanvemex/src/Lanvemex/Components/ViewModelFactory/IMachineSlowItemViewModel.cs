namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for machine slow control data.
    /// </summary>
    public interface IMachineSlowItemViewModel : IControlDataRepositoryItem<IControlDataMachineSlowRw>
    {
    }
}
