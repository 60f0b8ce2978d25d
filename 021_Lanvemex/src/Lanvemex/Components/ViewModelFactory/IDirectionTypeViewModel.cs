namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the direction type items.
    /// </summary>
    public interface IDirectionTypeViewModel : IStaticRepository<IDirectionTypeItemViewModel>
    {
    }
}
