namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the knitting in racking control data items.
    /// </summary>
    public interface IKnittingInRackingViewModel : IControlDataRepository<IKnittingInRackingItemViewModel, IControlDataKnittingInRackingRw>
    {
    }
}
