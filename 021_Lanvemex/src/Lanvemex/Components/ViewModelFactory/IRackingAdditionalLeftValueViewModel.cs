namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the racking additional left value control data items.
    /// </summary>
    public interface IRackingAdditionalLeftValueViewModel : IControlDataRepository<IRackingAdditionalLeftValueItemViewModel, IControlDataRackingAdditionalLeftValueRw>
    {
    }
}
