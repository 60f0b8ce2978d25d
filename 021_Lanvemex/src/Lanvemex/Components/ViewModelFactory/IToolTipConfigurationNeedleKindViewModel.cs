namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the tool tip configuration needle kind items.
    /// </summary>
    public interface IToolTipConfigurationNeedleKindViewModel : IStaticRepository<IToolTipConfigurationNeedleKindItemViewModel>
    {
    }
}
