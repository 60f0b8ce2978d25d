namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the knitting range end repository.
    /// </summary>
    public interface IKnittingRangeEndItemViewModel : IStaticRepositoryItem<KnittingRangeEnd>
    {
    }
}
