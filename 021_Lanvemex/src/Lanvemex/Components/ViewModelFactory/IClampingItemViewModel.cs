namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Bindable numeric item of the clamping repository.
    /// </summary>
    public interface IClampingItemViewModel : INumericStaticRepositoryItem<Clamp>
    {
    }
}
