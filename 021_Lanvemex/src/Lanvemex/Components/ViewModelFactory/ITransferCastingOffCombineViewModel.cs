namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the transfer casting off combine control data items.
    /// </summary>
    public interface ITransferCastingOffCombineViewModel : IControlDataRepository<ITransferCastingOffCombineItemViewModel, IControlDataTransferCastingOffCombineRw>
    {
    }
}
