namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for racking additional left value control data.
    /// </summary>
    public interface IRackingAdditionalLeftValueItemViewModel : IControlDataRepositoryItem<IControlDataRackingAdditionalLeftValueRw>
    {
    }
}
