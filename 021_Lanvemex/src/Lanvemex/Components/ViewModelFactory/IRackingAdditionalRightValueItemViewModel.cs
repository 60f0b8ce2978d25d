namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for racking additional right value control data.
    /// </summary>
    public interface IRackingAdditionalRightValueItemViewModel : IControlDataRepositoryItem<IControlDataRackingAdditionalRightValueRw>
    {
    }
}
