namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the shape input type items.
    /// </summary>
    public interface IShapeInputTypeViewModel : IStaticRepository<IShapeInputTypeItemViewModel>
    {
    }
}
