namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Repository of the YC preset control data items.
    /// </summary>
    public interface IYcPresetViewModel : IControlDataRepository<IYcPresetItemViewModel, IControlDataYcPresetRw>
    {
    }
}
