namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the linking row position kind repository.
    /// </summary>
    public interface ILinkingRowPositionKindItemViewModel : IStaticRepositoryItem<LinkingRowPositionKind>
    {
    }
}
