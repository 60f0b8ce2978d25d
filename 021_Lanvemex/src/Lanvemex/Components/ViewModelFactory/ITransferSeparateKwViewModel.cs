namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the transfer separate KW control data items.
    /// </summary>
    public interface ITransferSeparateKwViewModel : IControlDataRepository<ITransferSeparateKwItemViewModel, IControlDataTransferSeparateKwRw>
    {
    }
}
