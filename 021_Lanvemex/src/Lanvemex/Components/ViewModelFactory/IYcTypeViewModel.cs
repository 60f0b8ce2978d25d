namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the YC type items.
    /// </summary>
    public interface IYcTypeViewModel : IStaticRepository<IYcTypeItemViewModel>
    {
    }
}
