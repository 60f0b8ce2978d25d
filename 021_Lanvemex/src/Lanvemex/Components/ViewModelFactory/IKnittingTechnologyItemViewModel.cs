namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData;

    /// <summary>
    /// Bindable item of the knitting technology repository.
    /// </summary>
    public interface IKnittingTechnologyItemViewModel : IStaticRepositoryItem<KnittingTechnology?>
    {
    }
}
