namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for carriage direction control data.
    /// </summary>
    public interface ICarriageDirectionItemViewModel : IControlDataRepositoryItem<IControlDataCarriageDirectionRw>
    {
    }
}
