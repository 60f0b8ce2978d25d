namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the shape overlap width widening items.
    /// </summary>
    public interface IShapeOverlapWidthWideningViewModel : IStaticRepository<IShapeOverlapWidthWideningItemViewModel>
    {
    }
}
