namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the machine slow control data items.
    /// </summary>
    public interface IMachineSlowViewModel : IControlDataRepository<IMachineSlowItemViewModel, IControlDataMachineSlowRw>
    {
    }
}
