namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the comb control data items.
    /// </summary>
    public interface ICombViewModel : IControlDataRepository<ICombItemViewModel, IControlDataCombRw>
    {
    }
}
