/*
 * Drives a data grid over a cycle table whose items come in three kinds (Direct, CycleSwitch,
 * Counter), and shows only one kind at a time. The constructor wraps the internal wrapper rows in
 * a ListCollectionView that filters by the selected kind and sorts by sort index, then by design
 * region index. It then feeds every existing table item through the collection-changed handler,
 * builds the columns and hides the ones the current kind does not use. Changing SelectedCycleType
 * saves the current row position for the old kind, swaps the filter, restores the saved position
 * for the new kind and updates column visibility. The copy/paste overrides pick a clipboard format
 * per kind and row type, and copy clipboard fields into main rows or region rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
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

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Each grid row is a TableItemCyclesWrapperViewModel that pairs an item with either its main
    /// node or one of its region nodes (see OnItemAdded); bindings use CurrentNodeViewModel so the
    /// same column edits whichever node the row holds.
    /// </summary>
    public class TableCycleControlViewModel : TableBaseControlViewModel<ITableRefCycle, ITableItemRefCycle, ITableItemCycleViewModel, ITableItemRefNodeCycle,
        ITableItemNodeCycleViewModel, TableItemCyclesWrapperViewModel>
    {
        #region Fields

        /// <summary>
        /// Grid assigned from outside; its setter wires the delete preview, and
        /// RestoreSelectedIndex uses it to scroll the restored row into view.
        /// </summary>
        private TableDataGridBase dataGridControl;
        /// <summary>
        /// The next three fields each hold the remembered view position for one cycle type; they
        /// start at 0, so the first switch to a type selects its first row.
        /// </summary>
        private int selectedIndexCounterValues;
        private int selectedIndexDirectValues;
        private int selectedIndexIndexValues;
        /// <summary>
        /// The initial value must match the initial filter set in the constructor
        /// (ItemsFilterIndex); if one changes, the other has to change with it or the grid shows a
        /// different kind than SelectedCycleType reports.
        /// </summary>
        private TableItemCycleType selectedCycleType = TableItemCycleType.CycleSwitch;

        #endregion

        #region Constructor

        public TableCycleControlViewModel(ITableCycleViewModel tableBaseViewModel) : base(tableBaseViewModel)
        {
            // The filter starts as the CycleSwitch filter to agree with the default
            // selectedCycleType.
            this.ListCollectionView = new ListCollectionView(this.InternalItems) { Filter = this.ItemsFilterIndex };

            //Sort the Items by SortIndex
            this.ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex),
                                                                             ListSortDirection.Ascending));

            // Rows belonging to the same item share its SortIndex, so this second key orders them
            // by the Index of their design region.
            this.ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index),
                                                                             ListSortDirection.Ascending));

            // Live sorting is only enabled when the view supports it; without it, edits to
            // SortIndex or region Index do not reorder rows until the view is refreshed.
            if (this.ListCollectionView.CanChangeLiveSorting)
            {
                this.ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex));
                this.ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index));

                this.ListCollectionView.IsLiveSorting = true;
            }

            // Only IsVisible is a live filtering property, so a row hides or reappears as soon as
            // IsVisible changes; a change of an item's ItemType is picked up only on Refresh, such
            // as the one in RestoreSelectedIndex.
            if (this.ListCollectionView.CanChangeLiveFiltering)
            {
                this.ListCollectionView.LiveFilteringProperties.Add(Property.NameOf(() => DummyItem.IsVisible));

                this.ListCollectionView.IsLiveFiltering = true;
            }

            // Passes all items already in the table as one synthetic Add event, so they go through
            // the same handler as items added later.
            this.OnTableBaseItemsChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, this.TableBaseViewModel.Items));

            // Columns must exist before UpdateColumnVisibililty runs, because it looks each one up
            // with First, which throws InvalidOperationException when nothing matches.
            this.CreateColumns();

            this.UpdateColumnVisibililty();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Fetched from the factory on every read rather than stored.
        /// </summary>
        public ICycleBehaviorTypeViewModel CycleBehaviorTypeViewModel { get { return ViewModelFactory.ViewModel.Factory.GetCycleBehaviorTypeViewModel(); } }

        public TableDataGridBase DataGridControl
        {
            get { return this.dataGridControl; }
            set
            {
                // Rewiring happens only when a different grid is assigned, so setting the same
                // instance again does not reassign PreviewDeleteItems.
                if (!Equals(this.DataGridControl, value))
                {
                    this.dataGridControl = value;
                    this.dataGridControl.PreviewDeleteItems = this.PreviewDeleteItems;
                }
            }
        }

        /// <summary>
        /// Returns the pattern's design regions in ascending Index order, or an empty list when the
        /// table's presenter is not pattern data.
        /// </summary>
        public IEnumerable<IDesignRegionViewModel> DesignRegionItems
        {
            get
            {
                if (this.PatternDataViewModel != null)
                {
                    return this.PatternDataViewModel.DesignRegionViewModelCollection.OrderBy(itm => itm.Index);
                }

                return new List<IDesignRegionViewModel>();
            }
        }

        public ListCollectionView ListCollectionView { get; }

        /// <summary>
        /// Resolved on every read: a view model exists only when the data table's Presenter is an
        /// IPatternData; otherwise the result is null.
        /// </summary>
        public IPatternDataViewModel PatternDataViewModel
        {
            get
            {
                var vision = this.TableBaseViewModel.DataTable.Presenter as IPatternData;
                return vision != null ? ViewModel.Factory.GetPatternDataViewModel(vision) : null;
            }
        }

        /// <summary>
        /// Builds a new list of 101 entries on each read: "#1" through "#99" (the loop stops before
        /// 100), then the translated comment gauge text, then "=^=". The Counter column uses it as
        /// its item list, and OnAddItemCommandExecute takes its first entry, "#1", for new Counter
        /// items.
        /// </summary>
        public IEnumerable<string> PossibleCounterNames
        {
            get
            {
                var result = new List<string>();

                for (var i = 1; i < 100; i++)
                {
                    result.Add("#" + i);
                }

                result.Add(this.Translation["CreateSintral_String_CommentGauge"].ToString());
                result.Add("=^=");

                return result;
            }
        }

        public TableItemCycleType SelectedCycleType
        {
            get { return this.selectedCycleType; }
            set
            {
                // The whole sequence runs only on a real change, so assigning the current type
                // again keeps the selection and the filter untouched.
                if (this.SelectedCycleType != value)
                {
                    // The position must be saved before the field changes, because
                    // SaveLastSelectedIndex picks the slot from the current SelectedCycleType.
                    this.SaveLastSelectedIndex();
                    this.selectedCycleType = value;
                    // A value outside the three handled types leaves the previous filter in place.
                    switch (this.SelectedCycleType)
                    {
                        case TableItemCycleType.Direct:
                            this.ListCollectionView.Filter = this.ItemsFilterDirect;
                            break;
                        case TableItemCycleType.CycleSwitch:
                            this.ListCollectionView.Filter = this.ItemsFilterIndex;
                            break;
                        case TableItemCycleType.Counter:
                            this.ListCollectionView.Filter = this.ItemsFilterCounter;
                            break;
                    }

                    // Refreshes the view so the new filter applies, then moves to the position
                    // remembered for the newly selected type.
                    this.RestoreSelectedIndex();

                    // Hides or shows the columns that depend on the type, such as RsIndex for
                    // CycleSwitch and CounterName for Counter.
                    this.UpdateColumnVisibililty();

                    this.OnAutoPropertyChanged();
                }
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Adds 16 columns, each tagged with a CycleColumns value that UpdateColumnVisibililty
        /// later matches against. The grid order is the order of the Add calls, not the enum order
        /// (Value comes before CycleBehavior, MinValue, MaxValue and Description). Most cells are
        /// visible only on main rows, so region rows show only the design region, value and
        /// description cells.
        /// </summary>
        internal sealed override void CreateColumns()
        {
            // Integer sort position from 1 up to the row's MaxSortIndex; it cannot be empty and is
            // shown only on main rows.
            ColumnsSource.Add(new NumberColumnPropertyWrapper(CycleColumns.SortIndex)
            {
                Binding = Property.NameOf(() => DummyItem.SortIndex),
                DecimalPlaces = 0,
                CanBeNull = false,
                MaxValueBindingPath = Property.NameOf(() => DummyItem.MaxSortIndex),
                MinValue = 1,
                StepSize = 1,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right ,
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                },
                ColumnProperties =
                {
                    HeaderIconResource = "Dummy16",
                    TranslationToolTipKey = "TableBaseControlViewModel_SortIndexColumn_ToolTip",
                    IsAvailableInHeaderContextMenu = false
                }
            });

            // The expander toggle is enabled only when the row's item has sub items that can be
            // shown.
            ColumnsSource.Add(new ShowSubItemsColumnPropertyWrapper(CycleColumns.IsShownSubItems)
            {
                Binding = Property.NameOf(() => DummyItem.IsShownSubItems),
                IsMainItemBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                CellProperties = { IsEnabledBindingPath = Property.NameOf(() => DummyItem.HasShowAbleSubItems) },
                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = false,
                    CanCopyContent = false,
                    TranslationToolTipKey = "TableBaseControlViewModel_ShowHideRegionColumn_ToolTip",
                    IsAvailableInHeaderContextMenu = false
                }
            });

            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(CycleColumns.IsInGlobalStatus)
            {
                Binding = Property.NameOf(() => DummyItem.IsInGlobalStatus),
                IconResource = "GsAttributeBoth16",
                CellProperties =
                {
                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                },
                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = false,
                    CanCopyContent = false,
                    HeaderIconResource = "GsAttributeBoth16",
                    TranslationToolTipKey = "GlobalStateFrontRearTooltipTables",
                    IsAvailableInHeaderContextMenu = false
                }
            });

            // Read-only key; its visibility is taken from IsKeyColumnShown once, when the column
            // is created.
            ColumnsSource.Add(new TextColumnPropertyWrapper((CycleColumns.Key))
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Key),
                CellProperties = {
                    CanUserEdit = false,
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                },
                ColumnProperties = {
                    IsVisible = IsKeyColumnShown,
                    LocalizedName = "KEY",
                    TranslationToolTipKey = "Key",
                    IsAvailableInHeaderContextMenu = false
                }
            });


            // RS index is an integer from 1 to 39. It may be left empty when the item is not used
            // in a Sintral function, and it can only be edited when it is used in one.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(CycleColumns.RsIndex)
            {
                Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.RSIndex),
                DecimalPlaces = 0,
                CanBeNullBinding = new Binding(Property.NameOf(() => this.DummyItem.IsNotUsedInSintralFunction)),
                MaxValue = 39,
                MinValue = 1,
                StepSize = 1,
                CellProperties = {
                    HorizontalAlignment = HorizontalAlignment.Right,
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                    IsEnabledBinding = new Binding {
                        Path = new PropertyPath(Property.NameOf(() => this.DummyItem.ItemViewModel.IsUsedInSintralFunction))
                    }
                },
                ColumnProperties =
                {
                    TranslationKey = "RSHeaderTables",
                    TranslationToolTipKey = "RSTooltipTables",
                    IsAvailableInHeaderContextMenu = false
                }
            });

            // The drop-down items come from this view model's PossibleCounterNames, reached
            // through each row's ParentViewModel.
            this.ColumnsSource.Add(
                new ComboBoxColumnPropertyWrapper(CycleColumns.CounterName)
            {
                Binding = Property.NameOf(() => this.DummyItem.CounterName),
                ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.CycleCounterComboBoxDataTemplateSelector,
                ItemsSourceBindingPath = Property.NameOf(() => this.DummyItem.ParentViewModel.PossibleCounterNames),
                CellProperties = {
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                },
                ColumnProperties =
                {
                    TranslationKey = "NumberSignHeaderTables",
                    TranslationToolTipKey = "NumberSignTooltipTables",
                    IsAvailableInHeaderContextMenu = false
                }
            });

            // Fixed 22-pixel column showing the region thumbnail; it is visible and enabled only
            // on region rows.
            ColumnsSource.Add(new CustomTemplateColumnPropertyWrapper((CycleColumns.DesignRegion))
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.DesignStateThumbnail16X16),
                CustomDataTemplate = "DesignRegionDataTemplate",
                CellProperties =
                {
                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsRegionItem),
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsRegionItem),
                    ToolTipDataTemplate = "DesignRegionToolTipTemplate",
                },
                ColumnProperties =
                {
                    HeaderIconResource = "RegionManagerRibbonCommand16",
                    TranslationToolTipKey = "TableBaseControlViewModel_RegionColumn_ToolTip",
                    Width = new DataGridLength(22),
                    CanCopyContent = false,
                    IsAvailableInHeaderContextMenu = false
                }
            });

            // Colour picker in a popup, fixed at 34 pixels and shown only on main rows.
            ColumnsSource.Add(new PopupButtonColumnPropertyWrapper(CycleColumns.ColorPicker)
            {
                CustomDataTemplateRef = PopupButtonResource.ColorPickerParameterDataTemplate,
                PopupTemplateRef = PopupButtonResource.ColorPickerParameterPopupDataTemplate,
                CellProperties =
                {
                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                },
                ColumnProperties =
                {
                    CanUserResize = false,
                    TranslationToolTipKey = "ColorTooltipTables",
                    Width = new DataGridLength(34),
                    CanCopyContent = false,
                    IsAvailableInHeaderContextMenu = false
                }
            });

            // Bound to the current node, so a main row edits the main node's value and a region
            // row edits that region's value. Values range from 0 to Table_Cycle_Max_MaxValue.
            // Region rows may be empty, and while a cell is edited its default comes from the main
            // node's value.
            ColumnsSource.Add(new NumberColumnPropertyWrapper((CycleColumns.Value))
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.Value),
                DecimalPlaces = 0,
                DefaultValueBindingPath = Property.NameOf(() => DummyItem.ItemViewModel.MainNodeViewModel.Value),
                OnlyUseDefaultValueInEditMode = true,
                CanBeNullBinding = new Binding(Property.NameOf(()=> DummyItem.IsRegionItem)),
                MaxValue = ValueRanges.Table_Cycle_Max_MaxValue,
                MinValue = 0,
                StepSize = 1,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right
                },
                ColumnProperties =
                {
                    TranslationKey = "RSValueHeaderTables",
                    TranslationToolTipKey = "RSValueTooltipTables"
                }
            });

            // SelectedValuePath "Value" makes the bound CycleBehavior receive each list entry's
            // Value member rather than the entry itself.
            ColumnsSource.Add(new ComboBoxColumnPropertyWrapper((CycleColumns.CycleBehavior))
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.CycleBehavior),
                ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.CycleBehaviorComboBoxDataTemplateSelector,
                ItemsSourceBindingPath = Property.NameOf(() => DummyItem.CycleBehaviorTypeItems),
                SelectedValuePath = "Value",
                CellProperties =
                {
                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                },
                ColumnProperties =
                {
                    TranslationKey = "RSBehaviorHeaderTables",
                    TranslationToolTipKey = "RSBehaviorTooltipTables"
                }
            });

            // The allowed range is bound per row to MinRangeMinimum..MinRangeMaximum; the MaxValue
            // column below uses its own pair, MaxRangeMinimum..MaxRangeMaximum.
            ColumnsSource.Add(new NumberColumnPropertyWrapper((CycleColumns.MinValue))
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.MinValue),
                CanBeNull = false,
                MaxValueBindingPath = Property.NameOf(() => DummyItem.MinRangeMaximum),
                MinValueBindingPath = Property.NameOf(() => DummyItem.MinRangeMinimum),
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                },
                ColumnProperties =
                {
                    TranslationKey = "minHeaderTables",
                    TranslationToolTipKey = "minTooltipTables"
                }
            });

            ColumnsSource.Add(new NumberColumnPropertyWrapper(CycleColumns.MaxValue)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.MaxValue),
                CanBeNull = false,
                MaxValueBindingPath = Property.NameOf(() => DummyItem.MaxRangeMaximum),
                MinValueBindingPath = Property.NameOf(() => DummyItem.MaxRangeMinimum),
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                },
                ColumnProperties =
                {
                    TranslationKey = "maxHeaderTables",
                    TranslationToolTipKey = "maxTooltipTables"
                }
            });

            ColumnsSource.Add(new TextColumnPropertyWrapper(CycleColumns.Description)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.Description),
                ColumnProperties =
                {
                    TranslationKey = "DescriptionHeaderTables",
                    TranslationToolTipKey = "DescriptionTooltipTables"
                }
            });

            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(CycleColumns.IsFavorite)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsFavorite),
                CellProperties = {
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

            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(CycleColumns.IsOverwritable)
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

            // Identified as IsSintral but bound to IsInSetup; the identifier only tags the column.
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(CycleColumns.IsSintral)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsInSetup),
                CellProperties =
                {
                    CanUserEdit = true,
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                },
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
        /// Copies every item-level field plus the main node's description and value from the
        /// clipboard item; region nodes are not touched here. The colour is taken from
        /// ItemColor.Color.
        /// </summary>
        protected override void CopyItemToMainItem(ITableItemRefCycle clipboardItem, TableItemCyclesWrapperViewModel wrapperItem)
        {
            wrapperItem.ItemViewModel.RSIndex = clipboardItem.RSIndex;
            wrapperItem.ItemViewModel.CounterName = clipboardItem.CounterName;
            wrapperItem.ItemViewModel.Color = clipboardItem.ItemColor.Color;
            wrapperItem.CurrentNodeViewModel.Description = clipboardItem.MainNode.Description;
            wrapperItem.CurrentNodeViewModel.Value = clipboardItem.MainNode.Value;
            wrapperItem.ItemViewModel.CycleBehavior = clipboardItem.CycleBehavior;
            wrapperItem.ItemViewModel.MinValue = clipboardItem.MinValue;
            wrapperItem.ItemViewModel.MaxValue = clipboardItem.MaxValue;
            wrapperItem.ItemViewModel.IsFavorite = clipboardItem.IsFavorite;
            wrapperItem.ItemViewModel.IsOverwritable = clipboardItem.IsOverwritable;
            wrapperItem.ItemViewModel.IsInSetup = clipboardItem.IsInSetup;
        }

        /// <summary>
        /// Copies only the description and value of the clipboard node whose RegionKey.Key equals
        /// regionKey; First throws InvalidOperationException when the clipboard item has no node
        /// for that region.
        /// </summary>
        protected override void CopyItemToRegionItem(ITableItemRefCycle clipboardItem, TableItemCyclesWrapperViewModel wrapperItem, ushort regionKey)
        {
            var region = clipboardItem.Nodes.First(itm => itm.RegionKey.Key == regionKey);

            wrapperItem.CurrentNodeViewModel.Description = region.Description;
            wrapperItem.CurrentNodeViewModel.Value = region.Value;
        }

        /// <summary>
        /// Format names combine the selected type with the row type; for example, Counter with a
        /// region row yields "TableCycleCounterRegionNode". Any other row type, or a type not
        /// listed, falls through to null.
        /// </summary>
        protected override string GetCopyPasteFormat(WrapperType wrapperType)
        {
            switch(SelectedCycleType)
            {
                case TableItemCycleType.CycleSwitch:
                    switch(wrapperType)
                    {
                        case WrapperType.MainItem:
                            return "TableCycleCycleSwitch";
                        case WrapperType.RegionItem:
                            return "TableCycleCycleSwitchRegionNode";
                        default:
                            break;
                    }
                    break;
                case TableItemCycleType.Counter:
                    switch(wrapperType)
                    {
                        case WrapperType.MainItem:
                            return "TableCycleCounter";
                        case WrapperType.RegionItem:
                            return "TableCycleCounterRegionNode";
                        default:
                            break;
                    }
                    break;
                case TableItemCycleType.Direct:
                    switch(wrapperType)
                    {
                        case WrapperType.MainItem:
                            return "TableCycleDirect";
                        case WrapperType.RegionItem:
                            return "TableCycleDirectRegionNode";
                        default:
                            break;
                    }
                    break;
            }    
            return null;
        }

        /// <summary>
        /// Uses the same condition as the active filter, but reads InternalItems directly, so the
        /// list follows their stored order rather than the view's sort.
        /// </summary>
        protected override IList<TableItemCyclesWrapperViewModel> GetVisibleItems() { return this.InternalItems.Where(itm => itm.IsVisible && itm.ItemViewModel.ItemType == this.SelectedCycleType).ToList(); }

        protected override void OnAddItemCommandExecute()
        {
            var newItem = this.TableBaseViewModel.CreateItem();
            // The new item takes the currently shown type so that it passes the active filter and
            // appears in the grid.
            newItem.ItemType = this.SelectedCycleType;

            if (newItem.ItemType == TableItemCycleType.Counter)
            {
                // Counter items need a counter name, so they start with the first candidate, "#1".
                newItem.CounterName = this.PossibleCounterNames.First();
            }

            this.TableBaseViewModel.AddItem(newItem);
        }

        /// <summary>
        /// A node equal to the item's main node gets a main-row wrapper (two-argument constructor);
        /// any other node gets a region-row wrapper that carries that node.
        /// </summary>
        protected override TableItemCyclesWrapperViewModel OnItemAdded(ITableItemCycleViewModel newItem, ITableItemNodeCycleViewModel currentNode)
        {
            return newItem.MainNodeViewModel == currentNode ? new TableItemCyclesWrapperViewModel(this, newItem) : new TableItemCyclesWrapperViewModel(this, newItem, currentNode);
        }

        protected override void SetParentToItem(TableItemCyclesWrapperViewModel newWrapper)
        {
            newWrapper.SetParent(this);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The three filters differ only in the type they accept: a row passes when it is a
        /// wrapper, is visible and its item has the matching ItemType; other objects are rejected.
        /// </summary>
        private bool ItemsFilterCounter(object o)
        {
            var item = o as TableItemCyclesWrapperViewModel;
            return item != null && (item.IsVisible && item.ItemViewModel.ItemType == TableItemCycleType.Counter);
        }

        private bool ItemsFilterDirect(object o)
        {
            var item = o as TableItemCyclesWrapperViewModel;
            return item != null && (item.IsVisible && item.ItemViewModel.ItemType == TableItemCycleType.Direct);
        }

        private bool ItemsFilterIndex(object o)
        {
            var item = o as TableItemCyclesWrapperViewModel;
            return item != null && (item.IsVisible && item.ItemViewModel.ItemType == TableItemCycleType.CycleSwitch);
        }

        /// <summary>
        /// Refresh comes first so the saved position is applied to the rows of the new filter. A
        /// saved value of -1, which IndexOf returns when there was no current item, leaves the view
        /// with no current row.
        /// </summary>
        private void RestoreSelectedIndex()
        {
            if (this.ListCollectionView != null)
            {
                this.ListCollectionView.Refresh();

                int newIndex = 0;

                switch (this.SelectedCycleType)
                {
                    case TableItemCycleType.Direct:
                        newIndex = this.selectedIndexDirectValues;
                        break;
                    case TableItemCycleType.CycleSwitch:
                        newIndex = this.selectedIndexIndexValues;
                        break;
                    case TableItemCycleType.Counter:
                        newIndex = this.selectedIndexCounterValues;
                        break;
                }

                this.ListCollectionView.MoveCurrentToPosition(newIndex);

                // Scrolling needs both a grid and a row, so no scroll happens before
                // DataGridControl is assigned or when the position selects nothing.
                if (this.DataGridControl != null && this.ListCollectionView.CurrentItem != null)
                {
                    this.DataGridControl.ScrollIntoView(this.ListCollectionView.CurrentItem);
                }
            }
        }

        /// <summary>
        /// Stores the current row's position within the view as filtered for the type still
        /// selected, in that type's slot; when there is no current item, IndexOf gives -1.
        /// </summary>
        private void SaveLastSelectedIndex()
        {
            if (this.ListCollectionView != null)
            {
                switch (this.SelectedCycleType)
                {
                    case TableItemCycleType.Direct:
                        this.selectedIndexDirectValues = this.ListCollectionView.IndexOf(this.ListCollectionView.CurrentItem);
                        break;
                    case TableItemCycleType.CycleSwitch:
                        this.selectedIndexIndexValues = this.ListCollectionView.IndexOf(this.ListCollectionView.CurrentItem);
                        break;
                    case TableItemCycleType.Counter:
                        this.selectedIndexCounterValues = this.ListCollectionView.IndexOf(this.ListCollectionView.CurrentItem);
                        break;
                }
            }
        }

        /// <summary>
        /// Direct hides all six type-dependent columns. CycleSwitch shows all of them except
        /// CounterName, and Counter shows all except RsIndex. Columns not looked up here keep their
        /// visibility, and an unknown type changes nothing.
        /// </summary>
        private void UpdateColumnVisibililty()
        {

            NewColumnPropertyWrapper rsIndexColumn = this.ColumnsSource.First(itm => (CycleColumns)itm.ColumnIdentification ==  CycleColumns.RsIndex);
            NewColumnPropertyWrapper counterNameColumn = this.ColumnsSource.First(itm => (CycleColumns)itm.ColumnIdentification ==  CycleColumns.CounterName);
            NewColumnPropertyWrapper minValueColumn = this.ColumnsSource.First(itm => (CycleColumns)itm.ColumnIdentification == CycleColumns.MinValue);
            NewColumnPropertyWrapper maxValueColumn = this.ColumnsSource.First(itm => (CycleColumns)itm.ColumnIdentification == CycleColumns.MaxValue);
            NewColumnPropertyWrapper designRegionColumn = this.ColumnsSource.First(itm => (CycleColumns)itm.ColumnIdentification == CycleColumns.DesignRegion);
            NewColumnPropertyWrapper isShownSubItemsColumn = this.ColumnsSource.First(itm => (CycleColumns)itm.ColumnIdentification == CycleColumns.IsShownSubItems);

            switch(this.SelectedCycleType)
            {
                case TableItemCycleType.Direct:
                    rsIndexColumn.ColumnProperties.IsVisible = false;
                    counterNameColumn.ColumnProperties.IsVisible = false;
                    minValueColumn.ColumnProperties.IsVisible = false;
                    maxValueColumn.ColumnProperties.IsVisible = false;
                    designRegionColumn.ColumnProperties.IsVisible = false;
                    isShownSubItemsColumn.ColumnProperties.IsVisible = false;
                    break;
                case TableItemCycleType.CycleSwitch:
                    rsIndexColumn.ColumnProperties.IsVisible = true;
                    counterNameColumn.ColumnProperties.IsVisible = false;
                    minValueColumn.ColumnProperties.IsVisible = true;
                    maxValueColumn.ColumnProperties.IsVisible = true;
                    designRegionColumn.ColumnProperties.IsVisible = true;
                    isShownSubItemsColumn.ColumnProperties.IsVisible = true;
                    break;
                case TableItemCycleType.Counter:
                    rsIndexColumn.ColumnProperties.IsVisible = false;
                    counterNameColumn.ColumnProperties.IsVisible = true;
                    minValueColumn.ColumnProperties.IsVisible = true;
                    maxValueColumn.ColumnProperties.IsVisible = true;
                    designRegionColumn.ColumnProperties.IsVisible = true;
                    isShownSubItemsColumn.ColumnProperties.IsVisible = true;
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Other

        /// <summary>
        /// Identifies each column. CreateColumns stores the value in ColumnIdentification, and
        /// UpdateColumnVisibililty casts it back to find columns.
        /// </summary>
        private enum CycleColumns
        {
            SortIndex,
            IsShownSubItems,
            IsInGlobalStatus,
            Key,
            RsIndex,
            CounterName,
            DesignRegion,
            ColorPicker,
            Description,
            Value,
            MinValue,
            MaxValue,
            CycleBehavior,
            IsFavorite,
            IsOverwritable,
            IsSintral
        }

        #endregion
    }
}
