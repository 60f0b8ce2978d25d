namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository item for YC preset control data.
    /// </summary>
    public interface IYcPresetItemViewModel : IControlDataRepositoryItem<IControlDataYcPresetRw>
    {
    }
}
