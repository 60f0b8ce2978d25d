namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for transfer separate KW control data.
    /// </summary>
    public interface ITransferSeparateKwItemViewModel : IControlDataRepositoryItem<IControlDataTransferSeparateKwRw>
    {
    }
}
