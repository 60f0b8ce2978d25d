namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for KW layer control data.
    /// </summary>
    public interface IKwLayerItemViewModel : IControlDataRepositoryItem<IControlDataKwLayerRw>
    {
    }
}
