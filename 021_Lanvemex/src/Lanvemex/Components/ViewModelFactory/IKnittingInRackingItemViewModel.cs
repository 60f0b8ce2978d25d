namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for knitting in racking control data.
    /// </summary>
    public interface IKnittingInRackingItemViewModel : IControlDataRepositoryItem<IControlDataKnittingInRackingRw>
    {
    }
}
