namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the take down main additional control data items.
    /// </summary>
    public interface ITakeDownMainAdditionalViewModel : IControlDataRepository<ITakeDownMainAdditionalItemViewModel, IControlDataTakeDownMainRw>
    {
    }
}
