namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for knitting system control data.
    /// </summary>
    public interface IKnittingSystemItemViewModel : IControlDataRepositoryItem<IControlDataKnittingSystemRw>
    {
    }
}
