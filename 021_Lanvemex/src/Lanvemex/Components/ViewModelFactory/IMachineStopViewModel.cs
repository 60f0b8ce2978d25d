namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the machine stop control data items.
    /// </summary>
    public interface IMachineStopViewModel : IControlDataRepository<IMachineStopItemViewModel, IControlDataMachineStopRw>
    {
    }
}
