namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Repository of the multi system color table items.
    /// </summary>
    public interface IMultiSystemColorViewModel : ITableRepository<ITableMultiSystemColor, IMultiSystemColorItemViewModel>
    {
        void Cleanup();
        void OnLanguageChanged();
    }
}
