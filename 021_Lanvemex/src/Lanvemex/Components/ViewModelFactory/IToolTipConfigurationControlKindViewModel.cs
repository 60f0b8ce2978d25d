namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the tool tip configuration control kind items.
    /// </summary>
    public interface IToolTipConfigurationControlKindViewModel : IStaticRepository<IToolTipConfigurationControlKindItemViewModel>
    {
    }
}
