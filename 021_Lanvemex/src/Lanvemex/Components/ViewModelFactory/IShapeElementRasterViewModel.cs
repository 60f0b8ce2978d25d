namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the shape element raster items.
    /// </summary>
    public interface IShapeElementRasterViewModel : IStaticRepository<IShapeElementRasterItemViewModel>
    {
    }
}
