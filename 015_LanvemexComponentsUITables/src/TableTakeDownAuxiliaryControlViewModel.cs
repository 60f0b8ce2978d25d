/*
 * Drives a data grid of take-down auxiliary table items, showing either the Direct or the Index
 * items through one ListCollectionView over the base class's InternalItems. The constructor sets
 * up that view with the Index filter and a two-level sort, turns on live sorting and filtering
 * where the view allows it, and passes in the existing items. It then builds the column set and
 * applies the column visibility for the starting type. Setting SelectedItemType swaps the filter,
 * saves and restores the current row per type, and shows or hides three type-specific columns. The
 * copy and paste overrides pick a clipboard format name by item type and wrapper kind, and copy
 * clipboard values into main-item or region wrappers.
 */
namespace Lanvemex.Components.UI.Tables
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
    using Lanvemex.Components.UI.Tables.Resources;
    using Lanvemex.Components.ViewModelFactory;

    #endregion Usings

    #region Type-Declarations

    /// <summary>
    /// Table takedown auxiliary for PlugIn - User controls
    /// </summary>
    [HelpTopic(HelpTopicId.TableControl_TakeDownAuxiliary)]
    public class TableTakeDownAuxiliaryControlViewModel :
        TableBaseControlViewModel<
        ITableRefTakeDownAuxiliary,
        ITableItemRefTakeDownAuxiliary,
        ITableItemTakeDownAuxiliaryViewModel,
        ITableItemRefNodeTakeDownAuxiliary,
        ITableItemNodeTakeDownAuxiliaryViewModel,
        TableItemTakeDownAuxiliarysWrapperViewModel>
    {
        #region Fields

        /// <summary>
        /// DataGrid Control
        /// </summary>
        private TableDataGridBase dataGridControl = null;

        /// <summary>
        /// Holding selected index direct value on switching
        /// </summary>
        private Int32 selectedIndexDirectValues = 0;

        /// <summary>
        /// Holding selected index index value on switching
        /// </summary>
        private Int32 selectedIndexIndexValues = 0;

        /// <summary>
        /// The currently selected item type
        /// </summary>
        private TableItemTakeDownAuxiliaryType selectedItemType = TableItemTakeDownAuxiliaryType.Index;

        #endregion Fields

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TableTakeDownAuxiliaryControlViewModel"/> class.
        /// </summary>
        /// <param name="tableBaseViewModel">The table base view model.</param>
        public TableTakeDownAuxiliaryControlViewModel(ITableTakeDownAuxiliaryViewModel tableBaseViewModel)
            : base(tableBaseViewModel)
        {
            // The view wraps InternalItems, and the filter and sorting set up next act on this
            // view only. InternalItems itself keeps every wrapper of both types, visible or not.
            this.ListCollectionView = new ListCollectionView(this.InternalItems);

            // The starting filter must match the field default of selectedItemType (Index).
            // SelectedItemType only swaps filters when the value changes, so a mismatch would
            // persist until the first real switch.
            this.ListCollectionView.Filter = this.ItemsFilterIndex;

            // Rows are ordered by the item's SortIndex. Rows that share a SortIndex are then
            // ordered by the design region index of their current node.
            this.ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => this.DummyItem.ItemViewModel.SortIndex), ListSortDirection.Ascending));
            this.ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index), ListSortDirection.Ascending));

            // Live sorting is enabled only when the view reports it can be. Without it, edits to
            // SortIndex or the region index do not reorder rows until the view is refreshed, for
            // example by RestoreSelectedIndex.
            if (this.ListCollectionView.CanChangeLiveSorting)
            {
                this.ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => this.DummyItem.ItemViewModel.SortIndex));
                this.ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index));
                this.ListCollectionView.IsLiveSorting = true;
            }

            // Only IsVisible is a live filtering property, so rows appear or disappear as it
            // changes. ItemType is not live-filtered, so a changed ItemType takes effect only when
            // the filter is reassigned or the view is refreshed.
            if (this.ListCollectionView.CanChangeLiveFiltering)
            {
                this.ListCollectionView.LiveFilteringProperties.Add(Property.NameOf(() => this.DummyItem.IsVisible));
                this.ListCollectionView.IsLiveFiltering = true;
            }

            // Hands the table base view model's current items to OnTableBaseItemsChanged as one
            // Add change, so items that already exist go through the same path as items added
            // later. It runs after the filter and sorting are set, so the new wrappers land in a
            // configured view.
            this.OnTableBaseItemsChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, this.TableBaseViewModel.Items));

            // The columns must exist before the next call. UpdateColumnVisibililty looks up the
            // WPFIndex, DesignRegion and IsShownSubItems columns with First, which throws
            // InvalidOperationException if any of them is missing.
            this.CreateColumns(); // Create target column model

            // Applies the visibility for the starting Index type, which shows all three
            // type-specific columns.
            this.UpdateColumnVisibililty();
        }

        #endregion Constructors and Destructor

        #region Enumerations

        /// <summary>
        /// Contains Column identifications.
        /// </summary>
        private enum TakeDownAuxiliaryColumns
        {
            /// <summary>
            /// Sort index
            /// </summary>
            SortIndex = 0,

            /// <summary>
            /// Is shown subitems
            /// </summary>
            IsShownSubItems,

            /// <summary>
            /// Is in global status
            /// </summary>
            IsInGlobalStatus,

            /// <summary>
            /// The Key column
            /// </summary>
            Key,

            /// <summary>
            /// WPFIndex
            /// </summary>
            WPFIndex,

            /// <summary>
            /// Design region index
            /// </summary>
            DesignRegion,

            /// <summary>
            /// Color picker
            /// </summary>
            ColorPicker,

            /// <summary>
            /// Description
            /// </summary>
            Description,

            /// <summary>
            /// Opening to be made in Takedown Auxiliary
            /// </summary>
            TakeDownAuxiliaryOpenInstruction,

            /// <summary>
            /// Rotation speed
            /// </summary>
            RotationSpeed,

            /// <summary>
            /// Detection pressure
            /// </summary>
            Pressure,

            /// <summary>
            /// System number
            /// </summary>
            SystemNumber,

            /// <summary>
            /// Favorite
            /// </summary>
            IsFavorite,

            /// <summary>
            /// Overwriteable
            /// </summary>
            IsOverwritable,

            /// <summary>
            /// Is sintral value
            /// </summary>
            IsSintral,
        }

        #endregion Enumerations

        #region Properties, Indexers

        /// <summary>
        /// Gets or sets the data grid control.
        /// </summary>
        /// <value>
        /// The data grid control.
        /// </value>
        public TableDataGridBase DataGridControl
        {
            get
            {
                return this.dataGridControl;
            }

            set
            {
                // Nothing happens when the same control is assigned again. When the value changes,
                // the new value must be non-null, because its PreviewDeleteItems is set right
                // away.
                if (!Object.Equals(this.DataGridControl, value))
                {
                    this.dataGridControl = value;
                    // Gives the new control this view model's PreviewDeleteItems. A previously
                    // assigned control keeps its own assignment, since nothing clears it here.
                    this.dataGridControl.PreviewDeleteItems = this.PreviewDeleteItems;
                }
            }
        }

        /// <summary>
        /// Gets the design region items.
        /// </summary>
        /// <value>
        /// The design region items.
        /// </value>
        public IEnumerable<IDesignRegionViewModel> DesignRegionItems
        {
            get
            {
                // Reads PatternDataViewModel twice, and each read repeats the cast and the factory
                // call. When the presenter is not pattern data, bindings get an empty list instead
                // of null. Otherwise regions come back in ascending Index order.
                if (this.PatternDataViewModel != null)
                {
                    return this.PatternDataViewModel.DesignRegionViewModelCollection.OrderBy(itm => itm.Index);
                }
                else
                {
                    return new List<IDesignRegionViewModel>();
                }
            }
        }

        /// <summary>
        /// Gets the list collection view.
        /// </summary>
        /// <value>
        /// The list collection view.
        /// </value>
        public ListCollectionView ListCollectionView
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the pattern data view model.
        /// </summary>
        /// <value>
        /// The pattern data view model.
        /// </value>
        public IPatternDataViewModel PatternDataViewModel
        {
            get
            {
                // Nothing is cached. Every read casts the current presenter again, and any
                // presenter that does not implement IPatternData yields null.
                var patternData = this.TableBaseViewModel.DataTable.Presenter as Data.PatternData.Pattern.IPatternData;
                if (patternData != null)
                {
                    return ViewModelFactory.ViewModel.Factory.GetPatternDataViewModel(patternData);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the selected item.
        /// </summary>
        /// <value>
        /// The type of the selected item.
        /// </value>
        public TableItemTakeDownAuxiliaryType SelectedItemType
        {
            get
            {
                return this.selectedItemType;
            }

            set
            {
                // Assigning the current type again is a no-op, so no position is saved or restored
                // and no change is raised.
                if (this.SelectedItemType != value)
                {
                    // The save must come before the field is assigned. SaveLastSelectedIndex picks
                    // its storage slot from the current SelectedItemType, so swapping the order
                    // would store the old type's position in the new type's slot.
                    this.SaveLastSelectedIndex();

                    this.selectedItemType = value;
                    switch (this.SelectedItemType)
                    {
                        case TableItemTakeDownAuxiliaryType.Direct:
                            // Assigning Filter makes the WPF view re-evaluate every item against
                            // the new predicate.
                            this.ListCollectionView.Filter = this.ItemsFilterDirect;
                            break;
                        case TableItemTakeDownAuxiliaryType.Index:
                            this.ListCollectionView.Filter = this.ItemsFilterIndex;
                            break;
                    }

                    // Runs after the filter swap, so the restored position counts rows in the
                    // newly filtered and sorted view. For example, if the Index view is at row 3
                    // and the type switches to Direct, 3 is stored for Index and Direct's stored
                    // value (0 at first) becomes current.
                    this.RestoreSelectedIndex();

                    // Column visibility is updated before the change is raised, so listeners
                    // already see a view and columns that match the new type.
                    this.UpdateColumnVisibililty();

                    this.OnAutoPropertyChanged();
                }
            }
        }

        #endregion Properties, Indexers

        #region Methods

        #region Overrides

        /// <summary>
        /// Initializes the table columns
        /// </summary>
        internal sealed override void CreateColumns()
        {
            // Columns are added in display order. Later lookups find them by ColumnIdentification
            // rather than by position. The sort index column accepts whole numbers from 1 up to
            // the row's MaxSortIndex, never accepts null, and is visible only on main-item rows.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownAuxiliaryColumns.SortIndex) { Binding = Property.NameOf(() => this.DummyItem.SortIndex), DecimalPlaces = 0, CanBeNull = false, MaxValueBindingPath = Property.NameOf(() => this.DummyItem.MaxSortIndex), MinValue = 1, StepSize = 1, CellProperties = { HorizontalAlignment = HorizontalAlignment.Right, IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem) }, ColumnProperties = { IsAvailableInHeaderContextMenu = false, HeaderIconResource = "Dummy16", TranslationToolTipKey = "TableBaseControlViewModel_SortIndexColumn_ToolTip" } });
            // The show-subitems toggle is enabled only for rows whose HasShowAbleSubItems is true.
            // It cannot be resized or sorted, and it is hidden for the Direct type.
            this.ColumnsSource.Add(new ShowSubItemsColumnPropertyWrapper(TakeDownAuxiliaryColumns.IsShownSubItems) { Binding = Property.NameOf(() => this.DummyItem.IsShownSubItems), CellProperties = { IsEnabledBindingPath = Property.NameOf(() => this.DummyItem.HasShowAbleSubItems) }, ColumnProperties = { IsAvailableInHeaderContextMenu = false, CanUserResize = false, CanUserSort = false, TranslationToolTipKey = "TableBaseControlViewModel_ShowHideRegionColumn_ToolTip" } });
            // The global status checkbox is both visible and editable only on main-item rows, so
            // region rows show an empty cell.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(TakeDownAuxiliaryColumns.IsInGlobalStatus) { Binding = Property.NameOf(() => this.DummyItem.IsInGlobalStatus), IconResource = "GsAttributeBoth16", CellProperties = { IsEnabledBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem), IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem) }, ColumnProperties = { IsAvailableInHeaderContextMenu = false, CanUserResize = false, CanUserSort = false, HeaderIconResource = "GsAttributeBoth16", TranslationToolTipKey = "GlobalStateFrontRearTooltipTables" } });
            // The Key column is read-only. Its visibility is copied once from IsKeyColumnShown at
            // creation time, so a later change to that property does not reach this column through
            // this assignment.
            this.ColumnsSource.Add(new TextColumnPropertyWrapper(TakeDownAuxiliaryColumns.Key) { Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.Key), CellProperties = { CanUserEdit = false, IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem) }, ColumnProperties = { IsAvailableInHeaderContextMenu = false, IsVisible = this.IsKeyColumnShown, LocalizedName = "KEY", TranslationToolTipKey = "Key" } });
            // WPFIndex accepts 1 to 50 in steps of 1. It may be empty only while the item is not
            // used in a sintral function, and its cell is editable only while it is used in one.
            // UpdateColumnVisibililty hides this column for Direct items.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownAuxiliaryColumns.WPFIndex) { Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.WPFIndex), DecimalPlaces = 0, CanBeNullBinding = new Binding(Property.NameOf(() => this.DummyItem.IsNotUsedInSintralFunction)), MaxValue = 50, MinValue = 1, StepSize = 1, CellProperties = { HorizontalAlignment = HorizontalAlignment.Right, IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem), IsEnabledBinding = new Binding { Path = new PropertyPath(Property.NameOf(() => this.DummyItem.ItemViewModel.IsUsedInSintralFunction)) } }, ColumnProperties = { IsAvailableInHeaderContextMenu = false, TranslationKey = "WPlusFHeaderTables", TranslationToolTipKey = "WPlusFTooltipTables" } });
            // The design region column uses a named data template with a fixed width of 22. Its
            // cell is visible and enabled only on region rows, and the column is hidden for Direct
            // items.
            this.ColumnsSource.Add(new CustomTemplateColumnPropertyWrapper(TakeDownAuxiliaryColumns.DesignRegion) { CustomDataTemplate = "DesignRegionDataTemplate", CellProperties = { IsEnabledBindingPath = Property.NameOf(() => this.DummyItem.IsRegionItem), IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsRegionItem), ToolTipDataTemplate = "DesignRegionToolTipTemplate" }, ColumnProperties = { IsAvailableInHeaderContextMenu = false, HeaderIconResource = "RegionManagerRibbonCommand16", TranslationToolTipKey = "TableBaseControlViewModel_RegionColumn_ToolTip", Width = new DataGridLength(22.0) } });
            // Both the cell and the popup content bind with an empty path, so each receives the
            // whole row wrapper rather than one of its properties. The column has a fixed width of
            // 34 and applies to main-item rows only.
            this.ColumnsSource.Add(new PopupButtonColumnPropertyWrapper(TakeDownAuxiliaryColumns.ColorPicker) { Binding = string.Empty, CustomDataTemplateRef = PopupButtonResource.ColorPickerParameterDataTemplate, PopupTemplateRef = PopupButtonResource.ColorPickerParameterPopupDataTemplate, PopupContentBindingPath = string.Empty, CellProperties = { IsEnabledBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem), IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem) }, ColumnProperties = { IsAvailableInHeaderContextMenu = false, CanUserResize = false, TranslationToolTipKey = "ColorTooltipTables", Width = new DataGridLength(34.0) } });
            // This local is only referenced inside the expression given to Property.NameOf, to
            // produce the SelectedValuePath name.
            IWmnTypeItemViewModel dummyItem = null;

            // The open instruction is read from and written to the row's current node, so main
            // rows edit the main node and region rows edit their region node. Only region rows may
            // leave it empty, and each row supplies its own list of choices.
            this.ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(TakeDownAuxiliaryColumns.TakeDownAuxiliaryOpenInstruction)
            {
                Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.TakeDownAuxiliaryOpenInstruction),
                CanBeNullBinding = new Binding(Property.NameOf(() => this.DummyItem.IsRegionItem)),
                ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.TakeDownAuxiliaryOpenInstructionComboBoxDataTemplateSelector,
                ItemsSourceBindingPath = Property.NameOf(() => this.DummyItem.TakeDownAuxiliaryOpenInstructionItems),
                SelectedValuePath = Property.NameOf(() => dummyItem.Value),
                ColumnProperties = { TranslationKey = "TakeDownAuxiliaryOpenInstruction_Column", TranslationToolTipKey = "TakeDownAuxiliaryOpenInstruction_Column_ToolTip" },
            });
            // The rotation speed edits the current node, while the main node's value is offered as
            // a default only in edit mode. Region rows may be empty, and the range comes from the
            // ValueRanges constants.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownAuxiliaryColumns.RotationSpeed) { Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.RotationSpeed), DecimalPlaces = 0, DefaultValueBindingPath = Property.NameOf(() => this.DummyItem.ItemViewModel.MainNodeViewModel.RotationSpeed), OnlyUseDefaultValueInEditMode = true, CanBeNullBinding = new Binding(Property.NameOf(() => this.DummyItem.IsRegionItem)), MaxValue = ValueRanges.Table_TakeDownAuxiliary_Wplus_MaxValue, MinValue = ValueRanges.Table_TakeDownAuxiliary_Wplus_MinValue, StepSize = 1, CellProperties = { HorizontalAlignment = HorizontalAlignment.Right }, ColumnProperties = { TranslationKey = "WPlusEqualsHeaderTables", TranslationToolTipKey = "WPlusEqualsTooltipTables" } });
            // The pressure column follows the same pattern as the rotation speed column: current
            // node value, main-node default in edit mode only, empty allowed on region rows, and
            // its own ValueRanges bounds.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownAuxiliaryColumns.Pressure) { Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.Pressure), DecimalPlaces = 0, DefaultValueBindingPath = Property.NameOf(() => this.DummyItem.ItemViewModel.MainNodeViewModel.Pressure), OnlyUseDefaultValueInEditMode = true, CanBeNullBinding = new Binding(Property.NameOf(() => this.DummyItem.IsRegionItem)), MaxValue = ValueRanges.Table_TakeDownAuxiliary_WplusP_MaxValue, MinValue = ValueRanges.Table_TakeDownAuxiliary_WplusP_MinValue, StepSize = 1, CellProperties = { HorizontalAlignment = HorizontalAlignment.Right }, ColumnProperties = { TranslationKey = "WPlusPHeaderTables", TranslationToolTipKey = "WPlusPTooltipTables" } });
            // The system number column follows the same pattern, with its own ValueRanges bounds.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownAuxiliaryColumns.SystemNumber) { Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.SystemNumber), DecimalPlaces = 0, DefaultValueBindingPath = Property.NameOf(() => this.DummyItem.ItemViewModel.MainNodeViewModel.SystemNumber), OnlyUseDefaultValueInEditMode = true, CanBeNullBinding = new Binding(Property.NameOf(() => this.DummyItem.IsRegionItem)), MaxValue = ValueRanges.Table_TakeDownAuxiliary_WplusC_MaxValue, MinValue = ValueRanges.Table_TakeDownAuxiliary_WplusC_MinValue, StepSize = 1, CellProperties = { HorizontalAlignment = HorizontalAlignment.Right }, ColumnProperties = { TranslationKey = "WPlusCHeaderTables", TranslationToolTipKey = "WPlusCTooltipTables" } });
            // The description binds to the current node, so unlike the item-level flags below it
            // is shown and editable on region rows too.
            this.ColumnsSource.Add(new TextColumnPropertyWrapper(TakeDownAuxiliaryColumns.Description) { Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.Description), ColumnProperties = { TranslationKey = "DescriptionHeaderTables", TranslationToolTipKey = "DescriptionTooltipTables" } });
            // This and the next two checkbox columns edit item-level flags, are visible only on
            // main-item rows, and, unlike the columns above, can be sorted by the user.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(TakeDownAuxiliaryColumns.IsFavorite) { Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.IsFavorite), CellProperties = { CanUserEdit = true, IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem) }, ColumnProperties = { CanUserResize = false, CanUserSort = true, TranslationKey = "FColHeaderTables", TranslationToolTipKey = "FColTooltipTables" } });
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(TakeDownAuxiliaryColumns.IsOverwritable) { Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.IsOverwritable), CellProperties = { CanUserEdit = true, IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem) }, ColumnProperties = { CanUserResize = false, CanUserSort = true, TranslationKey = "OColHeaderTables", TranslationToolTipKey = "OColTooltipTables" } });
            // The IsSintral column binds to the item's IsInSetup property.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(TakeDownAuxiliaryColumns.IsSintral) { Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.IsInSetup), CellProperties = { CanUserEdit = true, IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem) }, ColumnProperties = { CanUserResize = false, CanUserSort = true, TranslationKey = "SColHeaderTables", TranslationToolTipKey = "SColTooltipTables" } });
        }

        /// <summary>
        /// Copies the item to main item
        /// </summary>
        /// <param name="clipboardItem">The clipboard item.</param>
        /// <param name="wrapperItem">The target wrapper item.</param>
        protected override void CopyItemToMainItem(ITableItemRefTakeDownAuxiliary clipboardItem, TableItemTakeDownAuxiliarysWrapperViewModel wrapperItem)
        {
            // Item-level values (WPFIndex, color, flags) go to the wrapper's item. The clipboard's
            // main-node values go to the wrapper's current node. The clipboard item's region nodes
            // are not copied here.
            wrapperItem.ItemViewModel.WPFIndex = clipboardItem.WPFIndex;
            // The color is taken from ItemColor.Color, not from the ItemColor object itself.
            wrapperItem.ItemViewModel.Color = clipboardItem.ItemColor.Color;
            wrapperItem.CurrentNodeViewModel.Description = clipboardItem.MainNode.Description;
            wrapperItem.CurrentNodeViewModel.Pressure = clipboardItem.MainNode.Pressure;
            wrapperItem.CurrentNodeViewModel.RotationSpeed = clipboardItem.MainNode.RotationSpeed;
            wrapperItem.CurrentNodeViewModel.SystemNumber = clipboardItem.MainNode.SystemNumber;
            wrapperItem.CurrentNodeViewModel.TakeDownAuxiliaryOpenInstruction = clipboardItem.MainNode.TakeDownAuxiliaryOpenInstruction;
            wrapperItem.ItemViewModel.IsFavorite = clipboardItem.IsFavorite;
            wrapperItem.ItemViewModel.IsOverwritable = clipboardItem.IsOverwritable;
            wrapperItem.ItemViewModel.IsInSetup = clipboardItem.IsInSetup;
        }

        /// <summary>
        /// Copies the item to region item
        /// </summary>
        /// <param name="clipboardItem">The clipboard item.</param>
        /// <param name="wrapperItem">The wrapper item.</param>
        /// <param name="regionKey">The region key.</param>
        protected override void CopyItemToRegionItem(ITableItemRefTakeDownAuxiliary clipboardItem, TableItemTakeDownAuxiliarysWrapperViewModel wrapperItem, UInt16 regionKey)
        {
            // First throws InvalidOperationException when the clipboard item has no node with this
            // region key. Only node values are copied, and the target item's item-level values
            // stay untouched.
            var node = clipboardItem.Nodes.First(itm => itm.RegionKey.Key == regionKey);
            wrapperItem.CurrentNodeViewModel.Description = node.Description;
            wrapperItem.CurrentNodeViewModel.Pressure = node.Pressure;
            wrapperItem.CurrentNodeViewModel.RotationSpeed = node.RotationSpeed;
            wrapperItem.CurrentNodeViewModel.SystemNumber = node.SystemNumber;
            wrapperItem.CurrentNodeViewModel.TakeDownAuxiliaryOpenInstruction = node.TakeDownAuxiliaryOpenInstruction;
        }

        /// <summary>
        /// Gets the copy paste format.
        /// </summary>
        /// <param name="wrapperType">Type of the wrapper.</param>
        /// <returns>Copy-paste-format</returns>
        protected override string GetCopyPasteFormat(WrapperType wrapperType)
        {
            // Each combination of item type and wrapper kind gets its own format name. For
            // example, with Direct selected, a RegionItem wrapper yields
            // "TableTakeDownAuxiliaryDirectRegionNode", while the same wrapper with Index selected
            // yields "TableTakeDownAuxiliaryIndexRegionNode".
            switch (this.SelectedItemType)
            {
                case TableItemTakeDownAuxiliaryType.Direct:
                    switch (wrapperType)
                    {
                        case WrapperType.MainItem:
                            return "TableTakeDownAuxiliaryDirect";
                        case WrapperType.RegionItem:
                            return "TableTakeDownAuxiliaryDirectRegionNode";
                    }

                    break;
                case TableItemTakeDownAuxiliaryType.Index:
                    switch (wrapperType)
                    {
                        case WrapperType.MainItem:
                            return "TableTakeDownAuxiliaryIndex";
                        case WrapperType.RegionItem:
                            return "TableTakeDownAuxiliaryIndexRegionNode";
                    }

                    break;
            }

            // Reached for any wrapper type other than MainItem or RegionItem, or any item type
            // other than Direct or Index.
            return null;
        }

        /// <summary>
        /// Gets the items displayed in the gui.
        /// </summary>
        /// <returns>Visible items</returns>
        protected override IList<TableItemTakeDownAuxiliarysWrapperViewModel> GetVisibleItems()
        {
            // Applies the same test as the active filter, but reads InternalItems rather than the
            // view. The list therefore follows InternalItems order, not the view's sort order, and
            // is a snapshot taken at the time of the call.
            return this.InternalItems.Where(itm => itm.IsVisible && itm.ItemViewModel.ItemType == this.SelectedItemType).ToList();
        }

        /// <summary>
        /// When AddItem command is executed.
        /// </summary>
        protected override void OnAddItemCommandExecute()
        {
            ITableItemRefTakeDownAuxiliary item = this.TableBaseViewModel.CreateItem();
            // The new item takes the currently selected type, so it passes the active filter and
            // appears in the grid being edited.
            item.ItemType = this.SelectedItemType;
            // Only the underlying table is changed here. The wrapper is created afterwards through
            // OnItemAdded.
            this.TableBaseViewModel.AddItem(item);
        }

        /// <summary>
        /// When an item was added.
        /// </summary>
        /// <param name="newItem">The new item.</param>
        /// <param name="currentNode">The current node.</param>
        /// <returns>Newly created wrapper item.</returns>
        protected override TableItemTakeDownAuxiliarysWrapperViewModel OnItemAdded(ITableItemTakeDownAuxiliaryViewModel newItem, ITableItemNodeTakeDownAuxiliaryViewModel currentNode)
        {
            // Reference comparison decides the wrapper kind. When the current node is the item's
            // own main node, a main-item wrapper is created. Any other node yields a region
            // wrapper bound to that node.
            if (newItem.MainNodeViewModel == currentNode)
            {
                return new TableItemTakeDownAuxiliarysWrapperViewModel(this, newItem);
            }
            else
            {
                return new TableItemTakeDownAuxiliarysWrapperViewModel(this, newItem, currentNode);
            }
        }

        /// <summary>
        /// When the item was added in wrapper, parent to this instance can be set.
        /// </summary>
        /// <param name="newWrapper">The new wrapper.</param>
        protected override void SetParentToItem(TableItemTakeDownAuxiliarysWrapperViewModel newWrapper)
        {
            newWrapper.SetParent(this);
        }

        #endregion Overrides

        /// <summary>
        /// Display direct values only
        /// </summary>
        /// <param name="o">Item to display</param>
        /// <returns>if selected item should be displayed</returns>
        private Boolean ItemsFilterDirect(Object o)
        {
            // Objects that are not wrappers are never shown. A wrapper is shown only while it is
            // visible and its item type is Direct.
            var eventValue = o as TableItemTakeDownAuxiliarysWrapperViewModel;
            if (eventValue != null)
            {
                return eventValue.IsVisible && eventValue.ItemViewModel.ItemType == TableItemTakeDownAuxiliaryType.Direct;
            }

            return false;
        }

        /// <summary>
        /// Display index values only
        /// </summary>
        /// <param name="o">Item to display</param>
        /// <returns>if selected item should be displayed</returns>
        private Boolean ItemsFilterIndex(Object o)
        {
            // Same test as ItemsFilterDirect, except that it accepts Index items.
            var eventValue = o as TableItemTakeDownAuxiliarysWrapperViewModel;
            if (eventValue != null)
            {
                return eventValue.IsVisible && eventValue.ItemViewModel.ItemType == TableItemTakeDownAuxiliaryType.Index;
            }

            return false;
        }

        /// <summary>
        /// Restore data grid selected index
        /// </summary>
        private void RestoreSelectedIndex()
        {
            if (this.ListCollectionView != null)
            {
                // Refresh reapplies filter and sort, which also picks up ItemType changes that
                // live filtering does not track, before any position is counted.
                this.ListCollectionView.Refresh();

                var index = 0;
                switch (this.SelectedItemType)
                {
                    case TableItemTakeDownAuxiliaryType.Direct:
                        index = this.selectedIndexDirectValues;
                        break;
                    case TableItemTakeDownAuxiliaryType.Index:
                        index = this.selectedIndexIndexValues;
                        break;
                }

                // MoveCurrentToPosition accepts positions from -1 to Count. A saved -1 (no current
                // row when the position was saved) leaves no current item, so the scroll below is
                // skipped.
                this.ListCollectionView.MoveCurrentToPosition(index);
                // Scrolling happens only when a grid has been attached and a row actually became
                // current.
                if (this.DataGridControl != null && this.ListCollectionView.CurrentItem != null)
                {
                    this.DataGridControl.ScrollIntoView(this.ListCollectionView.CurrentItem);
                }
            }
        }

        /// <summary>
        /// Save actual selected index
        /// </summary>
        private void SaveLastSelectedIndex()
        {
            if (this.ListCollectionView != null)
            {
                switch (this.SelectedItemType)
                {
                    case TableItemTakeDownAuxiliaryType.Direct:
                        // IndexOf returns -1 when there is no current item. That -1 is stored
                        // as-is and later restored as "no current row".
                        this.selectedIndexDirectValues = this.ListCollectionView.IndexOf(this.ListCollectionView.CurrentItem);
                        break;
                    case TableItemTakeDownAuxiliaryType.Index:
                        this.selectedIndexIndexValues = this.ListCollectionView.IndexOf(this.ListCollectionView.CurrentItem);
                        break;
                }
            }
        }

        /// <summary>
        /// Updates the column visibililty.
        /// </summary>
        private void UpdateColumnVisibililty()
        {
            // WPFIndexColumn
            var wpfIndexColumnPropertyWrapper = this.ColumnsSource.First(itm => (TakeDownAuxiliaryColumns)itm.ColumnIdentification == TakeDownAuxiliaryColumns.WPFIndex);

            // DesignRegionColumn
            var designRegionColumnPropertyWrapper = this.ColumnsSource.First(itm => (TakeDownAuxiliaryColumns)itm.ColumnIdentification == TakeDownAuxiliaryColumns.DesignRegion);

            // IsShownSubItemsColumn
            var isShownSubItemsColumnPropertyWrapper = this.ColumnsSource.First(itm => (TakeDownAuxiliaryColumns)itm.ColumnIdentification == TakeDownAuxiliaryColumns.IsShownSubItems);

            // Only the WPFIndex, DesignRegion and IsShownSubItems columns depend on the type:
            // Direct hides all three and Index shows all three. Every other column keeps its
            // visibility, and a type other than these two changes nothing.
            switch (this.SelectedItemType)
            {
                case TableItemTakeDownAuxiliaryType.Direct:
                    wpfIndexColumnPropertyWrapper.ColumnProperties.IsVisible = false;
                    designRegionColumnPropertyWrapper.ColumnProperties.IsVisible = false;
                    isShownSubItemsColumnPropertyWrapper.ColumnProperties.IsVisible = false;
                    break;
                case TableItemTakeDownAuxiliaryType.Index:
                    wpfIndexColumnPropertyWrapper.ColumnProperties.IsVisible = true;
                    designRegionColumnPropertyWrapper.ColumnProperties.IsVisible = true;
                    isShownSubItemsColumnPropertyWrapper.ColumnProperties.IsVisible = true;
                    break;
            }
        }

        #endregion Methods
    }

    #endregion Type-Declarations
}
