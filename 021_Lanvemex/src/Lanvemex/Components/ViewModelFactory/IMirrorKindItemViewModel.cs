namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData;

    /// <summary>
    /// Bindable item of the mirror kind repository.
    /// </summary>
    public interface IMirrorKindItemViewModel : IStaticRepositoryItem<MirrorKind?>
    {
    }
}
