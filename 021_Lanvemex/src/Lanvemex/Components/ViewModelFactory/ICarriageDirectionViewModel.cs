namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the carriage direction control data items.
    /// </summary>
    public interface ICarriageDirectionViewModel : IControlDataRepository<ICarriageDirectionItemViewModel, IControlDataCarriageDirectionRw>
    {
    }
}
