namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable item of the power tension settings mode repository.
    /// </summary>
    public interface IPowerTensionSettingsModeItemViewModel : IStaticRepositoryItem<PowerTensionSettingsMode?>
    {
    }
}
