namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the rib type items.
    /// </summary>
    public interface IRibTypeViewModel : IStaticRepository<IRibTypeItemViewModel>
    {
    }
}
