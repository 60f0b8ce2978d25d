namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the mirror kind items.
    /// </summary>
    public interface IMirrorKindViewModel : IStaticRepository<IMirrorKindItemViewModel>
    {
    }
}
