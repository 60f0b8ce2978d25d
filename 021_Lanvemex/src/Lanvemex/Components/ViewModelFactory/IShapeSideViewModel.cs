namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the shape side items.
    /// </summary>
    public interface IShapeSideViewModel : IStaticRepository<IShapeSideItemViewModel>
    {
    }
}
