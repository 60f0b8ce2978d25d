namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the KW layer control data items.
    /// </summary>
    public interface IKwLayerViewModel : IControlDataRepository<IKwLayerItemViewModel, IControlDataKwLayerRw>
    {
    }
}
