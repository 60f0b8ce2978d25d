namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the racking rear value control data items.
    /// </summary>
    public interface IRackingRearValueViewModel : IControlDataRepository<IRackingRearValueItemViewModel, IControlDataRackingRearValueRw>
    {
    }
}
