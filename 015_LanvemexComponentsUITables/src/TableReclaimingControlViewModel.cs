/*
 * Drives a WPF data grid for a reclaiming table and shows only one kind of entry at a time, either
 * Direct or Index, through a filtered and sorted ListCollectionView over the base class's
 * InternalItems. The constructor builds the view, passes the table's current items to
 * OnTableBaseItemsChanged as one Add change, then creates the column descriptors and sets column
 * visibility, in that order, because the visibility step looks up columns that CreateColumns adds.
 * Changing SelectedItemType saves the grid position for the old type, swaps the filter, restores
 * the remembered position for the new type and shows or hides the index-only columns. The
 * protected overrides give the base class this table's clipboard copy rules, format names, visible
 * items, new-item creation and wrapper construction.
 */
namespace Lanvemex.Components.UI.Tables
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
    using Lanvemex.Components.UI.Tables.Resources;
    using Lanvemex.Components.ViewModelFactory;

    /// <summary>
    /// Reclaimings table
    /// </summary>
    [HelpTopic(HelpTopicId.TableControl_Reclaiming)]
    public class TableReclaimingControlViewModel :
        TableBaseControlViewModel<ITableRefReclaiming, ITableItemRefReclaiming, ITableItemReclaimingViewModel,
            ITableItemRefNodeReclaiming, ITableItemNodeReclaimingViewModel, TableItemReclaimingsWrapperViewModel>
    {
        /// <summary>
        /// Grid this view model serves; it is only set through DataGridControl, which also hands
        /// the grid the delete callback, and RestoreSelectedIndex uses it to scroll the restored
        /// row into view.
        /// </summary>
        private TableDataGridBase dataGridControl;

        /// <summary>
        /// Remembered view position for the Direct type, written by SaveLastSelectedIndex when
        /// leaving that type; it starts at zero, so the first switch to Direct moves to the first
        /// row.
        /// </summary>
        private int selectedIndexDirectValues;

        /// <summary>
        /// Remembered view position for the Index type, kept separately so each type returns to its
        /// own row; it also starts at zero.
        /// </summary>
        private int selectedIndexIndexValues;

        /// <summary>
        /// Starts as Index, which matches the ItemsFilterIndex filter set in the constructor; the
        /// two must agree, because the setter is what swaps filters and it is not run for the
        /// initial value.
        /// </summary>
        private TableItemReclaimingType selectedItemType = TableItemReclaimingType.Index;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableReclaimingControlViewModel"/> class
        /// </summary>
        /// <param name="tableBaseViewModel">Viewmodel of the underlining table element</param>
        public TableReclaimingControlViewModel(ITableReclaimingViewModel tableBaseViewModel)
            : base(tableBaseViewModel)
        {
            // The initial filter is the Index filter, to match the default selectedItemType.
            this.ListCollectionView = new ListCollectionView(this.InternalItems) { Filter = this.ItemsFilterIndex };
            // Rows are sorted by SortIndex first; rows with equal SortIndex are then ordered by
            // the index of their current node's design region.
            this.ListCollectionView.SortDescriptions.Add(
                new SortDescription(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex), ListSortDirection.Ascending));
            this.ListCollectionView.SortDescriptions.Add(new SortDescription(
                Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index),
                ListSortDirection.Ascending));

            // Live sorting is only turned on when the view supports it; then an edit to either
            // sort key moves the row without a full Refresh.
            if (this.ListCollectionView.CanChangeLiveSorting)
            {
                this.ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex));
                this.ListCollectionView.LiveSortingProperties.Add(
                    Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index));
                this.ListCollectionView.IsLiveSorting = true;
            }

            // Live filtering on IsVisible lets rows drop out or reappear when that flag changes;
            // ItemType is not a live property, so a row whose type changes is only refiltered on a
            // Refresh.
            if (this.ListCollectionView.CanChangeLiveFiltering)
            {
                this.ListCollectionView.LiveFilteringProperties.Add(Property.NameOf(() => DummyItem.IsVisible));
                this.ListCollectionView.IsLiveFiltering = true;
            }

            // Seeds the wrappers for items the table already holds by replaying them as a single
            // Add change, so they go through the same path as items added later.
            this.OnTableBaseItemsChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, this.TableBaseViewModel.Items));
            // Columns must exist before UpdateColumnVisibililty, which looks up three of them with
            // First.
            this.CreateColumns();
            this.UpdateColumnVisibililty();
        }

        /// <summary>
        /// Identifies each column descriptor through its ColumnIdentification;
        /// UpdateColumnVisibililty casts that value back to find columns. The member order here is
        /// not the display order, which follows the Add calls in CreateColumns.
        /// </summary>
        private enum ReclaimingColumns
        {
            SortIndex,

            IsShownSubItems,

            Key,

            PnpIndex,

            DesignRegion,

            ColorPicker,

            Description,

            Value,

            IsFavorite,

            IsOverwritable,

            IsSintral,

            IsInGlobalStatusFront,

            IsInGlobalStatusRear
        }

        /// <summary>
        /// Gets or sets the DataGridControl of a <see cref="TableReclaimingControlViewModel" />
        /// </summary>
        public TableDataGridBase DataGridControl
        {
            get => this.dataGridControl;
            set
            {
                // Assigning the same grid again does nothing, so the callback is not re-wired.
                if (!object.Equals(this.DataGridControl, value))
                {
                    this.dataGridControl = value;
                    // Passes the base class's PreviewDeleteItems to the grid so that deletions
                    // started in the grid reach this view model first.
                    this.dataGridControl.PreviewDeleteItems = this.PreviewDeleteItems;
                }
            }
        }

        /// <summary>
        /// Gets the region items of a pattern data
        /// </summary>
        /// <value>Design region viewmodels as <see cref="IEnumerable{IDesignRegionViewModel}" /></value>
        public IEnumerable<IDesignRegionViewModel> DesignRegionItems =>
            this.PatternDataViewModel != null ? this.PatternDataViewModel.DesignRegionViewModelCollection.OrderBy(itm => itm.Index)
                : new List<IDesignRegionViewModel>();

        /// <summary>
        /// Gets the listcollectionview for control
        /// </summary>
        /// <value>Instance of the <see cref="ListCollectionView" /></value>
        public ListCollectionView ListCollectionView { get; }

        /// <summary>
        /// Gets the PatternDataViewModel of the TableViewModel
        /// </summary>
        /// <value>PatternDataViewModel as <see cref="IPatternDataViewModel" /></value>
        public IPatternDataViewModel PatternDataViewModel
        {
            get
            {
                // The owning pattern is reached through the data table's Presenter; when that is
                // not an IPatternData, the property returns null, and DesignRegionItems then
                // yields an empty list instead of region view models.
                var ownerPattern = this.TableBaseViewModel.DataTable.Presenter as IPatternData;
                // The view model is fetched from the factory on every read, not cached here.
                return ownerPattern != null ? ViewModel.Factory.GetPatternDataViewModel(ownerPattern) : null;
            }
        }

        /// <summary>
        /// Gets or sets the selected item type
        /// </summary>
        /// <value>SelectedItemType as <see cref="TableItemReclaimingType" /></value>
        public TableItemReclaimingType SelectedItemType
        {
            get => this.selectedItemType;

            set
            {
                // Setting the current type again is a no-op, so the saved positions and the filter
                // stay untouched.
                if (this.SelectedItemType != value)
                {
                    // Must run before the field changes, because SaveLastSelectedIndex picks its
                    // target slot from SelectedItemType; after the change it would overwrite the
                    // slot of the new type.
                    this.SaveLastSelectedIndex();
                    this.selectedItemType = value;
                    // Any value other than Direct or Index keeps the previous filter.
                    switch (this.SelectedItemType)
                    {
                        case TableItemReclaimingType.Direct:
                            this.ListCollectionView.Filter = this.ItemsFilterDirect;
                            break;
                        case TableItemReclaimingType.Index:
                            this.ListCollectionView.Filter = this.ItemsFilterIndex;
                            break;
                        default:
                            break;
                    }

                    // Runs after the filter swap, because it refreshes the view and positions it
                    // within the newly filtered rows.
                    this.RestoreSelectedIndex();
                    this.UpdateColumnVisibililty();
                    // The notification is raised last, so bindings see the new filter, position
                    // and column visibility together.
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Generate columns and header
        /// </summary>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502",
            Justification = "Viewmodels are build in part with settings that cause this message")]
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1506",
            Justification = "Viewmodels are build in part with settings that cause this message")]
        internal override sealed void CreateColumns()
        {
            // Descriptors are added to ColumnsSource in display order, each tagged with its
            // ReclaimingColumns value. SortIndex is a whole number editable from 1 up to the row's
            // MaxSortIndex in steps of 1, cannot be empty, and appears only on main item rows.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(ReclaimingColumns.SortIndex)
                                   {
                                       Binding = Property.NameOf(() => DummyItem.SortIndex),
                                       DecimalPlaces = 0,
                                       CanBeNull = false,
                                       MaxValueBindingPath = Property.NameOf(() => DummyItem.MaxSortIndex),
                                       MinValue = 1,
                                       StepSize = 1,
                                       CellProperties = { HorizontalAlignment = HorizontalAlignment.Right, IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem) },
                                       ColumnProperties =
                                       {
                                           IsAvailableInHeaderContextMenu = false,
                                           HeaderIconResource = "Dummy16",
                                           TranslationToolTipKey = "TableBaseControlViewModel_SortIndexColumn_ToolTip"
                                       }
                                   });
            // Toggle for showing a row's sub items; it can only be clicked when the row has sub
            // items that can be shown, and it cannot be resized or sorted.
            this.ColumnsSource.Add(new ShowSubItemsColumnPropertyWrapper(ReclaimingColumns.IsShownSubItems)
                                   {
                                       Binding = Property.NameOf(() => DummyItem.IsShownSubItems),
                                       CellProperties =
                                       {
                                           IsEnabledBindingPath = Property.NameOf(() => DummyItem.HasShowAbleSubItems)
                                       },
                                       ColumnProperties =
                                       {
                                           IsAvailableInHeaderContextMenu = false,
                                           CanUserResize = false,
                                           CanUserSort = false,
                                           TranslationToolTipKey = "TableBaseControlViewModel_ShowHideRegionColumn_ToolTip"
                                       }
                                   });
            // Front global status flag, shown and editable only on main item rows and left out of
            // the header context menu.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(ReclaimingColumns.IsInGlobalStatusFront)
                                   {
                                       Binding = Property.NameOf(() => DummyItem.IsInGlobalStatusFront),
                                       IconResource = "GsAttributeFront16",
                                       CellProperties = { IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem), IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem) },
                                       ColumnProperties =
                                       {
                                           IsAvailableInHeaderContextMenu = false,
                                           CanUserResize = false,
                                           CanUserSort = false,
                                           HeaderIconResource = "GsAttributeFront16",
                                           TranslationToolTipKey = "GlobalStateFrontTooltipTables"
                                       }
                                   });
            // Rear global status flag, with the same main-row-only visibility and editing as the
            // front flag.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(ReclaimingColumns.IsInGlobalStatusRear)
                                   {
                                       Binding = Property.NameOf(() => DummyItem.IsInGlobalStatusRear),
                                       IconResource = "GsAttributeRear16",
                                       CellProperties = { IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem), IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem) },
                                       ColumnProperties =
                                       {
                                           IsAvailableInHeaderContextMenu = false,
                                           CanUserResize = false,
                                           CanUserSort = false,
                                           HeaderIconResource = "GsAttributeRear16",
                                           TranslationToolTipKey = "GlobalStateRearTooltipTables"
                                       }
                                   });
            // Read-only key column on main rows; its starting visibility comes from
            // IsKeyColumnShown, and it is not offered in the header context menu, so users cannot
            // toggle it there.
            this.ColumnsSource.Add(new TextColumnPropertyWrapper(ReclaimingColumns.Key)
                                   {
                                       Binding = Property.NameOf(() => DummyItem.ItemViewModel.Key),
                                       CellProperties =
                                       {
                                           CanUserEdit = false,
                                           IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                                       },
                                       ColumnProperties =
                                       {
                                           IsAvailableInHeaderContextMenu = false,
                                           IsVisible = this.IsKeyColumnShown,
                                           LocalizedName = "KEY",
                                           TranslationToolTipKey = "Key"
                                       }
                                   });
            // PnpIndex accepts whole numbers from 1 to 100 and may be cleared only when the row's
            // IsNotUsedInSintralFunction is true. It is shown only on main rows, and
            // UpdateColumnVisibililty hides the whole column for the Direct type.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(ReclaimingColumns.PnpIndex)
                                   {
                                       Binding = Property.NameOf(() => DummyItem.ItemViewModel.PnpIndex),
                                       DecimalPlaces = 0,
                                       CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsNotUsedInSintralFunction)),
                                       MaxValue = 100,
                                       MinValue = 1,
                                       StepSize = 1,
                                       CellProperties = { HorizontalAlignment = HorizontalAlignment.Right, IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem) },
                                       ColumnProperties =
                                       {
                                           IsAvailableInHeaderContextMenu = false,
                                           TranslationKey = "PNPIndexHeaderTables",
                                           TranslationToolTipKey = "PNPIndexTooltipTables",
                                       }
                                   });
            // Design region cell drawn by a named data template with its own tooltip template,
            // fixed at 22 units wide, and enabled and visible only on region rows; it is hidden
            // entirely for the Direct type.
            this.ColumnsSource.Add(new CustomTemplateColumnPropertyWrapper(ReclaimingColumns.DesignRegion)
                                   {
                                       CustomDataTemplate = "DesignRegionDataTemplate",
                                       CellProperties =
                                       {
                                           IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsRegionItem),
                                           IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsRegionItem),
                                           ToolTipDataTemplate = "DesignRegionToolTipTemplate"
                                       },
                                       ColumnProperties =
                                       {
                                           IsAvailableInHeaderContextMenu = false,
                                           HeaderIconResource = "RegionManagerRibbonCommand16",
                                           TranslationToolTipKey = "TableBaseControlViewModel_RegionColumn_ToolTip",
                                           Width = new DataGridLength(22)
                                       }
                                   });
            // Color picker drawn by a button template with a popup template, using empty binding
            // paths rather than a property name; it has a fixed 34-unit width and is active only
            // on main rows.
            this.ColumnsSource.Add(new PopupButtonColumnPropertyWrapper(ReclaimingColumns.ColorPicker)
                                   {
                                       Binding = string.Empty,
                                       CustomDataTemplateRef = PopupButtonResource.ColorPickerParameterDataTemplate,
                                       PopupTemplateRef = PopupButtonResource.ColorPickerParameterPopupDataTemplate,
                                       PopupContentBindingPath = string.Empty,
                                       CellProperties =
                                       {
                                           IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                                           IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                                       },
                                       ColumnProperties =
                                       {
                                           IsAvailableInHeaderContextMenu = false,
                                           CanUserResize = false,
                                           TranslationToolTipKey = "ColorTooltipTables",
                                           Width = new DataGridLength(34)
                                       }
                                   });
            // Value of the row's current node, so on a region row it edits that region's node. It
            // has one decimal place, steps of 0.1, the "0.0" display format and the range from
            // ValueRanges, and it may be cleared only on region rows.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(ReclaimingColumns.Value)
                                   {
                                       Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.Value),
                                       DecimalPlaces = 1,
                                       CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                                       MaxValue = ValueRanges.Table_Reclaiming_Value_MaxValue,
                                       MinValue = ValueRanges.Table_Reclaiming_Value_MinValue,
                                       StepSize = 0.1,
                                       StringFormat = "0.0",
                                       CellProperties = { HorizontalAlignment = HorizontalAlignment.Right },
                                       ColumnProperties =
                                       {
                                           TranslationKey = "PNPValueHeaderTables",
                                           TranslationToolTipKey = "PNPValueTooltipTables"
                                       }
                                   });
            // Description of the current node, shown on every row, so the same column edits the
            // main node or a region node depending on the row.
            this.ColumnsSource.Add(new TextColumnPropertyWrapper(ReclaimingColumns.Description)
                                   {
                                       Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.Description),
                                       ColumnProperties =
                                       {
                                           TranslationKey = "DescriptionHeaderTables",
                                           TranslationToolTipKey = "DescriptionTooltipTables"
                                       }
                                   });
            // Favorite flag stored on the item; it is editable and sortable, but shown only on
            // main rows.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(ReclaimingColumns.IsFavorite)
                                   {
                                       Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsFavorite),
                                       CellProperties =
                                       {
                                           CanUserEdit = true,
                                           IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                                       },
                                       ColumnProperties =
                                       {
                                           CanUserResize = false,
                                           CanUserSort = true,
                                           TranslationKey = "FColHeaderTables",
                                           TranslationToolTipKey = "FColTooltipTables"
                                       }
                                   });
            // Overwritable flag stored on the item, with the same main-row-only, editable and
            // sortable setup as the favorite flag.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(ReclaimingColumns.IsOverwritable)
                                   {
                                       Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsOverwritable),
                                       CellProperties =
                                       {
                                           CanUserEdit = true,
                                           IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                                       },
                                       ColumnProperties =
                                       {
                                           CanUserResize = false,
                                           CanUserSort = true,
                                           TranslationKey = "OColHeaderTables",
                                           TranslationToolTipKey = "OColTooltipTables"
                                       }
                                   });
            // The column named IsSintral is bound to the item's IsInSetup property; like the other
            // flags, it is editable and sortable and shown only on main rows.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(ReclaimingColumns.IsSintral)
                                   {
                                       Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsInSetup),
                                       CellProperties = { CanUserEdit = true, IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem) },
                                       ColumnProperties =
                                       {
                                           CanUserResize = false,
                                           CanUserSort = true,
                                           TranslationKey = "SColHeaderTables",
                                           TranslationToolTipKey = "SColTooltipTables"
                                       }
                                   });
        }

        /// <summary>
        /// Copy an item from a clipboardvalue to the mainitem
        /// </summary>
        /// <param name="clipboardItem">ItemViewModel from clipboard as <see cref="ITableItemRefReclaiming" /></param>
        /// <param name="wrapperItem">Item wrapper that will be updated as <see cref="TableItemReclaimingsWrapperViewModel" /></param>
        protected override void CopyItemToMainItem(ITableItemRefReclaiming clipboardItem, TableItemReclaimingsWrapperViewModel wrapperItem)
        {
            // Copies the item-level fields and the main node's description and value; the key,
            // sort index, item type and global status flags of the target stay as they were.
            wrapperItem.ItemViewModel.PnpIndex = clipboardItem.PnpIndex;
            // The clipboard stores an item color object; only its Color is assigned.
            wrapperItem.ItemViewModel.Color = clipboardItem.ItemColor.Color;
            wrapperItem.CurrentNodeViewModel.Description = clipboardItem.MainNode.Description;
            wrapperItem.CurrentNodeViewModel.Value = clipboardItem.MainNode.Value;
            wrapperItem.ItemViewModel.IsFavorite = clipboardItem.IsFavorite;
            wrapperItem.ItemViewModel.IsOverwritable = clipboardItem.IsOverwritable;
            wrapperItem.ItemViewModel.IsInSetup = clipboardItem.IsInSetup;
        }

        /// <summary>
        /// Copy an item from a clipboardvalue to the active region
        /// </summary>
        /// <param name="clipboardItem">ItemViewModel from clipboard as <see cref="ITableItemRefReclaiming" /></param>
        /// <param name="wrapperItem">Item wrapper that will be updated as <see cref="TableItemReclaimingsWrapperViewModel" /></param>
        /// <param name="regionKey">CurentlyActive region as <see cref="ushort" /></param>
        protected override void CopyItemToRegionItem(
            ITableItemRefReclaiming clipboardItem,
            TableItemReclaimingsWrapperViewModel wrapperItem,
            ushort regionKey)
        {
            // Takes the clipboard node whose region key equals the active region; First throws
            // InvalidOperationException when the clipboard item has no node for that region.
            var regionItem = clipboardItem.Nodes.First(itm => itm.RegionKey.Key == regionKey);
            // Only description and value are region-specific, so only these two are copied to a
            // region row.
            wrapperItem.CurrentNodeViewModel.Description = regionItem.Description;
            wrapperItem.CurrentNodeViewModel.Value = regionItem.Value;
        }

        /// <summary>
        /// Get the copypaste format
        /// </summary>
        /// <remarks>The format depens the items and wrapper</remarks>
        /// <param name="wrapperType">Wrappertype as <see cref="WrapperType" /></param>
        /// <returns>Format string as <see cref="string" /></returns>
        protected override string GetCopyPasteFormat(WrapperType wrapperType)
        {
            // Each item type and wrapper kind gets its own format name, so Direct and Index data,
            // and main and region data, are stored under different clipboard formats. For example,
            // Index with RegionItem gives "TableReclaimingIndexRegionNode".
            switch (this.SelectedItemType)
            {
                case TableItemReclaimingType.Direct:
                    switch (wrapperType)
                    {
                        case WrapperType.MainItem:
                            return "TableReclaimingDirect";
                        case WrapperType.RegionItem:
                            return "TableReclaimingDirectRegionNode";
                    }

                    break;
                case TableItemReclaimingType.Index:
                    switch (wrapperType)
                    {
                        case WrapperType.MainItem:
                            return "TableReclaimingIndex";
                        case WrapperType.RegionItem:
                            return "TableReclaimingIndexRegionNode";
                    }

                    break;
            }

            // Reached for any other item type or wrapper kind, which then has no copy-paste
            // format.
            return null;
        }

        /// <summary>
        /// Get all visible items of the control
        /// </summary>
        /// <returns>Visible wrapper items as <see cref="IList{TableItemReclaimingsWrapperViewModel}" /></returns>
        protected override IList<TableItemReclaimingsWrapperViewModel> GetVisibleItems()
        {
            // Applies the same test as the active filter, but reads InternalItems directly, so the
            // list comes in InternalItems order and not in the view's sorted order.
            return (from itm in this.InternalItems
                    where itm.IsVisible && itm.ItemViewModel.ItemType == this.SelectedItemType
                    select itm).ToList();
        }

        /// <summary>
        /// Command logic for adding a item
        /// </summary>
        protected override void OnAddItemCommandExecute()
        {
            // The new item is stamped with the selected type before it is added, so it passes the
            // active filter and appears in the current view.
            var newItem = this.TableBaseViewModel.CreateItem();
            newItem.ItemType = this.SelectedItemType;
            this.TableBaseViewModel.AddItem(newItem);
        }

        /// <summary>
        /// Is calles if a new item/wrapper is added
        /// </summary>
        /// <remarks>This method should be overriden thus the DrawItem has the correct type</remarks>
        /// <param name="newItem">Tableitem as <see cref="ITableItemReclaimingViewModel" /></param>
        /// <param name="currentNode">CurrentlyActvieRegion as <see cref="ITableItemNodeReclaimingViewModel" /></param>
        /// <returns>Wrapper viewmodel as <see cref="TableItemReclaimingsWrapperViewModel" /></returns>
        protected override TableItemReclaimingsWrapperViewModel OnItemAdded(ITableItemReclaimingViewModel newItem, ITableItemNodeReclaimingViewModel currentNode)
        {
            // A node that is the item's main node gets a main-item wrapper; any other node gets a
            // region wrapper that keeps that node as its current node.
            return newItem.MainNodeViewModel == currentNode ? new TableItemReclaimingsWrapperViewModel(this, newItem) : new TableItemReclaimingsWrapperViewModel(this, newItem, currentNode);
        }

        /// <summary>
        /// Sets the parent and update the tables main item
        /// </summary>
        /// <param name="newWrapper">ItemViewModel as <see cref="TableItemReclaimingsWrapperViewModel" /></param>
        protected override void SetParentToItem(TableItemReclaimingsWrapperViewModel newWrapper)
        {
            // Attaches the wrapper to this view model, which is the object the wrappers are
            // constructed with in OnItemAdded.
            newWrapper.SetParent(this);
        }

        /// <summary>
        /// Filter for the collectionverw if a given indextype is selected
        /// </summary>
        private bool ItemsFilterDirect(object o)
        {
            // Accepts only wrappers that are visible and of the Direct type; any other object, or
            // a hidden row, is filtered out.
            return o is TableItemReclaimingsWrapperViewModel vm && vm.IsVisible && vm.ItemViewModel.ItemType == TableItemReclaimingType.Direct;
        }

        /// <summary>
        /// Filter for the collectionverw if a given indextype is selected
        /// </summary>
        private bool ItemsFilterIndex(object o)
        {
            // Same test as ItemsFilterDirect, but for the Index type; it is also the filter set in
            // the constructor.
            return o is TableItemReclaimingsWrapperViewModel vm && vm.IsVisible && vm.ItemViewModel.ItemType == TableItemReclaimingType.Index;
        }

        /// <summary>
        /// Restore the index for the last selected itemtype
        /// </summary>
        private void RestoreSelectedIndex()
        {
            if (this.ListCollectionView != null)
            {
                // Refreshes first so the new filter and sort are applied before positions are
                // counted.
                this.ListCollectionView.Refresh();

                // Stays zero for a type other than Direct or Index, which moves to the first row.
                int lastSelectedIndex = 0;
                switch (this.SelectedItemType)
                {
                    case TableItemReclaimingType.Direct:
                        lastSelectedIndex = this.selectedIndexDirectValues;
                        break;
                    case TableItemReclaimingType.Index:
                        lastSelectedIndex = this.selectedIndexIndexValues;
                        break;
                    default: break;
                }

                // Positions are indexes in the filtered, sorted view. For example, if row 3 was
                // current while showing Index, a switch to Direct and back moves to row 3 again. A
                // saved -1, from having no current item, leaves the view before the first row.
                this.ListCollectionView.MoveCurrentToPosition(lastSelectedIndex);
                // Scrolling needs both an attached grid and an actual current item; the second
                // check fails after a move to -1 or to an empty view.
                if (this.DataGridControl != null && this.ListCollectionView.CurrentItem != null)
                {
                    this.DataGridControl.ScrollIntoView(this.ListCollectionView.CurrentItem);
                }
            }
        }

        /// <summary>
        /// Save the last selected index for the given itfemtype
        /// </summary>
        private void SaveLastSelectedIndex()
        {
            // Stores the current item's index in the filtered view for the type that is still
            // selected; IndexOf returns -1 when nothing is current.
            if (this.ListCollectionView != null)
            {
                switch (this.SelectedItemType)
                {
                    case TableItemReclaimingType.Direct:
                        this.selectedIndexDirectValues = this.ListCollectionView.IndexOf(this.ListCollectionView.CurrentItem);
                        break;
                    case TableItemReclaimingType.Index:
                        this.selectedIndexIndexValues = this.ListCollectionView.IndexOf(this.ListCollectionView.CurrentItem);
                        break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Update column visibility
        /// </summary>
        private void UpdateColumnVisibililty()
        {
            // These lookups use First, so the columns must already be in ColumnsSource; this is
            // why the constructor calls CreateColumns first.
            var idxCol = this.ColumnsSource.First(itm => (ReclaimingColumns)itm.ColumnIdentification == ReclaimingColumns.PnpIndex);
            var regionCol = this.ColumnsSource.First(itm => (ReclaimingColumns)itm.ColumnIdentification == ReclaimingColumns.DesignRegion);
            var subItemsCol = this.ColumnsSource.First(itm => (ReclaimingColumns)itm.ColumnIdentification == ReclaimingColumns.IsShownSubItems);

            // Direct rows have no PnpIndex, design region or sub-item columns, so all three are
            // hidden, and Index shows them again. Other columns are not touched, and any other
            // type leaves the current visibility as it is.
            switch (this.SelectedItemType)
            {
                case TableItemReclaimingType.Direct:
                    idxCol.ColumnProperties.IsVisible = false;
                    regionCol.ColumnProperties.IsVisible = false;
                    subItemsCol.ColumnProperties.IsVisible = false;
                    break;
                case TableItemReclaimingType.Index:
                    idxCol.ColumnProperties.IsVisible = true;
                    regionCol.ColumnProperties.IsVisible = true;
                    subItemsCol.ColumnProperties.IsVisible = true;
                    break;
                default:
                    break;
            }
        }
    }
}
