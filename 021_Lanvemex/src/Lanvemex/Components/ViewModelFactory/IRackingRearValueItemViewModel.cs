namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for racking rear value control data.
    /// </summary>
    public interface IRackingRearValueItemViewModel : IControlDataRepositoryItem<IControlDataRackingRearValueRw>
    {
    }
}
