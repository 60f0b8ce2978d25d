namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the transfer surrounding control data items.
    /// </summary>
    public interface ITransferSurroundingViewModel : IControlDataRepository<ITransferSurroundingItemViewModel, IControlDataTransferSurroundingRw>
    {
    }
}
