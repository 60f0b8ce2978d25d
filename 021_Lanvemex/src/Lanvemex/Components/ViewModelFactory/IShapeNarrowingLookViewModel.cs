namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the shape narrowing look items.
    /// </summary>
    public interface IShapeNarrowingLookViewModel : IStaticRepository<IShapeNarrowingLookItemViewModel>
    {
    }
}
