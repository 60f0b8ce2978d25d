/*
 * Color table repository view model that takes extra information from plating, multi-system and
 * yarn carrier view models and reacts to cleanup and language changes.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;
    using System.ComponentModel;

    public interface IColorViewModel : ITableRepository<ITableColor,IColorItemViewModel>, INotifyPropertyChanged
    {
        void AddAdditionalInfomations(IPlatingColorViewModel platingColorViewModel);
        void AddAdditionalInfomations(IMultiSystemColorViewModel multiSystemColorViewModel);
        void AddAdditionalInfomations(IYarnCarrierViewModel yarnCarrierViewModel);
        void Cleanup();
        void OnLanguageChanged();
    }
}
