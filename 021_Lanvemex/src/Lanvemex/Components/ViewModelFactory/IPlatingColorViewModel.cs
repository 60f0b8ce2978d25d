namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Repository of the plating color table items.
    /// </summary>
    public interface IPlatingColorViewModel : ITableRepository<ITablePlatingColor, IPlatingColorItemViewModel>
    {
        void Cleanup();
        void OnLanguageChanged();
    }
}
