namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for racking rear type control data.
    /// </summary>
    public interface IRackingRearTypeItemViewModel : IControlDataRepositoryItem<IControlDataRackingRearTypeRw>
    {
    }
}
