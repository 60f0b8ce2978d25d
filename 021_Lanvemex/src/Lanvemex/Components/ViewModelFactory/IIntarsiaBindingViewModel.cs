namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the intarsia binding control data items.
    /// </summary>
    public interface IIntarsiaBindingViewModel : IControlDataRepository<IIntarsiaBindingItemViewModel, IControlDataIntarsiaBindingRw>
    {
    }
}
