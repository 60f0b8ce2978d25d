namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the racking rear type control data items.
    /// </summary>
    public interface IRackingRearTypeViewModel : IControlDataRepository<IRackingRearTypeItemViewModel, IControlDataRackingRearTypeRw>
    {
    }
}
