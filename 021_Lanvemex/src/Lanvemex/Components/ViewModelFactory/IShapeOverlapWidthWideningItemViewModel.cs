namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// Bindable item of the shape overlap width widening repository.
    /// </summary>
    public interface IShapeOverlapWidthWideningItemViewModel : IStaticRepositoryItem<ShapeOverlapWidthWidening>
    {
    }
}
