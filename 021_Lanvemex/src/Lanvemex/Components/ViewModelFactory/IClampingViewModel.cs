namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the clamping items.
    /// </summary>
    public interface IClampingViewModel : IStaticRepository<IClampingItemViewModel>
    {
    }
}
