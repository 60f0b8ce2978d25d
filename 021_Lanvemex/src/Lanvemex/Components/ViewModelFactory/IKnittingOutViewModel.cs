namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the knitting out control data items.
    /// </summary>
    public interface IKnittingOutViewModel : IControlDataRepository<IKnittingOutItemViewModel, IControlDataKnittingOutRw>
    {
    }
}
