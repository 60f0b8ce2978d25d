/*
 * Edits a carriage speed table through two filtered views over one shared InternalItems
 * collection, so both grids show the same wrapper instances. The main view shows the visible Index
 * or Direct items; SelectedItemType picks which, and a current position is kept for each type. The
 * special view shows the visible MSEC0 and MSEC1 items. At construction, the main column set is
 * built first, and the special grid's columns are cloned from it with a few changes. Column
 * visibility is then set for the starting type. Copy and paste, adding items, removing items and
 * making wrappers for new items all depend on the selected type and on whether a row is a main
 * item or a region item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Edits carriage speed table items through two views over the same InternalItems.
    /// ListCollectionView shows either the Index or the Direct items, depending on
    /// SelectedItemType. SpezialItemsView always shows the MSEC0 and MSEC1 items.
    /// </summary>
    [HelpTopic(HelpTopicId.TableControl_CarriageSpeed)]
    public class TableCarriageSpeedControlViewModel : TableBaseControlViewModel<ITableRefCarriageSpeed, ITableItemRefCarriageSpeed, ITableItemCarriageSpeedViewModel, ITableItemRefNodeCarriageSpeed, ITableItemNodeCarriageSpeedViewModel, TableItemCarriageSpeedsWrapperViewModel>
    {
        #region Fields

        /// <summary>
        /// Grid that shows ListCollectionView; once set, it reports deletes to this view model
        /// through PreviewDeleteItems.
        /// </summary>
        private TableDataGridBase dataGridControl;
        /// <summary>
        /// Saved position of the current row in the Direct view. It is written when the user leaves
        /// Direct and read back on return, and it starts at 0.
        /// </summary>
        private int selectedIndexDirectValues;
        /// <summary>
        /// Saved position of the current row in the Index view, handled the same way as the Direct
        /// one.
        /// </summary>
        private int selectedIndexIndexValues;

        /// <summary>
        /// Starts as Index, which must agree with the ItemsFilterIndex filter that the constructor
        /// puts on ListCollectionView. Otherwise the first switch would save and restore the wrong
        /// slot and show the wrong columns.
        /// </summary>
        private TableItemCarriageSpeedType selectedItemType = TableItemCarriageSpeedType.Index;
        /// <summary>
        /// Grid for the MSEC0/MSEC1 rows; unlike DataGridControl, its setter installs no delete
        /// hook.
        /// </summary>
        private TableDataGridBase specialDataGridControl;

        #endregion

        #region Constructors

        public TableCarriageSpeedControlViewModel(ITableCarriageSpeedViewModel tableBaseViewModel) :
            base(tableBaseViewModel)
        {
            // Main view over the shared items; its filter starts on Index to match the default
            // selectedItemType.
            ListCollectionView = new ListCollectionView(InternalItems);
            ListCollectionView.Filter = ItemsFilterIndex;
            // Rows sort by SortIndex first, then by design region index, so region rows with equal
            // SortIndex keep the region order.
            ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex), ListSortDirection.Ascending));
            ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index), ListSortDirection.Ascending));
            // Live sorting is turned on only when the view supports it; without it, editing
            // SortIndex or a region index would not move the row until the next Refresh.
            if (ListCollectionView.CanChangeLiveSorting)
            {
                ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex));
                ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index));
                ListCollectionView.IsLiveSorting = true;
            }
            // Live filtering on IsVisible lets rows appear or disappear as IsVisible changes, for
            // example when sub-items are shown or hidden, with no explicit Refresh.
            if (ListCollectionView.CanChangeLiveFiltering)
            {
                ListCollectionView.LiveFilteringProperties.Add(Property.NameOf(() => DummyItem.IsVisible));
                ListCollectionView.IsLiveFiltering = true;
            }

            // This view reads the same InternalItems as the main view, so both grids show the same
            // wrapper instances. Only the filter differs: MSEC0 and MSEC1 here, Index or Direct
            // there.
            SpezialItemsView = new ListCollectionView(InternalItems);
            // The sort and live settings below repeat those of the main view, so both grids order
            // rows the same way.
            SpezialItemsView.Filter = SpezialItemsFilter;
            SpezialItemsView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex), ListSortDirection.Ascending));
            SpezialItemsView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index), ListSortDirection.Ascending));
            if (SpezialItemsView.CanChangeLiveSorting)
            {
                SpezialItemsView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex));
                SpezialItemsView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index));
                SpezialItemsView.IsLiveSorting = true;
            }
            if (SpezialItemsView.CanChangeLiveFiltering)
            {
                SpezialItemsView.LiveFilteringProperties.Add(Property.NameOf(() => DummyItem.IsVisible));
                SpezialItemsView.IsLiveFiltering = true;
            }
            // Passes every item already in TableBaseViewModel.Items through the collection-change
            // handler as one Add notification, as if they had just been added, so items that exist
            // before this view model is built get the same handling as later additions.
            OnTableBaseItemsChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, TableBaseViewModel.Items));
            // Columns must exist before UpdateColumnVisibililty runs, because it looks them up
            // with First and would throw if any were missing.
            CreateColumns();
            UpdateColumnVisibililty();
        }

        #endregion

        #region Properties

        public TableDataGridBase DataGridControl
        {
            get { return dataGridControl; }
            set
            {
                // Reassigning the same grid does nothing, so the delete hook is not set again.
                if (!Equals(DataGridControl, value))
                {
                    dataGridControl = value;
                    if (dataGridControl != null)
                    {
                        // Routes the grid's delete requests through this view model's
                        // PreviewDeleteItems; a null grid is stored without any hook.
                        dataGridControl.PreviewDeleteItems = PreviewDeleteItems;
                    }
                }
            }
        }
        public IEnumerable<IDesignRegionViewModel> DesignRegionItems
        {
            get
            {
                // Regions sorted by Index for the region picker; with no pattern data this yields
                // an empty list rather than null, so bindings get no null.
                return PatternDataViewModel != null ? PatternDataViewModel.DesignRegionViewModelCollection.OrderBy(itm => itm.Index) : new List<IDesignRegionViewModel>();
            }
        }

        public ListCollectionView ListCollectionView { get; }

        public IPatternDataViewModel PatternDataViewModel
        {
            get
            {
                // Worked out again on every read: the table's presenter must be an IPatternData,
                // otherwise the result is null and DesignRegionItems is empty.
                var patternData = TableBaseViewModel.DataTable.Presenter as IPatternData;
                return patternData != null ? ViewModel.Factory.GetPatternDataViewModel(patternData) : null;
            }
        }

        /// <summary>
        /// Column set for the special grid; CreateColumns fills it by cloning ColumnsSource.
        /// </summary>
        public ObservableCollection<NewColumnPropertyWrapper> SpezialItemsColumnsSource { get; set; } = new ObservableCollection<NewColumnPropertyWrapper>();

        public TableItemCarriageSpeedType SelectedItemType
        {
            get
            {
                return selectedItemType;
            }
            set
            {
                if (SelectedItemType != value)
                {
                    // Must run before selectedItemType changes, because it picks the storage slot
                    // from the current type. Example: leaving Index with the third row current
                    // stores 2 in selectedIndexIndexValues, not in the Direct slot.
                    SaveLastSelectedIndex();
                    selectedItemType = value;
                    // Only Index and Direct swap the filter; any other value keeps the previous
                    // filter.
                    switch (SelectedItemType)
                    {
                        case TableItemCarriageSpeedType.Index:
                            ListCollectionView.Filter = ItemsFilterIndex;
                            break;

                        case TableItemCarriageSpeedType.Direct:
                            ListCollectionView.Filter = ItemsFilterDirect;
                            break;
                    }
                    // Restore, column update and notification follow the filter change, so the
                    // grid shows the new type's saved position and columns.
                    RestoreSelectedIndex();
                    UpdateColumnVisibililty();
                    OnAutoPropertyChanged();
                }
            }
        }

        public TableDataGridBase SpecialDataGridControl
        {
            get { return specialDataGridControl; }
            set
            {
                if (!Equals(SpecialDataGridControl, value))
                {
                    // Only stores the grid; no delete hook is attached here.
                    specialDataGridControl = value;
                }
            }
        }

        public ListCollectionView SpezialItemsView { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the main grid columns in CarriageSpeedColumns order, then builds the special
        /// grid's set from them. Called by the constructor; UpdateColumnVisibililty and the special
        /// grid rely on every column listed here being present.
        /// </summary>
        internal sealed override void CreateColumns()
        {
            // Whole-number sort position with a minimum of 1, where each row's maximum comes from
            // MaxSortIndex. It shows only on main rows, since region rows share their item's
            // position.
            ColumnsSource.Add(new NumberColumnPropertyWrapper(CarriageSpeedColumns.SortIndex)
            {
                ColumnProperties =
            {
                IsAvailableInHeaderContextMenu = false,
                HeaderIconResource = "Dummy16",
                TranslationToolTipKey = "TableBaseControlViewModel_SortIndexColumn_ToolTip",
            },
                Binding = Property.NameOf(() => DummyItem.SortIndex),
                DecimalPlaces = 0,
                CanBeNull = false,
                MaxValueBindingPath = Property.NameOf(() => DummyItem.MaxSortIndex),
                MinValue = 1,
                StepSize = 1,
                CellProperties =
            {
                HorizontalAlignment = HorizontalAlignment.Right,
                IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
            }
            });
            // Toggle that shows or hides an item's region rows; it is enabled only when
            // HasShowAbleSubItems is true.
            ColumnsSource.Add(new ShowSubItemsColumnPropertyWrapper(CarriageSpeedColumns.IsShownSubItems)
            {
                ColumnProperties =
            {
                IsAvailableInHeaderContextMenu = false,
                CanUserResize = false,
                CanUserSort = false,
                TranslationToolTipKey = "TableBaseControlViewModel_ShowHideRegionColumn_ToolTip",
            },
                Binding = Property.NameOf(() => DummyItem.IsShownSubItems),
                CellProperties =
            {
                IsEnabledBindingPath = Property.NameOf(() => DummyItem.HasShowAbleSubItems)
            }
            });
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(CarriageSpeedColumns.IsInGlobalStatus)
            {
                ColumnProperties =
            {
                IsAvailableInHeaderContextMenu = false,
                CanUserResize = false,
                CanUserSort = false,
                HeaderIconResource = "GsAttributeBoth16",
                TranslationToolTipKey = "GlobalStateFrontRearTooltipTables",
            },
                Binding = Property.NameOf(() => DummyItem.IsInGlobalStatus),
                IconResource = "GsAttributeBoth16",
                CellProperties =
            {
                IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
            }
            });
            // Read-only key, shown only on main rows; its starting visibility follows
            // IsKeyColumnShown.
            ColumnsSource.Add(new TextColumnPropertyWrapper(CarriageSpeedColumns.Key)
            {
                ColumnProperties =
            {
                IsAvailableInHeaderContextMenu = false,
                IsVisible = IsKeyColumnShown,
                LocalizedName = "KEY",
                TranslationToolTipKey = "Key",
            },
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Key),
                CellProperties =
            {
                CanUserEdit = false,
                IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
            }
            });
            // MSEC index limited to whole numbers from 2 to 20. It may be left empty when
            // IsNotUsedInSintralFunction is true and can be edited only when
            // IsUsedInSintralFunction is true. UpdateColumnVisibililty hides this column for
            // Direct.
            ColumnsSource.Add(new NumberColumnPropertyWrapper(CarriageSpeedColumns.MsecIndex)
            {
                ColumnProperties =
            {
                 IsAvailableInHeaderContextMenu = false,
                TranslationKey = "MSECIndexHeaderTables",
                TranslationToolTipKey = "MSECIndexTooltipTables",
            },
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.MsecIndex),
                DecimalPlaces = 0,
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsNotUsedInSintralFunction)),
                MaxValue = 20,
                MinValue = 2,
                StepSize = 1,
                CellProperties =
            {
                HorizontalAlignment = HorizontalAlignment.Right,
                IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                IsEnabledBinding = new Binding(Property.NameOf(() => DummyItem.ItemViewModel.IsUsedInSintralFunction)),
            }
            });
            // Region cell built from DesignRegionDataTemplate, with a fixed 22-unit width; it is
            // shown and enabled only on region rows.
            ColumnsSource.Add(new CustomTemplateColumnPropertyWrapper(CarriageSpeedColumns.DesignRegion)
            {
                ColumnProperties =
            {
                IsAvailableInHeaderContextMenu = false,
                HeaderIconResource = "RegionManagerRibbonCommand16",
                TranslationToolTipKey = "TableBaseControlViewModel_RegionColumn_ToolTip",
                Width = new DataGridLength(22)
            },
                CustomDataTemplate = "DesignRegionDataTemplate",
                CellProperties =
            {
                IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsRegionItem),
                IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsRegionItem),
                ToolTipDataTemplate = "DesignRegionToolTipTemplate"
            }
            });
            ColumnsSource.Add(new PopupButtonColumnPropertyWrapper(CarriageSpeedColumns.ColorPicker)
            {
                ColumnProperties =
            {
                IsAvailableInHeaderContextMenu = false,
                CanUserResize = false,
                TranslationToolTipKey = "ColorTooltipTables",
                Width = new DataGridLength(34)
            },
                CustomDataTemplateRef = Resources.PopupButtonResource.ColorPickerParameterDataTemplate,
                PopupTemplateRef = Resources.PopupButtonResource.ColorPickerParameterPopupDataTemplate,
                CellProperties =
            {
                IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
            }
            });
            // Speed is bound to the row's own node, so main and region rows edit different nodes.
            // It has two decimals and steps of 0.05, with per-row MinSpeed and MaxSpeed. Only
            // region rows may be empty, and the main node's speed is offered as the default while
            // editing.
            ColumnsSource.Add(new NumberColumnPropertyWrapper(CarriageSpeedColumns.Speed)
            {
                ColumnProperties =
            {
                TranslationKey = "SpeedUnitHeaderTables",
                TranslationToolTipKey = "SpeedUnitTooltipTables",
            },
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.Speed),
                DecimalPlaces = 2,
                DefaultValueBindingPath = Property.NameOf(() => DummyItem.ItemViewModel.MainNodeViewModel.Speed),
                OnlyUseDefaultValueInEditMode = true,
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                MaxValueBindingPath = Property.NameOf(() => DummyItem.MaxSpeed),
                MinValueBindingPath = Property.NameOf(() => DummyItem.MinSpeed),
                StepSize = 0.05,
                StringFormat = "0.00",
                CellProperties =
            {
                HorizontalAlignment = HorizontalAlignment.Right
            }
            });
            ColumnsSource.Add(new TextColumnPropertyWrapper(CarriageSpeedColumns.Description)
            {
                ColumnProperties =
            {
                TranslationKey = "DescriptionHeaderTables",
                TranslationToolTipKey = "DescriptionTooltipTables",
            },
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.Description),
            });
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(CarriageSpeedColumns.IsFavorite)
            {
                ColumnProperties =
            {
                CanUserResize = false,
                CanUserSort = true,
                TranslationKey = "FColHeaderTables",
                TranslationToolTipKey = "FColTooltipTables",
            },
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsFavorite),
                CellProperties =
            {
                CanUserEdit = true,
                IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
            }
            });
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(CarriageSpeedColumns.IsOverwritable)
            {
                ColumnProperties =
            {
                CanUserResize = false,
                CanUserSort = true,
                TranslationKey = "OColHeaderTables",
                TranslationToolTipKey = "OColTooltipTables",
            },
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsOverwritable),
                CellProperties =
            {
                CanUserEdit = true,
                IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
            }
            });
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(CarriageSpeedColumns.IsInSetup)
            {
                ColumnProperties =
            {
                CanUserResize = false,
                CanUserSort = true,
                TranslationKey = "SColHeaderTables",
                TranslationToolTipKey = "SColTooltipTables",
            },
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsInSetup),
                CellProperties =
            {
                CanUserEdit = true,
                IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
            }
            });

            // Clones each main column for the special grid, with two changes. MSEC becomes a
            // read-only text column showing IndicatorText, and the cloned IsInSetup column can no
            // longer be edited.
            foreach (var col in ColumnsSource)
            {
                if ((CarriageSpeedColumns)col.ColumnIdentification == CarriageSpeedColumns.MsecIndex)
                {
                    // MSEC0 and MSEC1 items show IndicatorText in the MSEC column in place of
                    // an editable number.
                    SpezialItemsColumnsSource.Add(new TextColumnPropertyWrapper(CarriageSpeedColumns.MsecIndex)
                    {
                        ColumnProperties =
                    {
                        IsAvailableInHeaderContextMenu = false,
                        TranslationKey = "MSECIndexHeaderTables",
                        TranslationToolTipKey = "MSECIndexTooltipTables",
                    },
                        Binding = Property.NameOf(() => DummyItem.ItemViewModel.IndicatorText),
                        CellProperties =
                    {
                        CanUserEdit = false,
                        HorizontalAlignment = HorizontalAlignment.Right,
                        IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                    }
                    });
                }
                else
                {
                    // A clone is used so that later changes to one grid's column settings, such as
                    // visibility, do not affect the other grid.
                    var newCol = col.LanvemexClone();
                    if ((CarriageSpeedColumns)newCol.ColumnIdentification == CarriageSpeedColumns.IsInSetup)
                    {
                        newCol.CellProperties.CanUserEdit = false;
                    }
                    SpezialItemsColumnsSource.Add(newCol);
                }
            }
        }

        /// <summary>
        /// Pastes clipboard values onto a main row. Colour, description, speed and the three flags
        /// are always copied.
        /// </summary>
        protected override void CopyItemToMainItem(ITableItemRefCarriageSpeed clipboardItem, TableItemCarriageSpeedsWrapperViewModel wrapperItem)
        {
            // MSEC index is copied only when both the clipboard item and the target are Index
            // items. Example: pasting a Direct item onto an Index row leaves that row's MsecIndex
            // unchanged.
            if (clipboardItem.ItemType == wrapperItem.ItemViewModel.ItemType && wrapperItem.ItemViewModel.ItemType == TableItemCarriageSpeedType.Index)
            {
                wrapperItem.ItemViewModel.MsecIndex = clipboardItem.MsecIndex;
            }
            wrapperItem.ItemViewModel.Color = clipboardItem.ItemColor.Color;
            wrapperItem.CurrentNodeViewModel.Description = clipboardItem.MainNode.Description;
            wrapperItem.CurrentNodeViewModel.NodeItem.Speed = clipboardItem.MainNode.Speed;
            wrapperItem.ItemViewModel.IsFavorite = clipboardItem.IsFavorite;
            wrapperItem.ItemViewModel.IsOverwritable = clipboardItem.IsOverwritable;
            wrapperItem.ItemViewModel.IsInSetup = clipboardItem.IsInSetup;
        }

        /// <summary>
        /// Pastes only description and speed, taken from the clipboard node whose region key
        /// matches regionKey.
        /// </summary>
        protected override void CopyItemToRegionItem(ITableItemRefCarriageSpeed clipboardItem, TableItemCarriageSpeedsWrapperViewModel wrapperItem, ushort regionKey)
        {
            // First throws InvalidOperationException when the clipboard item has no node for this
            // region.
            var regionItem = clipboardItem.Nodes.First(itm => itm.RegionKey.Key == regionKey);
            wrapperItem.CurrentNodeViewModel.Description = regionItem.Description;
            wrapperItem.CurrentNodeViewModel.NodeItem.Speed = regionItem.Speed;
        }

        /// <summary>
        /// Picks the clipboard format from the active type and the row kind. Example: a region row
        /// in the Index view uses TableCarriageSpeedIndexRegionNode. Any other combination returns
        /// null.
        /// </summary>
        protected override string GetCopyPasteFormat(WrapperType wrapperType)
        {
            switch (SelectedItemType)
            {
                case TableItemCarriageSpeedType.Direct:
                    switch (wrapperType)
                    {
                        case WrapperType.MainItem: return "TableCarriageSpeedDirect";
                        case WrapperType.RegionItem: return "TableCarriageSpeedDirectRegionNode";
                    }
                    break;
                case TableItemCarriageSpeedType.Index:
                    switch (wrapperType)
                    {
                        case WrapperType.MainItem: return "TableCarriageSpeedIndex";
                        case WrapperType.RegionItem: return "TableCarriageSpeedIndexRegionNode";
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Uses the same condition as the active main filter: visible and of the selected type.
        /// MSEC0 and MSEC1 items are never included.
        /// </summary>
        protected override IList<TableItemCarriageSpeedsWrapperViewModel> GetVisibleItems()
        {
            // Reads InternalItems directly, so the list comes in collection order, not the grid's
            // sort order.
            return InternalItems
                .Where(itm => itm.IsVisible && itm.ItemViewModel.ItemType == SelectedItemType)
                .ToList();
        }

        protected override void OnAddItemCommandExecute()
        {
            // The new item gets the active type before it is added, so it passes the current
            // filter and shows up in the grid the user is looking at.
            var newItem = TableBaseViewModel.CreateItem();
            newItem.ItemType = SelectedItemType;
            TableBaseViewModel.AddItem(newItem);
        }

        protected override TableItemCarriageSpeedsWrapperViewModel OnItemAdded(ITableItemCarriageSpeedViewModel newItem, ITableItemNodeCarriageSpeedViewModel currentNode)
        {
            // A wrapper for the item's main node uses the two-argument constructor; any other node
            // is wrapped as that item's region row.
            if (newItem.MainNodeViewModel == currentNode)
            {
                return new TableItemCarriageSpeedsWrapperViewModel(this, newItem);
            }
            return new TableItemCarriageSpeedsWrapperViewModel(this, newItem, currentNode);
        }

        protected override bool OnRemoveItemCommandCanExecute(IList items)
        {
            // Because && binds tighter than ||, a region row always counts. A main row counts only
            // when it is unused and of type Direct or Index, so MSEC0/MSEC1 main rows never do.
            // The result is true if at least one selected row counts, and false for an empty
            // selection.
            return items.OfType<TableItemCarriageSpeedsWrapperViewModel>().Any(itm => !itm.ItemViewModel.IsUsed && itm.IsMainItem && (itm.ItemViewModel.ItemType == TableItemCarriageSpeedType.Direct || itm.ItemViewModel.ItemType == TableItemCarriageSpeedType.Index) || itm.IsRegionItem);
        }

        protected override void SetParentToItem(TableItemCarriageSpeedsWrapperViewModel newWrapper)
        {
            newWrapper.SetParent(this);
        }

        private bool ItemsFilterDirect(object o)
        {
            var item = o as TableItemCarriageSpeedsWrapperViewModel;
            // Returns false for objects that are not wrappers and for hidden rows; otherwise only
            // Direct items pass.
            return item != null && item.IsVisible && item.ItemViewModel.ItemType == TableItemCarriageSpeedType.Direct;
        }

        private bool ItemsFilterIndex(object o)
        {
            var item = o as TableItemCarriageSpeedsWrapperViewModel;
            // The same check as ItemsFilterDirect, but for Index items.
            return item != null && item.IsVisible && item.ItemViewModel.ItemType == TableItemCarriageSpeedType.Index;
        }

        private void RestoreSelectedIndex()
        {
            if (ListCollectionView != null)
            {
                // Refreshes so the positions match the newly applied filter before moving to the
                // saved one.
                ListCollectionView.Refresh();
                var index = 0;
                switch (SelectedItemType)
                {
                    case TableItemCarriageSpeedType.Direct:
                        index = selectedIndexDirectValues;
                        break;

                    case TableItemCarriageSpeedType.Index:
                        index = selectedIndexIndexValues;
                        break;
                }
                // A saved position of -1, stored when no row was current, leaves the view with no
                // current row.
                ListCollectionView.MoveCurrentToPosition(index);
                // Scrolls only when a grid is attached and a row is actually current.
                if (DataGridControl != null && ListCollectionView.CurrentItem != null)
                {
                    DataGridControl.ScrollIntoView(ListCollectionView.CurrentItem);
                }
            }
        }

        private void SaveLastSelectedIndex()
        {
            if (ListCollectionView != null)
            {
                switch (SelectedItemType)
                {
                    case TableItemCarriageSpeedType.Direct:
                        // IndexOf gives -1 when CurrentItem is null, and that -1 is saved for the
                        // type.
                        selectedIndexDirectValues = ListCollectionView.IndexOf(ListCollectionView.CurrentItem);
                        break;

                    case TableItemCarriageSpeedType.Index:
                        selectedIndexIndexValues = ListCollectionView.IndexOf(ListCollectionView.CurrentItem);
                        break;
                }
            }
        }

        private bool SpezialItemsFilter(object o)
        {
            var item = o as TableItemCarriageSpeedsWrapperViewModel;
            // Hidden rows are left out here as well, so IsVisible affects both grids the same way.
            return item != null && item.IsVisible && (item.ItemViewModel.ItemType == TableItemCarriageSpeedType.MSEC0 || item.ItemViewModel.ItemType == TableItemCarriageSpeedType.MSEC1);
        }

        /// <summary>
        /// Shows or hides the MSEC, region and sub-item toggle columns of the main grid only.
        /// Direct hides all three and Index shows them. Other types change nothing, and
        /// SpezialItemsColumnsSource is never touched here.
        /// </summary>
        private void UpdateColumnVisibililty()
        {
            // First throws if CreateColumns has not added these columns, which is why the
            // constructor calls CreateColumns first.
            var msec = ColumnsSource.First(itm => (CarriageSpeedColumns)itm.ColumnIdentification == CarriageSpeedColumns.MsecIndex);
            var region = ColumnsSource.First(itm => (CarriageSpeedColumns)itm.ColumnIdentification == CarriageSpeedColumns.DesignRegion);
            var shown = ColumnsSource.First(itm => (CarriageSpeedColumns)itm.ColumnIdentification == CarriageSpeedColumns.IsShownSubItems);
            switch (SelectedItemType)
            {
                case TableItemCarriageSpeedType.Direct:
                    msec.ColumnProperties.IsVisible = false;
                    region.ColumnProperties.IsVisible = false;
                    shown.ColumnProperties.IsVisible = false;
                    break;

                case TableItemCarriageSpeedType.Index:
                    msec.ColumnProperties.IsVisible = true;
                    region.ColumnProperties.IsVisible = true;
                    shown.ColumnProperties.IsVisible = true;
                    break;
            }
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Identifies each column through ColumnIdentification; both column sets and
        /// UpdateColumnVisibililty look columns up by these values.
        /// </summary>
        private enum CarriageSpeedColumns
        {
            SortIndex,
            IsShownSubItems,
            IsInGlobalStatus,
            Key,
            MsecIndex,
            DesignRegion,
            ColorPicker,
            Speed,
            Description,
            IsFavorite,
            IsOverwritable,
            IsInSetup
        }

        #endregion
    }
}
