/*
 * Drives a data grid that edits take-down table items, which come in two kinds (Direct and Index),
 * and shows one kind at a time through a single filtered, sorted ListCollectionView over the
 * wrapped items. The constructor wires up the view, feeds in the items that already exist, builds
 * the column set and then sets column visibility for the starting kind. Switching SelectedItemType
 * saves the current row position for the outgoing kind, swaps the filter, restores the saved
 * position for the incoming kind and shows or hides the columns that only Index items use. The
 * remaining overrides keep the base table behaviour in line with the active kind: copy and paste
 * formats, the visible item list, new items, and how clipboard values are written back onto main
 * rows and region rows.
 */
namespace Lanvemex.Components.UI.Tables
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
    using Lanvemex.Components.UI.Tables.Resources;
    using Lanvemex.Components.ViewModelFactory;

    /// <summary>
    /// Gets or sets the TableTakeDownMainControlViewModel.
    /// </summary>
    [HelpTopic(HelpTopicId.TableControl_TakeDownMain)]
    public class TableTakeDownMainControlViewModel : TableBaseControlViewModel<ITableRefTakeDownMain, ITableItemRefTakeDownMain, ITableItemTakeDownMainViewModel, ITableItemRefNodeTakeDownMain, ITableItemNodeTakeDownMainViewModel, TableItemTakeDownMainsWrapperViewModel>
    {
        /// <summary>
        /// The control's data grid containing this control view model.
        /// </summary>
        private TableDataGridBase dataGridControl;

        /// <summary>
        /// The last selected index of the direct values.
        /// </summary>
        private int selectedIndexDirectValues;

        /// <summary>
        /// The last selected index of the index values.
        /// </summary>
        private int selectedIndexIndexValues;

        /// <summary>
        /// Gets or sets the selected item type of the table type switch buttons.
        /// </summary>
        private TableItemTakeDownMainType selectedItemType = TableItemTakeDownMainType.Index;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableTakeDownMainControlViewModel" /> class.
        /// </summary>
        /// <param name="tableBaseViewModel">The ITableTakeDownMainViewModel.</param>
        public TableTakeDownMainControlViewModel(ITableTakeDownMainViewModel tableBaseViewModel)
            : base(tableBaseViewModel)
        {
            // The starting filter must match the field's initial value of Index. If that default
            // changed without this line, the view would show one kind while SelectedItemType
            // reported the other.
            this.ListCollectionView = new ListCollectionView(this.InternalItems) { Filter = this.ItemsFilterIndex };

            // The first sort key is the item's SortIndex. Each lambda is passed to Property.NameOf
            // to get the property path string that SortDescription needs, so renames are checked
            // by the compiler.
            this.ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => this.DummyItem.ItemViewModel.SortIndex), ListSortDirection.Ascending));
            // The second key orders rows that share a SortIndex by their design region index. For
            // example, two rows with SortIndex 2 and region indexes 3 and 1 show the region 1 row
            // first.
            this.ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index), ListSortDirection.Ascending));

            // Live sorting is only switched on when the view supports it. Without it, a changed
            // SortIndex or region index would not reorder the rows until the view is refreshed.
            if (this.ListCollectionView.CanChangeLiveSorting)
            {
                // These live-sorting paths are the same two paths as the sort descriptions above,
                // so an edit to either value moves the row at once.
                this.ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => this.DummyItem.ItemViewModel.SortIndex));
                this.ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index));

                // The property paths are registered before this flag is set, so that live sorting
                // starts with both keys in place.
                this.ListCollectionView.IsLiveSorting = true;
            }

            // Live filtering covers only IsVisible. A change to an item's ItemType is not watched,
            // so the item does not move between views until the view is refreshed, for example by
            // RestoreSelectedIndex.
            if (this.ListCollectionView.CanChangeLiveFiltering)
            {
                // IsVisible is part of both filter predicates, so hiding or showing an item
                // removes it from the grid or adds it back without a manual refresh.
                this.ListCollectionView.LiveFilteringProperties.Add(Property.NameOf(() => this.DummyItem.IsVisible));
                this.ListCollectionView.IsLiveFiltering = true;
            }

            // The items already present are replayed through the collection-changed handler as one
            // Add event. This gives them the same path as items added later, and it runs after the
            // view exists, so whatever the handler puts into InternalItems passes through the
            // filter and the sort.
            this.OnTableBaseItemsChanged(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, this.TableBaseViewModel.Items));

            // The columns must exist before the next call, because UpdateColumnVisibililty looks
            // up three of them with First. First throws InvalidOperationException if a column is
            // missing.
            this.CreateColumns();
            // This sets the WMF index, design region and show-sub-items columns to match the
            // starting kind, which is Index.
            this.UpdateColumnVisibililty();
        }

        /// <summary>
        /// Gets or sets the control's data grid containing this control view model.
        /// </summary>
        public TableDataGridBase DataGridControl
        {
            // Returns whatever grid was last assigned. It is null until the view sets it.
            get
            {
                return this.dataGridControl;
            }

            // On assignment, the new grid is handed this view model's PreviewDeleteItems, so that
            // deletes started in the grid run through the table logic.
            set
            {
                // The static Equals handles a null current grid. It also skips the work when the
                // same grid is assigned again.
                if (Equals(this.DataGridControl, value) == false)
                {
                    // The field is stored before the delegate is attached. From then on,
                    // RestoreSelectedIndex can scroll this grid.
                    this.dataGridControl = value;
                    this.dataGridControl.PreviewDeleteItems = this.PreviewDeleteItems;
                }
            }
        }

        /// <summary>
        /// Gets the design region items in the order of the index value.
        /// </summary>
        /// <value>
        /// The IEnumerable of <see cref="IDesignRegionViewModel" />.
        /// </value>
        public IEnumerable<IDesignRegionViewModel> DesignRegionItems
        {
            // The ordered list is rebuilt on every read, and the getter caches nothing.
            get
            {
                // When no pattern data is available, this returns an empty list instead of null,
                // so bindings and enumerations do not need a null check. PatternDataViewModel is
                // read twice, and each read asks the factory again.
                return (this.PatternDataViewModel != null) ? this.PatternDataViewModel.DesignRegionViewModelCollection.OrderBy(itm => itm.Index) : new List<IDesignRegionViewModel>();
            }
        }

        /// <summary>
        /// Gets the list collection view.
        /// </summary>
        /// <value>
        /// The IListCollectionView.
        /// </value>
        public ListCollectionView ListCollectionView { get; }

        /// <summary>
        /// Gets the pattern data view model.
        /// </summary>
        /// <value>
        /// The IPatternDataViewModel.
        /// </value>
        public IPatternDataViewModel PatternDataViewModel
        {
            // The getter resolves the view model on every access from the data table's presenter.
            get
            {
                // The pattern match fails when the presenter is null or is not IPatternData, and
                // in both cases the getter falls through to null.
                if (this.TableBaseViewModel.DataTable.Presenter is IPatternData patternData)
                {
                    // The factory turns the matched pattern data into its view model.
                    return ViewModelFactory.ViewModel.Factory.GetPatternDataViewModel(patternData);
                }

                // Callers such as DesignRegionItems have to handle this null.
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the selected item type of the table type switch buttons.
        /// </summary>
        public TableItemTakeDownMainType SelectedItemType
        {
            // Returns the kind currently shown. It starts as Index, matching the initial filter.
            get
            {
                return this.selectedItemType;
            }

            // The order of steps matters: the position is saved under the old kind, the field
            // changes, the filter changes, the position is restored under the new kind, and then
            // the columns update. For example, if the current row is at position 4 in Index view
            // and the user switches to Direct, 4 is stored for Index and Direct's stored position
            // is used. Switching back returns to row 4.
            set
            {
                // Assigning the same value does nothing, so the saved positions are not
                // overwritten and the view is not refreshed.
                if (this.SelectedItemType != value)
                {
                    // This must run before the field changes, because SaveLastSelectedIndex
                    // chooses its slot from SelectedItemType.
                    this.SaveLastSelectedIndex();

                    // The field changes here. The restore step below then reads the slot that
                    // belongs to the new kind.
                    this.selectedItemType = value;

                    // Setting Filter on a ListCollectionView re-filters it at once, so the view
                    // holds only the new kind before the position is restored.
                    switch (this.SelectedItemType)
                    {
                        case TableItemTakeDownMainType.Direct:
                            // Direct rows are shown. As with the Index filter, only rows whose
                            // IsVisible is true pass.
                            this.ListCollectionView.Filter = this.ItemsFilterDirect;
                            break;
                        case TableItemTakeDownMainType.Index:
                            // Index rows are shown. This is the same predicate the constructor
                            // installs.
                            this.ListCollectionView.Filter = this.ItemsFilterIndex;
                            break;
                        // Any other enum value keeps the current filter, so the view still shows
                        // the previous kind.
                        default:
                            break;
                    }

                    // The view is refreshed and the current position is moved to the stored
                    // position for the new kind.
                    this.RestoreSelectedIndex();
                    // The Index-only columns are shown or hidden for the new kind.
                    this.UpdateColumnVisibililty();

                    // This is called last, so anything that reacts to the change sees a view and a
                    // column set that already match the new kind.
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Generates the wrapped content columns.
        /// </summary>
        internal sealed override void CreateColumns()
        {
            // The sort index column takes whole numbers only (zero decimals, step 1) and cannot be
            // empty. Its upper limit is bound per row: if MaxSortIndex is 5, the valid values are
            // 1 to 5. The cell only shows on main item rows.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownMainColumns.SortIndex)
            {
                Binding = Property.NameOf(() => this.DummyItem.SortIndex),
                DecimalPlaces = 0,
                CanBeNull = false,
                MaxValueBindingPath = Property.NameOf(() => this.DummyItem.MaxSortIndex),
                MinValue = 1,
                StepSize = 1,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                    IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem)
                },
                ColumnProperties =
                {
                    HeaderIconResource = "Dummy16",
                    TranslationToolTipKey = "TableBaseControlViewModel_SortIndexColumn_ToolTip",
                    IsAvailableInHeaderContextMenu = false
                }
            });

            // This is the expand/collapse toggle for a main row's region sub-rows. The cell is
            // enabled only while HasShowAbleSubItems is true, and the column cannot be resized,
            // sorted or copied.
            this.ColumnsSource.Add(new ShowSubItemsColumnPropertyWrapper(TakeDownMainColumns.IsShownSubItems)
            {
                Binding = Property.NameOf(() => this.DummyItem.IsShownSubItems),
                IsMainItemBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem),
                CellProperties =
                {
                    IsEnabledBindingPath = Property.NameOf(() => this.DummyItem.HasShowAbleSubItems)
                },
                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = false,
                    CanCopyContent = false,
                    TranslationToolTipKey = "TableBaseControlViewModel_ShowHideRegionColumn_ToolTip",
                    IsAvailableInHeaderContextMenu = false
                }
            });

            // The global status checkbox is both visible and editable only on main rows, so region
            // rows show an empty cell here.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(TakeDownMainColumns.IsInGlobalStatus)
            {
                Binding = Property.NameOf(() => this.DummyItem.IsInGlobalStatus),
                IconResource = "GsAttributeBoth16",
                CellProperties =
                {
                    IsEnabledBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem),
                    IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem)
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

            // The key is read-only. Its column visibility takes the value of IsKeyColumnShown
            // once, at creation; it is a plain value rather than a binding, so a later change to
            // IsKeyColumnShown is not picked up by this assignment.
            this.ColumnsSource.Add(new TextColumnPropertyWrapper(TakeDownMainColumns.Key)
            {
                Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.Key),
                CellProperties =
                {
                    CanUserEdit = false,
                    IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem)
                },
                ColumnProperties =
                {
                    LocalizedName = "KEY",
                    TranslationToolTipKey = "Key",
                    IsAvailableInHeaderContextMenu = false,
                    IsVisible = this.IsKeyColumnShown
                }
            });

            // The WMF index is a whole number from 1 to 50. Whether the cell may be empty is bound
            // per row to IsNotUsedInSintralFunction, and editing is enabled only when
            // IsUsedInSintralFunction is true. UpdateColumnVisibililty hides the column in Direct
            // view.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownMainColumns.WMFIndex)
            {
                Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.WMFIndex),
                DecimalPlaces = 0,
                CanBeNullBinding = new Binding(Property.NameOf(() => this.DummyItem.IsNotUsedInSintralFunction)),
                MaxValue = 50,
                MinValue = 1,
                StepSize = 1,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                    IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem),
                    IsEnabledBinding = new Binding { Path = new PropertyPath(Property.NameOf(() => this.DummyItem.ItemViewModel.IsUsedInSintralFunction)) }
                },
                ColumnProperties =
                {
                    TranslationKey = "WMFHeaderTables",
                    TranslationToolTipKey = "WMFTooltipTables",
                    IsAvailableInHeaderContextMenu = false
                }
            });

            // The design region column uses a named template with a fixed 22-unit width. It is
            // visible and enabled only on region rows, and UpdateColumnVisibililty hides it in
            // Direct view.
            this.ColumnsSource.Add(new CustomTemplateColumnPropertyWrapper(TakeDownMainColumns.DesignRegion)
            {
                CustomDataTemplate = "DesignRegionDataTemplate",
                CellProperties =
                {
                    IsEnabledBindingPath = Property.NameOf(() => this.DummyItem.IsRegionItem),
                    IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsRegionItem),
                    ToolTipDataTemplate = "DesignRegionToolTipTemplate"
                },
                ColumnProperties =
                {
                    CanCopyContent = false,
                    HeaderIconResource = "RegionManagerRibbonCommand16",
                    TranslationToolTipKey = "TableBaseControlViewModel_RegionColumn_ToolTip",
                    Width = new DataGridLength(22),
                    IsAvailableInHeaderContextMenu = false
                }
            });

            // The colour picker opens a popup from named resources. The cell is shown and enabled
            // only on main rows, because colour is an item-level value.
            this.ColumnsSource.Add(new PopupButtonColumnPropertyWrapper(TakeDownMainColumns.ColorPicker)
            {
                Binding = string.Empty,
                CustomDataTemplateRef = PopupButtonResource.ColorPickerParameterDataTemplate,
                PopupTemplateRef = PopupButtonResource.ColorPickerParameterPopupDataTemplate,
                PopupContentBindingPath = string.Empty,
                CellProperties =
                {
                    IsEnabledBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem),
                    IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem)
                },
                ColumnProperties =
                {
                    CanUserResize = false,
                    TranslationToolTipKey = "ColorTooltipTables",
                    Width = new DataGridLength(34),
                    IsAvailableInHeaderContextMenu = false
                }
            });

            // This null local only gives the SelectedValuePath lambda a typed receiver. It lets
            // Property.NameOf produce the entry's Value path.
            IWmnTypeItemViewModel dummyItem = null;
            // The type column writes to the current node, so main rows and region rows can each
            // hold their own type. The choices come from each row's WmnTypes, and each entry's
            // Value becomes the stored value. The cell may be empty only on region rows.
            this.ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(TakeDownMainColumns.WmnTypes)
            {
                Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.Type),
                CanBeNullBinding = new Binding(Property.NameOf(() => this.DummyItem.IsRegionItem)),
                ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.TakeDownMainWmnTypeComboBoxDataTemplateSelector,
                ItemsSourceBindingPath = Property.NameOf(() => this.DummyItem.WmnTypes),
                SelectedValuePath = Property.NameOf(() => dummyItem.Value),
                ColumnProperties =
                {
                    TranslationKey = "WMNHeaderTables",
                    TranslationToolTipKey = "WMNTooltipTables"
                }
            });

            // The value column has one decimal place with steps of 0.1, within the ValueRanges
            // limits. It edits the row's current node, and the same property on the item's main
            // node is given as the default value path, with OnlyUseDefaultValueInEditMode set. The
            // min, max, needle, impulse and control columns below follow the same pattern.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownMainColumns.Value)
            {
                Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.Value),
                DecimalPlaces = 1,
                DefaultValueBindingPath = Property.NameOf(() => this.DummyItem.ItemViewModel.MainNodeViewModel.Value),
                OnlyUseDefaultValueInEditMode = true,
                CanBeNull = true,
                MaxValue = ValueRanges.Table_TakeDownMain_WmValue_MaxValue,
                MinValue = ValueRanges.Table_TakeDownMain_WmValue_MinValue,
                StepSize = 0.1,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right
                },
                ColumnProperties =
                {
                    TranslationKey = "WMHeaderTables",
                    TranslationToolTipKey = "WMTooltipTables"
                }
            });

            // The minimum value column uses the same one-decimal, 0.1-step setup, with its own
            // ValueRanges limits and the main node's MinValue as the default path.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownMainColumns.MinValue)
            {
                Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.MinValue),
                DecimalPlaces = 1,
                DefaultValueBindingPath = Property.NameOf(() => this.DummyItem.ItemViewModel.MainNodeViewModel.MinValue),
                OnlyUseDefaultValueInEditMode = true,
                CanBeNull = true,
                MaxValue = ValueRanges.Table_TakeDownMain_WmMin_MaxValue,
                MinValue = ValueRanges.Table_TakeDownMain_WmMin_MinValue,
                StepSize = 0.1,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right
                },
                ColumnProperties =
                {
                    TranslationKey = "WMminHeaderTables",
                    TranslationToolTipKey = "WMminHeaderTables"
                }
            });

            // The maximum value column is set up like the minimum column, with the main node's
            // MaxValue as the default path.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownMainColumns.MaxValue)
            {
                Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.MaxValue),
                DecimalPlaces = 1,
                DefaultValueBindingPath = Property.NameOf(() => this.DummyItem.ItemViewModel.MainNodeViewModel.MaxValue),
                OnlyUseDefaultValueInEditMode = true,
                CanBeNull = true,
                MaxValue = ValueRanges.Table_TakeDownMain_WmMax_MaxValue,
                MinValue = ValueRanges.Table_TakeDownMain_WmMax_MinValue,
                StepSize = 0.1,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right
                },
                ColumnProperties =
                {
                    TranslationKey = "WMmaxHeaderTables",
                    TranslationToolTipKey = "WMmaxHeaderTables"
                }
            });

            // The needle minimum takes whole numbers only (zero decimals, step 1) and may be
            // empty. The main node's MinNeedles is the default path.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownMainColumns.MinNeedles)
            {
                Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.MinNeedles),
                DecimalPlaces = 0,
                DefaultValueBindingPath = Property.NameOf(() => this.DummyItem.ItemViewModel.MainNodeViewModel.MinNeedles),
                OnlyUseDefaultValueInEditMode = true,
                CanBeNull = true,
                MaxValue = ValueRanges.Table_TakeDownMain_NMin_MaxValue,
                MinValue = ValueRanges.Table_TakeDownMain_NMin_MinValue,
                StepSize = 1,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right
                },
                ColumnProperties =
                {
                    TranslationKey = "NminHeaderTables",
                    TranslationToolTipKey = "NminTooltipTables"
                }
            });

            // The needle maximum mirrors the needle minimum, with its own limits and the main
            // node's MaxNeedles as the default path.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownMainColumns.MaxNeedles)
            {
                Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.MaxNeedles),
                DecimalPlaces = 0,
                DefaultValueBindingPath = Property.NameOf(() => this.DummyItem.ItemViewModel.MainNodeViewModel.MaxNeedles),
                OnlyUseDefaultValueInEditMode = true,
                CanBeNull = true,
                MaxValue = ValueRanges.Table_TakeDownMain_NMax_MaxValue,
                MinValue = ValueRanges.Table_TakeDownMain_NMax_MinValue,
                StepSize = 1,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right
                },
                ColumnProperties =
                {
                    TranslationKey = "NmaxHeaderTables",
                    TranslationToolTipKey = "NmaxTooltipTables"
                }
            });

            // The impulse column takes whole numbers within its ValueRanges limits, with the main
            // node's Impulse as the default path.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownMainColumns.Impulse)
            {
                Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.Impulse),
                DecimalPlaces = 0,
                DefaultValueBindingPath = Property.NameOf(() => this.DummyItem.ItemViewModel.MainNodeViewModel.Impulse),
                OnlyUseDefaultValueInEditMode = true,
                CanBeNull = true,
                MaxValue = ValueRanges.Table_TakeDownMain_Wmi_MaxValue,
                MinValue = ValueRanges.Table_TakeDownMain_Wmi_MinValue,
                StepSize = 1,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right
                },
                ColumnProperties =
                {
                    TranslationKey = "WMIHeaderTables",
                    TranslationToolTipKey = "WMITooltipTables"
                }
            });

            // Unlike its neighbours, the turn-back column sets no decimals, null rule, limits or
            // step. Its input is checked only through the row's TurnBackValidation binding.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownMainColumns.TurnBack)
            {
                Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.TurnBack),
                DefaultValueBindingPath = Property.NameOf(() => this.DummyItem.ItemViewModel.MainNodeViewModel.TurnBack),
                OnlyUseDefaultValueInEditMode = true,
                ValidationBindingPath = Property.NameOf(() => this.DummyItem.TurnBackValidation),
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right
                },
                ColumnProperties =
                {
                    TranslationKey = "WM^HeaderTables",
                    TranslationToolTipKey = "WM^TooltipTables"
                }
            });

            // The stop-motion control column takes whole numbers within its ValueRanges limits,
            // with the main node's value as the default path.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownMainColumns.StopMotionControl)
            {
                Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.StopMotionControl),
                DecimalPlaces = 0,
                DefaultValueBindingPath = Property.NameOf(() => this.DummyItem.ItemViewModel.MainNodeViewModel.StopMotionControl),
                OnlyUseDefaultValueInEditMode = true,
                CanBeNull = true,
                MaxValue = ValueRanges.Table_TakeDownMain_Wmc_MaxValue,
                MinValue = ValueRanges.Table_TakeDownMain_Wmc_MinValue,
                StepSize = 1,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right
                },
                ColumnProperties =
                {
                    TranslationKey = "WMCHeaderTables",
                    TranslationToolTipKey = "WMCTooltipTables"
                }
            });

            // The blocking control column follows the same whole-number pattern with its own
            // limits.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownMainColumns.BlockingControl)
            {
                Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.BlockingControl),
                DecimalPlaces = 0,
                DefaultValueBindingPath = Property.NameOf(() => this.DummyItem.ItemViewModel.MainNodeViewModel.BlockingControl),
                OnlyUseDefaultValueInEditMode = true,
                CanBeNull = true,
                MaxValue = ValueRanges.Table_TakeDownMain_WmPlusC_MaxValue,
                MinValue = ValueRanges.Table_TakeDownMain_WmPlusC_MinValue,
                StepSize = 1,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right
                },
                ColumnProperties =
                {
                    TranslationKey = "WMPlusCHeaderTables",
                    TranslationToolTipKey = "WMPlusCTooltipTables"
                }
            });

            // The comb control column follows the same whole-number pattern with its own limits.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(TakeDownMainColumns.CombControl)
            {
                Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.CombControl),
                DecimalPlaces = 0,
                DefaultValueBindingPath = Property.NameOf(() => this.DummyItem.ItemViewModel.MainNodeViewModel.CombControl),
                OnlyUseDefaultValueInEditMode = true,
                CanBeNull = true,
                MaxValue = ValueRanges.Table_TakeDownMain_WmkPlusC_MaxValue,
                MinValue = ValueRanges.Table_TakeDownMain_WmkPlusC_MinValue,
                StepSize = 1,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right
                },
                ColumnProperties =
                {
                    TranslationKey = "WMKPlusCHeaderTables",
                    TranslationToolTipKey = "WMKPlusCTooltipTables"
                }
            });

            // The description is bound to the current node, not the item, so each region row can
            // carry its own text.
            this.ColumnsSource.Add(new TextColumnPropertyWrapper(TakeDownMainColumns.Description)
            {
                Binding = Property.NameOf(() => this.DummyItem.CurrentNodeViewModel.Description),
                ColumnProperties =
                {
                    TranslationKey = "DescriptionHeaderTables",
                    TranslationToolTipKey = "DescriptionTooltipTables"
                }
            });

            // The favourite flag is item-level. It is editable and sortable, but shown only on
            // main rows.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(TakeDownMainColumns.IsFavorite)
            {
                Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.IsFavorite),
                CellProperties =
                {
                    CanUserEdit = true,
                    IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem)
                },
                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = true,
                    TranslationKey = "FColHeaderTables",
                    TranslationToolTipKey = "FColTooltipTables"
                }
            });

            // The overwritable flag is item-level and is shown only on main rows, like the
            // favourite column.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(TakeDownMainColumns.IsOverwritable)
            {
                Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.IsOverwritable),
                CellProperties =
                {
                    CanUserEdit = true,
                    IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem)
                },
                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = true,
                    TranslationKey = "OColHeaderTables",
                    TranslationToolTipKey = "OColTooltipTables"
                }
            });

            // The column identified as IsSintral reads and writes the item's IsInSetup flag, and
            // it is shown only on main rows.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(TakeDownMainColumns.IsSintral)
            {
                Binding = Property.NameOf(() => this.DummyItem.ItemViewModel.IsInSetup),
                CellProperties =
                {
                    CanUserEdit = true,
                    IsVisibleBindingPath = Property.NameOf(() => this.DummyItem.IsMainItem)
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
        /// Copy item properties from the clipboard item to the main item.
        /// </summary>
        /// <param name="clipboardItem">The clipboard item.</param>
        /// <param name="wrapperItem">The wrapper item.</param>
        protected override void CopyItemToMainItem(ITableItemRefTakeDownMain clipboardItem, TableItemTakeDownMainsWrapperViewModel wrapperItem)
        {
            // The item-level values come first. SortIndex, Key and IsInGlobalStatus are not
            // copied, so a pasted row keeps its own values for these.
            wrapperItem.ItemViewModel.WMFIndex = clipboardItem.WMFIndex;

            // Only the colour value is taken from the clipboard item's ItemColor.
            wrapperItem.ItemViewModel.Color = clipboardItem.ItemColor.Color;

            // The clipboard item's main node values go into the row's current node. These twelve
            // assignments match the twelve node values set by CopyItemToRegionItem.
            wrapperItem.CurrentNodeViewModel.Description = clipboardItem.MainNode.Description;
            wrapperItem.CurrentNodeViewModel.BlockingControl = clipboardItem.MainNode.BlockingControl;
            wrapperItem.CurrentNodeViewModel.CombControl = clipboardItem.MainNode.CombControl;
            wrapperItem.CurrentNodeViewModel.Impulse = clipboardItem.MainNode.Impulse;
            wrapperItem.CurrentNodeViewModel.MaxNeedles = clipboardItem.MainNode.MaxNeedles;
            wrapperItem.CurrentNodeViewModel.MaxValue = clipboardItem.MainNode.MaxValue;
            wrapperItem.CurrentNodeViewModel.MinNeedles = clipboardItem.MainNode.MinNeedles;
            wrapperItem.CurrentNodeViewModel.MinValue = clipboardItem.MainNode.MinValue;
            wrapperItem.CurrentNodeViewModel.StopMotionControl = clipboardItem.MainNode.StopMotionControl;
            wrapperItem.CurrentNodeViewModel.TurnBack = clipboardItem.MainNode.TurnBack;
            wrapperItem.CurrentNodeViewModel.Type = clipboardItem.MainNode.Type;
            wrapperItem.CurrentNodeViewModel.Value = clipboardItem.MainNode.Value;

            // The three item flags come last. They match the three checkbox columns that are shown
            // only on main rows.
            wrapperItem.ItemViewModel.IsFavorite = clipboardItem.IsFavorite;
            wrapperItem.ItemViewModel.IsOverwritable = clipboardItem.IsOverwritable;
            wrapperItem.ItemViewModel.IsInSetup = clipboardItem.IsInSetup;
        }

        /// <summary>
        /// Copy item properities from the clipboard item to the region item.
        /// </summary>
        /// <param name="clipboardItem">The clipboard item.</param>
        /// <param name="wrapperItem">The wrapper item.</param>
        /// <param name="regionKey">The region key.</param>
        protected override void CopyItemToRegionItem(ITableItemRefTakeDownMain clipboardItem, TableItemTakeDownMainsWrapperViewModel wrapperItem, UInt16 regionKey)
        {
            // First throws InvalidOperationException when no clipboard node has this region key.
            // If several match, the first one in Nodes is used. For example, with regionKey 3, the
            // first node whose RegionKey.Key is 3 supplies the values.
            var matchingNode = clipboardItem.Nodes.First(itm => itm.RegionKey.Key == regionKey);

            // Only node-level values are copied here. Item-level values such as WMF index, colour
            // and flags stay as they are, because a region row shares them with its main item.
            wrapperItem.CurrentNodeViewModel.Description = matchingNode.Description;
            wrapperItem.CurrentNodeViewModel.BlockingControl = matchingNode.BlockingControl;
            wrapperItem.CurrentNodeViewModel.CombControl = matchingNode.CombControl;
            wrapperItem.CurrentNodeViewModel.Impulse = matchingNode.Impulse;
            wrapperItem.CurrentNodeViewModel.MaxNeedles = matchingNode.MaxNeedles;
            wrapperItem.CurrentNodeViewModel.MaxValue = matchingNode.MaxValue;
            wrapperItem.CurrentNodeViewModel.MinNeedles = matchingNode.MinNeedles;
            wrapperItem.CurrentNodeViewModel.MinValue = matchingNode.MinValue;
            wrapperItem.CurrentNodeViewModel.StopMotionControl = matchingNode.StopMotionControl;
            wrapperItem.CurrentNodeViewModel.TurnBack = matchingNode.TurnBack;
            wrapperItem.CurrentNodeViewModel.Type = matchingNode.Type;
            wrapperItem.CurrentNodeViewModel.Value = matchingNode.Value;
        }

        /// <summary>
        /// Gets the copy paste format of the control.
        /// </summary>
        /// <param name="wrapperType">Type of the wrapper.</param>
        /// <returns>
        /// The copy paste format.
        /// </returns>
        protected override string GetCopyPasteFormat(WrapperType wrapperType)
        {
            // The format depends on both the active kind and the row kind, so the four
            // combinations give four distinct format strings.
            switch (SelectedItemType)
            {
                case TableItemTakeDownMainType.Direct:
                    // In Direct view, main rows and region rows get separate formats.
                    switch (wrapperType)
                    {
                        case WrapperType.MainItem:
                            return "TableTakeDownMainDirect";
                        case WrapperType.RegionItem:
                            return "TableTakeDownMainDirectRegionNode";
                    }

                    // Any other WrapperType leaves the inner switch and falls through to the null
                    // return below.
                    break;
                case TableItemTakeDownMainType.Index:
                    switch (wrapperType)
                    {
                        case WrapperType.MainItem:
                            return "TableTakeDownMainIndex";
                        case WrapperType.RegionItem:
                            return "TableTakeDownMainIndexRegionNode";
                    }

                    break;
            }

            // Null is returned for any kind or wrapper combination not handled above.
            return null;
        }

        /// <summary>
        /// Gets the visible items related to the current TakeDownMainType.
        /// </summary>
        /// <returns>
        /// A list of <see cref="TableItemTakeDownMainsWrapperViewModel" /> items.
        /// </returns>
        protected override IList<TableItemTakeDownMainsWrapperViewModel> GetVisibleItems()
        {
            // This uses the same test as the active view filter, but it reads InternalItems
            // directly. The list therefore keeps InternalItems order, not the view's sort order,
            // and it is a new snapshot on each call.
            return this.InternalItems.Where(itm => itm.IsVisible && itm.ItemViewModel.ItemType == this.SelectedItemType).ToList();
        }

        /// <inheritdoc />
        protected override void OnAddItemCommandExecute()
        {
            // The table view model creates the item; this method only sets its kind before adding
            // it.
            var itm = this.TableBaseViewModel.CreateItem();
            // The kind must be set before AddItem. Live filtering does not watch ItemType, so a
            // new item only lands in the current view if its kind already matches when it is
            // filtered.
            itm.ItemType = this.SelectedItemType;

            // The item is added to the table view model, whose change notifications lead back into
            // OnItemAdded.
            this.TableBaseViewModel.AddItem(itm);
        }

        /// <summary>
        /// Called after when a new item was added.
        /// </summary>
        /// <param name="newItem">The new item.</param>
        /// <param name="currentNode">The current node.</param>
        /// <returns>
        /// The added item.
        /// </returns>
        protected override TableItemTakeDownMainsWrapperViewModel OnItemAdded(ITableItemTakeDownMainViewModel newItem, ITableItemNodeTakeDownMainViewModel currentNode)
        {
            // A reference comparison decides the row kind. If the current node is the item's main
            // node, a main-row wrapper is built; otherwise the wrapper is bound to that specific
            // region node.
            return newItem.MainNodeViewModel == currentNode ? new TableItemTakeDownMainsWrapperViewModel(this, newItem) : new TableItemTakeDownMainsWrapperViewModel(this, newItem, currentNode);
        }

        /// <summary>
        /// Sets the parent to the item.
        /// </summary>
        /// <param name="newWrapper">The new wrapper.</param>
        protected override void SetParentToItem(TableItemTakeDownMainsWrapperViewModel newWrapper)
        {
            // Gives the wrapper this control as its parent.
            newWrapper.SetParent(this);
        }

        /// <summary>
        /// The items filter for the Direct type.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns>
        /// A value indicating whether the filter matches.
        /// </returns>
        private bool ItemsFilterDirect(object o)
        {
            // Objects that are not wrappers are rejected. A wrapper passes only if it is visible
            // and its item is of the Direct kind.
            return o is TableItemTakeDownMainsWrapperViewModel item && (item.IsVisible && item.ItemViewModel.ItemType == TableItemTakeDownMainType.Direct);
        }

        /// <summary>
        /// The items filter for the Index type.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns>
        /// A value indicating whether the filter matches.
        /// </returns>
        private bool ItemsFilterIndex(object o)
        {
            // This is the same test as ItemsFilterDirect, but for the Index kind. It is the filter
            // in place after construction.
            return o is TableItemTakeDownMainsWrapperViewModel item && (item.IsVisible && item.ItemViewModel.ItemType == TableItemTakeDownMainType.Index);
        }

        /// <summary>
        /// Restores the last selected index of the current TakeDownMainType.
        /// </summary>
        private void RestoreSelectedIndex()
        {
            // The view is set in the constructor and has no setter, so this check only matters for
            // calls made before it is assigned.
            if (this.ListCollectionView != null)
            {
                // The refresh makes positions reflect the current filter and sort before the
                // stored position is applied.
                this.ListCollectionView.Refresh();

                // Zero is used when the kind matches neither case, so the first row becomes
                // current.
                var lastIndex = 0;

                switch (this.SelectedItemType)
                {
                    case TableItemTakeDownMainType.Direct:
                        lastIndex = this.selectedIndexDirectValues;
                        break;
                    case TableItemTakeDownMainType.Index:
                        lastIndex = this.selectedIndexIndexValues;
                        break;
                    default:
                        break;
                }

                // A stored -1, which is saved when nothing was current, moves the view before its
                // first row and leaves no current item.
                this.ListCollectionView.MoveCurrentToPosition(lastIndex);

                // Scrolling only happens when a grid is attached and a row is actually current,
                // which rules out the -1 case.
                if (this.DataGridControl != null && this.ListCollectionView.CurrentItem != null)
                {
                    this.DataGridControl.ScrollIntoView(this.ListCollectionView.CurrentItem);
                }
            }
        }

        /// <summary>
        /// Saves the last selected index of the current TakeDownMainType.
        /// </summary>
        private void SaveLastSelectedIndex()
        {
            // The slot is chosen from SelectedItemType, which is why the setter calls this before
            // changing the field.
            if (this.ListCollectionView != null)
            {
                switch (this.SelectedItemType)
                {
                    case TableItemTakeDownMainType.Direct:
                        // The position is taken within the filtered, sorted view. IndexOf gives -1
                        // when no item is current.
                        this.selectedIndexDirectValues = this.ListCollectionView.IndexOf(this.ListCollectionView.CurrentItem);
                        break;
                    case TableItemTakeDownMainType.Index:
                        this.selectedIndexIndexValues = this.ListCollectionView.IndexOf(this.ListCollectionView.CurrentItem);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Updates the visibililty of the table columns depending on the selected item type.
        /// </summary>
        private void UpdateColumnVisibililty()
        {
            // Each lookup uses First, so it depends on CreateColumns having added the WMF index,
            // design region and show-sub-items columns. ColumnIdentification is cast back to this
            // class's column enum to match them.
            var index = this.ColumnsSource.First(itm => (TakeDownMainColumns)itm.ColumnIdentification == TakeDownMainColumns.WMFIndex);
            var designRegion = this.ColumnsSource.First(itm => (TakeDownMainColumns)itm.ColumnIdentification == TakeDownMainColumns.DesignRegion);
            var showSubItems = this.ColumnsSource.First(itm => (TakeDownMainColumns)itm.ColumnIdentification == TakeDownMainColumns.IsShownSubItems);

            // Values other than Direct and Index leave these three columns as they were.
            switch (this.SelectedItemType)
            {
                // Direct items use none of the Index-only columns, so all three are hidden.
                case TableItemTakeDownMainType.Direct:
                    index.ColumnProperties.IsVisible = false;
                    designRegion.ColumnProperties.IsVisible = false;
                    showSubItems.ColumnProperties.IsVisible = false;
                    break;
                // In Index view, the WMF index, design region and sub-item toggle columns are all
                // shown.
                case TableItemTakeDownMainType.Index:
                    index.ColumnProperties.IsVisible = true;
                    designRegion.ColumnProperties.IsVisible = true;
                    showSubItems.ColumnProperties.IsVisible = true;
                    break;
            }
        }

        /// <summary>
        /// The take-down main columns.
        /// </summary>
        private enum TakeDownMainColumns
        {
            /// <summary>
            /// The sort index column.
            /// </summary>
            SortIndex,

            /// <summary>
            /// The show sub items column.
            /// </summary>
            IsShownSubItems,

            /// <summary>
            /// The global attribute column.
            /// </summary>
            IsInGlobalStatus,

            /// <summary>
            /// The key column.
            /// </summary>
            Key,

            /// <summary>
            /// The wmf index column.
            /// </summary>
            WMFIndex,

            /// <summary>
            /// The design region column.
            /// </summary>
            DesignRegion,

            /// <summary>
            /// The color picker column.
            /// </summary>
            ColorPicker,

            /// <summary>
            /// The description column.
            /// </summary>
            Description,

            /// <summary>
            /// The wmn types column.
            /// </summary>
            WmnTypes,

            /// <summary>
            /// The wm column.
            /// </summary>
            Value,

            /// <summary>
            /// The wmmin column.
            /// </summary>
            MinValue,

            /// <summary>
            /// The wmmax column.
            /// </summary>
            MaxValue,

            /// <summary>
            /// The nmin column.
            /// </summary>
            MinNeedles,

            /// <summary>
            /// The nmax column.
            /// </summary>
            MaxNeedles,

            /// <summary>
            /// The wmi column.
            /// </summary>
            Impulse,

            /// <summary>
            /// The wm^ column.
            /// </summary>
            TurnBack,

            /// <summary>
            /// The wmc column.
            /// </summary>
            StopMotionControl,

            /// <summary>
            /// The wmplusc column.
            /// </summary>
            BlockingControl,

            /// <summary>
            /// The wmkplusc column.
            /// </summary>
            CombControl,

            /// <summary>
            /// The favorite column.
            /// </summary>
            IsFavorite,

            /// <summary>
            /// The o column.
            /// </summary>
            IsOverwritable,

            /// <summary>
            /// The s column.
            /// </summary>
            IsSintral
        }
    }
}
