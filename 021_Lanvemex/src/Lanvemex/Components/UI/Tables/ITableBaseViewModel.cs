/*
 * Generic base contracts for tables. The table view model keeps items of type T in a settable
 * observable collection, shows them through a collection view, and offers ribbon commands for
 * adding, copying, pasting, removing and showing or hiding sub items. Each item marks itself as a
 * main or sub item, with visibility, color and usage flags, and raises property change
 * notifications.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Helpers;
using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Lanvemex.Components.UI.Tables
{
    public interface ITableBaseItemVM : ICleanup, INotifyPropertyChanged
    {
        IList<PopupConfigRowContainerItem> ColorPickerPopupConfig { get; set; }

        PopupConfigRowContainerItem ColorPickerPopupConfigHelper { get; }

        bool HasShowAbleSubItems { get; set; }

        bool IsMainItem { get; }

        bool IsShownSubItems { get; set; }

        bool IsSubItem { get; }

        bool IsUsed { get; }

        bool IsVisible { get; set; }

        DataColor ItemColor { get; set; }

        ushort MainIndex { get; }

        #region Notifications

        void OnLanguageChanged();

        void OnItemChanged();

        #endregion
    }

    public interface ITableBaseViewModel<T> : ICleanup where T : ITableBaseItemVM
    {
        ActionRibbonCommand AddItemCommand { get; }

        /// <summary>
        /// Copy, paste and remove take an ITableBaseItemVM, not T, as their parameter. Add,
        /// paste-as-new and the show and hide commands take none.
        /// </summary>
        ActionRibbonCommand<ITableBaseItemVM> CopyItemCommand { get; }

        ActionRibbonCommand HideAllSubItemsCommand { get; }

        ObservableCollection<T> InternalItems { get; set; }

        ExtendedListCollectionView Items { get; }

        ActionRibbonCommand PasteAsNewItemCommand { get; }

        ActionRibbonCommand<ITableBaseItemVM> PasteItemCommand { get; }

        ActionRibbonCommand<ITableBaseItemVM> RemoveItemCommand { get; }

        ActionRibbonCommand ShowAllSubItemsCommand { get; }
    }
}
