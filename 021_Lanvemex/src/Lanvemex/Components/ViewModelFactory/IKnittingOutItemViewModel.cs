namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for knitting out control data.
    /// </summary>
    public interface IKnittingOutItemViewModel : IControlDataRepositoryItem<IControlDataKnittingOutRw>
    {
    }
}
