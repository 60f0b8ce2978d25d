namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the shape overlap width narrowing items.
    /// </summary>
    public interface IShapeOverlapWidthNarrowingViewModel : IStaticRepository<IShapeOverlapWidthNarrowingItemViewModel>
    {
    }
}
