namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for racking additional rear value control data.
    /// </summary>
    public interface IRackingAdditionalRearValueItemViewModel : IControlDataRepositoryItem<IControlDataRackingAdditionalRearValueRw>
    {
    }
}
