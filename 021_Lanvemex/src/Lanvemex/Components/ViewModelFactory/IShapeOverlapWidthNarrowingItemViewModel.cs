namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// Bindable item of the shape overlap width narrowing repository.
    /// </summary>
    public interface IShapeOverlapWidthNarrowingItemViewModel : IStaticRepositoryItem<ShapeOverlapWidthNarrowing?>
    {
    }
}
