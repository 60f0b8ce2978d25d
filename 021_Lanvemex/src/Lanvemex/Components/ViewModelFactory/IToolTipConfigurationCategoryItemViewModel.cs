namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Bindable item of the tool tip configuration category repository.
    /// </summary>
    public interface IToolTipConfigurationCategoryItemViewModel : IStaticRepositoryItem<ToolTipConfigurationCategory>
    {
    }
}
