namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for intarsia binding control data.
    /// </summary>
    public interface IIntarsiaBindingItemViewModel : IControlDataRepositoryItem<IControlDataIntarsiaBindingRw>
    {
    }
}
