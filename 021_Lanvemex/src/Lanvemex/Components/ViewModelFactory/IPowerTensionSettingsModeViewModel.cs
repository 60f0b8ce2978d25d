namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository of the power tension settings mode items.
    /// </summary>
    public interface IPowerTensionSettingsModeViewModel : IStaticRepository<IPowerTensionSettingsModeItemViewModel>
    {
    }
}
