namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the racking additional right value control data items.
    /// </summary>
    public interface IRackingAdditionalRightValueViewModel : IControlDataRepository<IRackingAdditionalRightValueItemViewModel, IControlDataRackingAdditionalRightValueRw>
    {
    }
}
