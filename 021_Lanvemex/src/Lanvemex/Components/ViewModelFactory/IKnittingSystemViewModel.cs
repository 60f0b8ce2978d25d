namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the knitting system control data items.
    /// </summary>
    public interface IKnittingSystemViewModel : IControlDataRepository<IKnittingSystemItemViewModel, IControlDataKnittingSystemRw>
    {
    }
}
