namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the linking row position kind items.
    /// </summary>
    public interface ILinkingRowPositionKindViewModel : IStaticRepository<ILinkingRowPositionKindItemViewModel>
    {
    }
}
