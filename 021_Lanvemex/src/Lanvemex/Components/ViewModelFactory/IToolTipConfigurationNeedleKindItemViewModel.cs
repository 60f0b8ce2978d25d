namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Tooltip repository item of the tooltip configuration needle kind.
    /// </summary>
    public interface IToolTipConfigurationNeedleKindItemViewModel : IToolTipRepositoryItem, IStaticRepositoryItem<ToolTipConfigurationNeedleKind>
    {
    }
}
