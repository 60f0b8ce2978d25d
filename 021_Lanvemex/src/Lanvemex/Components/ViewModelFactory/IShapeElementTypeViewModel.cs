namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the shape element type items.
    /// </summary>
    public interface IShapeElementTypeViewModel : IStaticRepository<IShapeElementTypeItemViewModel>
    {
    }
}
