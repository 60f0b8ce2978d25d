namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Tooltip repository item of the tooltip configuration drawing type.
    /// </summary>
    public interface IToolTipConfigurationDrawingTypeItemViewModel : IToolTipRepositoryItem, IStaticRepositoryItem<ToolTipConfigurationDrawingType>
    {
    }
}
