namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// Bindable item of the rib type repository.
    /// </summary>
    public interface IRibTypeItemViewModel : IStaticRepositoryItem<RibType>
    {
    }
}
