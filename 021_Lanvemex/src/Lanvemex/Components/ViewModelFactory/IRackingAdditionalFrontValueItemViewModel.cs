namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for racking additional front value control data.
    /// </summary>
    public interface IRackingAdditionalFrontValueItemViewModel : IControlDataRepositoryItem<IControlDataRackingAdditionalFrontValueRw>
    {
    }
}
