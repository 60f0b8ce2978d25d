namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the racking additional front value control data items.
    /// </summary>
    public interface IRackingAdditionalFrontValueViewModel : IControlDataRepository<IRackingAdditionalFrontValueItemViewModel, IControlDataRackingAdditionalFrontValueRw>
    {
    }
}
