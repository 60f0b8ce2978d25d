/*
 * Item view model that holds a collection of check area Yc offset values, adds and removes them,
 * and may act as a selector with a selected value.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.UI;
    using System.ComponentModel;

	public interface ICheckAreaYcOffsetItemViewModel : IControlDataRepositoryItem<IControlDataCheckAreaYcOffsetRw>,
		IRepositoryItem,
		IRepositoryBindingBase,
		INotifyPropertyChanged
    {
        AsyncObservableCollection<ICheckAreaYcOffsetDataViewModel> Values { get; }
        void Add(ICheckAreaYcOffsetDataViewModel checkAreaYcOffsetData);
        /// <summary>
        /// Returns a bool, so callers learn whether the value was present and removed.
        /// </summary>
        bool Remove(ICheckAreaYcOffsetDataViewModel checkAreaYcOffsetData);
        bool IsSelector { get; }
        ICheckAreaYcOffsetDataViewModel SelectorValue { get; }
    }
}
