namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for transfer casting off combine control data.
    /// </summary>
    public interface ITransferCastingOffCombineItemViewModel : IControlDataRepositoryItem<IControlDataTransferCastingOffCombineRw>
    {
    }
}
