namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the tool tip configuration category items.
    /// </summary>
    public interface IToolTipConfigurationCategoryViewModel : IStaticRepository<IToolTipConfigurationCategoryItemViewModel>
    {
    }
}
