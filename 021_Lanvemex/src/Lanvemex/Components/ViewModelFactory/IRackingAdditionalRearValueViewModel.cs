namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the racking additional rear value control data items.
    /// </summary>
    public interface IRackingAdditionalRearValueViewModel : IControlDataRepository<IRackingAdditionalRearValueItemViewModel, IControlDataRackingAdditionalRearValueRw>
    {
    }
}
