namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Tooltip repository item of the tooltip configuration control kind.
    /// </summary>
    public interface IToolTipConfigurationControlKindItemViewModel : IToolTipRepositoryItem, IStaticRepositoryItem<ToolTipConfigurationControlKind>
    {
    }
}
