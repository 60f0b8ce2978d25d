namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the transfer multi system control data items.
    /// </summary>
    public interface ITransferMultiSystemViewModel : IControlDataRepository<ITransferMultiSystemItemViewModel, IControlDataTransferMultiSystemRw>
    {
    }
}
