namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// Bindable item of the shape element raster repository.
    /// </summary>
    public interface IShapeElementRasterItemViewModel : IStaticRepositoryItem<ShapeElementRaster>
    {
    }
}
