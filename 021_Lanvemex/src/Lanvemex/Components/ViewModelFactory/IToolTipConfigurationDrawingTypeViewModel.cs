namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the tool tip configuration drawing type items.
    /// </summary>
    public interface IToolTipConfigurationDrawingTypeViewModel : IStaticRepository<IToolTipConfigurationDrawingTypeItemViewModel>
    {
    }
}
