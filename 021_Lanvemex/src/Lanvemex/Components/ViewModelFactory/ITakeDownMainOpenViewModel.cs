namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the take down main open control data items.
    /// </summary>
    public interface ITakeDownMainOpenViewModel : IControlDataRepository<ITakeDownMainOpenItemViewModel, IControlDataTakeDownMainOpenRw>
    {
    }
}
