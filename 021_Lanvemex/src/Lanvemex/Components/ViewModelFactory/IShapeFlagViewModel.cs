namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the shape flag items.
    /// </summary>
    public interface IShapeFlagViewModel : IStaticRepository<IShapeFlagItemViewModel>
    {
    }
}
