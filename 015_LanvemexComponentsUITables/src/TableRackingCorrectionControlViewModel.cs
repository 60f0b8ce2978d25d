/*
 * Drives a data grid that edits racking correction table entries, which come in two kinds, Direct
 * and Index, and shows one kind at a time. The constructor wraps the base class's InternalItems in
 * a ListCollectionView whose filter passes only visible wrappers of the selected kind, sorted by
 * item sort index and then design region index. It then fills ColumnsSource with one column
 * descriptor per RackingCorrectionColumns value and sets their visibility. Changing
 * SelectedItemType saves the current row position for the kind being left, swaps the filter,
 * restores the remembered row for the new kind and recomputes column visibility. Machine change
 * events derive MachineNeedleBedType from the needle bed attributes, which decides which groups of
 * additional bed columns are shown, while the copy, paste, add and wrapper overrides tie the grid
 * rows back to the base table view model.
 */
namespace Lanvemex.Components.UI.Tables
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
    using Lanvemex.Components.UI.Tables.Resources;
    using Lanvemex.Components.ViewModelFactory;

    #endregion Using Directives

    /// <summary>
    /// Control view model for Table racking corrections.
    /// </summary>
    [HelpTopic(HelpTopicId.TableControl_RackingCorrection)]
    public class TableRackingCorrectionControlViewModel : TableBaseControlViewModel<
        ITableRefRackingCorrection,
        ITableItemRefRackingCorrection,
        ITableItemRackingCorrectionViewModel,
        ITableItemRefNodeRackingCorrection,
        ITableItemNodeRackingCorrectionViewModel,
        TableItemRackingCorrectionsWrapperViewModel>
    {
        #region Fields

        /// <summary>
        /// Identifies each grid column. Every wrapper built in CreateColumns receives one of these
        /// values, and UpdateColumnVisibililty finds wrappers again by casting ColumnIdentification
        /// back to this enum. Any value looked up there must therefore have a matching column, or
        /// the First call throws InvalidOperationException. The values run from 0 for SortIndex to
        /// 29 for IsSintral, which is the same order in which CreateColumns adds the columns.
        /// </summary>
        private enum RackingCorrectionColumns
        {
            #region Values

            /// <summary>
            /// Numbering starts explicitly at 0, and each later member takes the previous value
            /// plus one, so inserting a member shifts every number after it.
            /// </summary>
            SortIndex = 0,
            IsShownSubItems,
            IsInGlobalStatus,
            Key,
            VciIndex,
            DesignRegion,
            ColorPicker,
            /// <summary>
            /// These four NeedleBedRear members name the main bed columns. UpdateColumnVisibililty
            /// never touches them, so they keep the visibility they were created with.
            /// </summary>
            DirectionNeedleBedRear,
            CorrectionNeedleBedRear,
            SpeedNeedleBedRear,
            OverrackingNeedleBedRear,
            /// <summary>
            /// The Left and Right members, together with SpeedAdditionalBedDivided, form the group
            /// that UpdateColumnVisibililty shows for WithDividedAdditionalNeedlebeds machines.
            /// Left and Right have no speed member of their own and share that single divided speed
            /// column.
            /// </summary>
            DirectionAdditionalBedLeft,
            CorrectionAdditionalBedLeft,
            OverrackingAdditionalBedLeft,
            DirectionAdditionalBedRight,
            CorrectionAdditionalBedRight,
            OverrackingAdditionalBedRight,
            SpeedAdditionalBedDivided,
            /// <summary>
            /// The Front and Rear members form the group shown for
            /// WithUndividedAdditionalNeedlebeds machines. Unlike Left and Right, each of these
            /// sides has its own speed column, so this group has eight members instead of seven.
            /// </summary>
            DirectionAdditionalBedFront,
            CorrectionAdditionalBedFront,
            SpeedAdditionalBedFront,
            OverrackingAdditionalBedFront,
            DirectionAdditionalBedRear,
            CorrectionAdditionalBedRear,
            SpeedAdditionalBedRear,
            OverrackingAdditionalBedRear,
            /// <summary>
            /// Description and the three flag members that follow are trailing columns whose
            /// visibility this class never changes after creation.
            /// </summary>
            Description,
            IsFavorite,
            IsOverwritable,
            IsSintral,

            #endregion Values
        }

        /// <summary>
        /// Dat grid to edit the parameters.
        /// </summary>
        private TableDataGridBase dataGridControl;

        /// <summary>
        /// The last selected index in the list.
        /// </summary>
        private int selectedIndexDirectValues;

        /// <summary>
        /// The last selected index in the list.
        /// </summary>
        private int selectedIndexIndexValues;

        /// <summary>
        /// Type of the selected items.
        /// </summary>
        private TableItemRackingCorrectionType selectedItemType = TableItemRackingCorrectionType.Index;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TableRackingCorrectionControlViewModel"/> class.
        /// </summary>
        /// <param name="tableBaseViewModel">The table base view model.</param>
        public TableRackingCorrectionControlViewModel(ITableRackingCorrectionViewModel tableBaseViewModel)
            : base(tableBaseViewModel)
        {
            // Builds the view over InternalItems, the wrapper collection kept by the base class,
            // so the grid binds to filtered and sorted rows rather than to the raw list.
            this.ListCollectionView = new ListCollectionView(this.InternalItems);

            // The initial filter must match the default selectedItemType, Index. If it did
            // not, the grid would show the other item type until the property is first changed.
            this.ListCollectionView.Filter = new Predicate<object>(ItemsFilterIndex);
            // The primary sort uses ItemViewModel.SortIndex. Region wrappers are built from the
            // same item view model as their main wrapper (see OnItemAdded), so all wrappers of one
            // item share this key. The tie is then broken by the design region index added next.
            // Example: two wrappers of item 1 with region indexes 3 and 5 both come before any
            // wrapper of item 2, and the row with 3 comes before the row with 5.
            this.ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex), ListSortDirection.Ascending));
            this.ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index), ListSortDirection.Ascending));

            // Live sorting moves rows as soon as SortIndex or a region index changes, with no
            // manual Refresh. It is enabled only when the view reports that it supports it.
            // Otherwise the order updates only when the view refreshes.
            if (this.ListCollectionView.CanChangeLiveSorting)
            {
                this.ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex));
                this.ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index));
                this.ListCollectionView.IsLiveSorting = true;
            }

            // Live filtering tracks only IsVisible, so a wrapper whose visibility flips appears or
            // vanishes immediately. ItemType is not in the live list, so a changed item type only
            // takes effect on a refresh, such as the Refresh call in RestoreSelectedIndex.
            if (this.ListCollectionView.CanChangeLiveFiltering)
            {
                this.ListCollectionView.LiveFilteringProperties.Add(Property.NameOf(() => DummyItem.IsVisible));
                this.ListCollectionView.IsLiveFiltering = true;
            }

            // Passes the items already in the table through the same handler used for later
            // collection changes, packed as a single Add action. This way existing items are
            // handled the same way as items added afterwards.
            OnTableBaseItemsChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, TableBaseViewModel.Items));
            // The columns must exist before UpdateColumnVisibililty runs, because that method
            // looks each one up with First and would throw on an empty ColumnsSource.
            CreateColumns();
            // Applies the visibility for the default Index kind, showing the VCI index, design
            // region and show sub items columns. The additional bed columns follow whatever
            // MachineNeedleBedType holds at this point, and the machine handler call below adjusts
            // them.
            UpdateColumnVisibililty();

            // Without pattern data there is no machine to subscribe to. MachineNeedleBedType then
            // keeps its default value, and the column visibility set above stays in place.
            if (this.PatternDataViewModel != null)
            {
                // Subscribes for later machine changes, then calls the handler once directly so
                // the current machine's bed layout is applied at once. The handler never reads its
                // sender or event arguments, so passing null arguments here is harmless.
                this.PatternDataViewModel.MachineViewModel.MachineChanged += OnMachineViewModelChanged;
                OnMachineViewModelChanged(this, null);
            }
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets or sets the Dat grid to edit the parameters.
        /// </summary>
        public TableDataGridBase DataGridControl
        {
            get
            {
                return this.dataGridControl;
            }

            set
            {
                // Only a grid that differs from the current one is taken over. Assigning the same
                // grid again skips rewiring it.
                if (!Equals(this.DataGridControl, value))
                {
                    this.dataGridControl = value;
                    // Gives the grid the PreviewDeleteItems member, which wires the grid's delete
                    // handling to this view model. RestoreSelectedIndex later uses this same grid
                    // to scroll the restored row into view.
                    this.dataGridControl.PreviewDeleteItems = this.PreviewDeleteItems;
                }
            }
        }

        /// <summary>
        /// Gets the design regions sorted by index for the compo box.
        /// </summary>
        public IEnumerable<IDesignRegionViewModel> DesignRegionItems
        {
            get
            {
                // The list is sorted by Index on every read so the combo box lists regions in
                // index order. OrderBy is deferred, so the result reflects the region collection
                // at the moment it is enumerated.
                if (this.PatternDataViewModel != null)
                {
                    return this.PatternDataViewModel.DesignRegionViewModelCollection.OrderBy(itm => itm.Index);
                }

                // Returns an empty list rather than null, so a bound combo box simply shows no
                // entries when no pattern data is attached.
                return new List<IDesignRegionViewModel>();
            }
        }

        /// <summary>
        /// Gets the list collection view.
        /// </summary>
        public ListCollectionView ListCollectionView
        {
            // A get-only auto property assigned once in the constructor. The grid binds to this
            // view rather than to InternalItems.
            get;
        }

        /// <summary>
        /// Gets or sets the type of the machine needle bed.
        /// </summary>
        public MachineNeedleBedType MachineNeedleBedType
        {
            // Set by OnMachineViewModelChanged. Setting it does not by itself change any column,
            // because UpdateColumnVisibililty reads it only when called.
            get;
            set;
        }

        /// <summary>
        /// Gets the pattern data view model.
        /// </summary>
        public IPatternDataViewModel PatternDataViewModel
        {
            get
            {
                // Recomputed on every read. The table's presenter counts as pattern data only when
                // it implements IPatternData, and in that case the factory supplies its view
                // model. Any other presenter yields null, which the constructor and
                // DesignRegionItems check for before use.
                IPatternData patternData = this.TableBaseViewModel.DataTable.Presenter as IPatternData;

                if (patternData != null)
                {
                    return ViewModel.Factory.GetPatternDataViewModel(patternData);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the type of the selected items.
        /// </summary>
        public TableItemRackingCorrectionType SelectedItemType
        {
            get
            {
                return this.selectedItemType;
            }

            set
            {
                // An equal value returns early, so selecting the kind already shown leaves the
                // current row, the filter and the columns untouched.
                if (SelectedItemType != value)
                {
                    // This call must run before the field changes. SaveLastSelectedIndex uses
                    // SelectedItemType to decide which slot to write, so the position is stored
                    // under the kind being left.
                    SaveLastSelectedIndex();
                    this.selectedItemType = value;

                    // Replacing the Filter predicate makes the view keep only visible wrappers of
                    // the newly chosen kind. A value other than Direct or Index would leave the
                    // previous filter in place.
                    switch (SelectedItemType)
                    {
                        case TableItemRackingCorrectionType.Direct:
                            this.ListCollectionView.Filter = new Predicate<object>(ItemsFilterDirect);
                            break;
                        case TableItemRackingCorrectionType.Index:
                            this.ListCollectionView.Filter = new Predicate<object>(ItemsFilterIndex);
                            break;
                    }

                    // Restores the position remembered for the new kind. Example: if the Direct
                    // view was left at row 4 and the user then switches from Index back to Direct,
                    // the current item moves back to row 4 of the Direct rows.
                    RestoreSelectedIndex();
                    // Shows the VCI index, design region and show sub items columns for Index and
                    // hides them for Direct.
                    UpdateColumnVisibililty();
                    // The change notification is raised last, so bindings see a filter, position
                    // and column set that already match the new kind.
                    OnAutoPropertyChanged();
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Creates the columns for the grid.
        /// </summary>
        internal sealed override void CreateColumns()
        {
            // MainTableItem
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.SortIndex)
            {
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
                },
                ColumnProperties =
                {
                   HeaderIconResource = "Dummy16",
                   TranslationToolTipKey = "TableBaseControlViewModel_SortIndexColumn_ToolTip",
                   IsAvailableInHeaderContextMenu = false,
                },
            });

            // Added after the sort index column, which accepts whole numbers from 1 up to the
            // item's MaxSortIndex and shows only on main rows. This toggle binds IsShownSubItems
            // and is enabled only when the wrapper has showable sub items. It cannot be resized,
            // sorted or copied, and UpdateColumnVisibililty hides it in Direct mode.
            this.ColumnsSource.Add(new ShowSubItemsColumnPropertyWrapper(RackingCorrectionColumns.IsShownSubItems)
            {
                Binding = Property.NameOf(() => DummyItem.IsShownSubItems),
                IsMainItemBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                CellProperties =
                {
                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.HasShowAbleSubItems),
                },

                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = false,
                    CanCopyContent = false,
                    TranslationToolTipKey = "TableBaseControlViewModel_ShowHideRegionColumn_ToolTip",
                    IsAvailableInHeaderContextMenu = false,
                },
            });

            // A global status checkbox that is both visible and editable only on main item rows,
            // so region rows show an empty cell in this column.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(RackingCorrectionColumns.IsInGlobalStatus)
            {
                Binding = Property.NameOf(() => DummyItem.IsInGlobalStatus),
                IconResource = "GsAttributeBoth16",
                CellProperties =
                {
                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                },

                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = false,
                    CanCopyContent = false,
                    HeaderIconResource = "GsAttributeBoth16",
                    TranslationToolTipKey = "GlobalStateFrontRearTooltipTables",
                    IsAvailableInHeaderContextMenu = false,
                },
            });

            // The key is read only. Its initial column visibility is copied from IsKeyColumnShown
            // at the moment the column is built.
            this.ColumnsSource.Add(new TextColumnPropertyWrapper(RackingCorrectionColumns.Key)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Key),
                CellProperties =
                {
                    CanUserEdit = false,
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                },

                ColumnProperties =
                {
                   LocalizedName = "KEY",
                   TranslationToolTipKey = "Key",
                   IsAvailableInHeaderContextMenu = false,
                   IsVisible = IsKeyColumnShown,
                },
            });

            // Accepts whole numbers from 1 to 50 in steps of 1. A cell may be left empty only when
            // IsNotUsedInSintralFunction is true, and it is editable only when the item view
            // model's IsUsedInSintralFunction is true. The column is shown for Index items and
            // hidden for Direct items.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.VciIndex)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.VciIndex),
                DecimalPlaces = 0,
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsNotUsedInSintralFunction)),
                MaxValue = 50,
                MinValue = 1,
                StepSize = 1,
                CellProperties =
                {
                   HorizontalAlignment = HorizontalAlignment.Right,
                   IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                   IsEnabledBinding = new Binding()
                   {
                       Path = new PropertyPath(Property.NameOf(() => DummyItem.ItemViewModel.IsUsedInSintralFunction)),
                   },
                },

                ColumnProperties =
                {
                    TranslationKey = "VCIIndexHeaderTables",
                    TranslationToolTipKey = "VCIIndexTooltipTables",
                    IsAvailableInHeaderContextMenu = false,
                },
            });

            // Draws the design region through a custom template and tooltip template. It is
            // visible and enabled only on region rows, uses a fixed width of 22, and is hidden in
            // Direct mode.
            this.ColumnsSource.Add(new CustomTemplateColumnPropertyWrapper(RackingCorrectionColumns.DesignRegion)
            {
                CustomDataTemplate = "DesignRegionDataTemplate",

                CellProperties =
                {
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsRegionItem),
                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsRegionItem),
                    ToolTipDataTemplate = "DesignRegionToolTipTemplate",
                },

                ColumnProperties =
                {
                    CanCopyContent = false,
                    HeaderIconResource = "RegionManagerRibbonCommand16",
                    TranslationToolTipKey = "TableBaseControlViewModel_RegionColumn_ToolTip",
                    Width = new DataGridLength(22),
                    IsAvailableInHeaderContextMenu = false,
                },
            });

            // The color cell opens a popup through the referenced templates. It is shown and
            // enabled only on main item rows, and has a fixed, non-resizable width of 34. The
            // color itself is among the values copied in CopyItemToMainItem.
            this.ColumnsSource.Add(new PopupButtonColumnPropertyWrapper(RackingCorrectionColumns.ColorPicker)
            {
                Binding = string.Empty,
                CustomDataTemplateRef = PopupButtonResource.ColorPickerParameterDataTemplate,
                PopupTemplateRef = PopupButtonResource.ColorPickerParameterPopupDataTemplate,
                PopupContentBindingPath = string.Empty,
                CellProperties =
                {
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                },

                ColumnProperties =
                {
                   CanUserResize = false,
                   TranslationToolTipKey = "ColorTooltipTables",
                   Width = new DataGridLength(34),
                   IsAvailableInHeaderContextMenu = false,
                },
            });

            // This typed null local only serves inside the Property.NameOf expressions below, to
            // name the Value member used as SelectedValuePath. Each direction combo box below,
            // starting with the rear main bed, picks its value by that member from the row's
            // DirectionTypeItems.
            IDirectionTypeItemViewModel dummyItem = null;

            // Main columns
            this.ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(RackingCorrectionColumns.DirectionNeedleBedRear)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.DirectionNeedleBedRear),
                ItemsSourceBindingPath = Property.NameOf(() => DummyItem.DirectionTypeItems),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                SelectedValuePath = Property.NameOf(() => dummyItem.Value),
                ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.DirectionTypeTemplateSelector,

                ColumnProperties =
                {
                    TranslationKey = "DirectionVKHeaderTables",
                    TranslationToolTipKey = "DirectionVKTooltipTables",
                },
            });

            // Every Correction column shares the same ValueRanges correction limits. Because
            // CanBeNullBinding follows IsRegionItem, region rows may leave the cell empty while
            // main rows must hold a value. All other bed columns except the divided speed column
            // follow the same empty-cell rule.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.CorrectionNeedleBedRear)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.CorrectionNeedleBedRear),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                MaxValue = ValueRanges.Table_RackingCorrection_Correction_MaxValue,
                MinValue = ValueRanges.Table_RackingCorrection_Correction_MinValue,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                },

                ColumnProperties =
                {
                    TranslationKey = "VKHeaderTables",
                    TranslationToolTipKey = "VKTooltipTables",
                },
            });

            // Every Speed column shares the ValueRanges speed limits. This one belongs to the main
            // rear bed and is never hidden by UpdateColumnVisibililty.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.SpeedNeedleBedRear)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.SpeedNeedleBedRear),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                MaxValue = ValueRanges.Table_RackingCorrection_Speed_MaxValue,
                MinValue = ValueRanges.Table_RackingCorrection_Speed_MinValue,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                },

                ColumnProperties =
                {
                    TranslationKey = "VVHeaderTables",
                    TranslationToolTipKey = "VVTooltipTables",
                },
            });

            // Every Overracking column shares the ValueRanges overracking limits, and this one
            // belongs to the main rear bed.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.OverrackingNeedleBedRear)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.OverrackingNeedleBedRear),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                MaxValue = ValueRanges.Table_RackingCorrection_Overracking_MaxValue,
                MinValue = ValueRanges.Table_RackingCorrection_Overracking_MinValue,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                },

                ColumnProperties =
                {
                    TranslationKey = "VPlusMinusHeaderTables",
                    TranslationToolTipKey = "VPlusMinusTooltipTables",
                },
            });

            // The left additional bed direction column has a fixed width of 60. It starts the
            // seven-column Left and Right group that is shown only for divided additional beds or
            // for an unmatched bed type.
            this.ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(RackingCorrectionColumns.DirectionAdditionalBedLeft)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.DirectionAdditionalBedLeft),
                ItemsSourceBindingPath = Property.NameOf(() => DummyItem.DirectionTypeItems),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                SelectedValuePath = Property.NameOf(() => dummyItem.Value),
                ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.DirectionTypeTemplateSelector,

                ColumnProperties =
                {
                    TranslationKey = "DirectionVZLKHeaderTables",
                    TranslationToolTipKey = "DirectionVZLKTooltipTables",
                    Width = new DataGridLength(60),
                },
            });

            // Left side correction value, using the same limits and region-only empty rule as the
            // rear correction column.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.CorrectionAdditionalBedLeft)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.CorrectionAdditionalBedLeft),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                MaxValue = ValueRanges.Table_RackingCorrection_Correction_MaxValue,
                MinValue = ValueRanges.Table_RackingCorrection_Correction_MinValue,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                },

                ColumnProperties =
                {
                    TranslationKey = "VZLKHeaderTables",
                    TranslationToolTipKey = "VZLKTooltipTables",
                },
            });

            // Left side overracking value. The Left side has no speed column of its own and relies
            // on SpeedAdditionalBedDivided.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.OverrackingAdditionalBedLeft)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.OverrackingAdditionalBedLeft),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                MaxValue = ValueRanges.Table_RackingCorrection_Overracking_MaxValue,
                MinValue = ValueRanges.Table_RackingCorrection_Overracking_MinValue,
                CellProperties =
                {
                   HorizontalAlignment = HorizontalAlignment.Right,
                },

                ColumnProperties =
                {
                    TranslationKey = "VZLPlusMinusHeaderTables",
                    TranslationToolTipKey = "VZLPlusMinusTooltipTables",
                },
            });

            // The right direction column mirrors the left one, including its width of 60.
            this.ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(RackingCorrectionColumns.DirectionAdditionalBedRight)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.DirectionAdditionalBedRight),
                ItemsSourceBindingPath = Property.NameOf(() => DummyItem.DirectionTypeItems),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                SelectedValuePath = Property.NameOf(() => dummyItem.Value),
                ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.DirectionTypeTemplateSelector,

                ColumnProperties =
                {
                    TranslationKey = "DirectionVZRKHeaderTables",
                    TranslationToolTipKey = "DirectionVZRKTooltipTables",
                    Width = new DataGridLength(60),
                },
            });

            // Right side correction value, using the shared correction limits.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.CorrectionAdditionalBedRight)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.CorrectionAdditionalBedRight),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                MaxValue = ValueRanges.Table_RackingCorrection_Correction_MaxValue,
                MinValue = ValueRanges.Table_RackingCorrection_Correction_MinValue,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                },

                ColumnProperties =
                {
                    TranslationKey = "VZRKHeaderTables",
                    TranslationToolTipKey = "VZRKTooltipTables",
                },
            });

            // Right side overracking value, using the shared overracking limits.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.OverrackingAdditionalBedRight)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.OverrackingAdditionalBedRight),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                MaxValue = ValueRanges.Table_RackingCorrection_Overracking_MaxValue,
                MinValue = ValueRanges.Table_RackingCorrection_Overracking_MinValue,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                },

                ColumnProperties =
                {
                    TranslationKey = "VZRPlusMinusHeaderTables",
                    TranslationToolTipKey = "VZRPlusMinusTooltipTables",
                },
            });

            // The speed value shared by the divided Left and Right beds. CanBeNull is fixed to
            // true instead of following IsRegionItem, so even main item rows may leave this cell
            // empty.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.SpeedAdditionalBedDivided)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.SpeedAdditionalBedDivided),
                CanBeNull = true,
                MaxValue = ValueRanges.Table_RackingCorrection_Speed_MaxValue,
                MinValue = ValueRanges.Table_RackingCorrection_Speed_MinValue,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                },

                ColumnProperties =
                {
                    TranslationKey = "VVZHeaderTables",
                    TranslationToolTipKey = "VVZTooltipTables",
                },
            });

            // The front additional bed direction column starts the eight-column Front and Rear
            // group. That group is shown for undivided additional beds or for an unmatched bed
            // type. Unlike the Left, Right and Rear direction columns, it has no fixed width.
            this.ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(RackingCorrectionColumns.DirectionAdditionalBedFront)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.DirectionAdditionalBedFront),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                ItemsSourceBindingPath = Property.NameOf(() => DummyItem.DirectionTypeItems),
                SelectedValuePath = Property.NameOf(() => dummyItem.Value),
                ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.DirectionTypeTemplateSelector,

                ColumnProperties =
                {
                    TranslationKey = "DirectionVZVKHeaderTables",
                    TranslationToolTipKey = "DirectionVZVKTooltipTables",
                },
            });

            // Front side correction value, using the shared correction limits.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.CorrectionAdditionalBedFront)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.CorrectionAdditionalBedFront),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                MaxValue = ValueRanges.Table_RackingCorrection_Correction_MaxValue,
                MinValue = ValueRanges.Table_RackingCorrection_Correction_MinValue,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                },

                ColumnProperties =
                {
                    TranslationKey = "VZVKHeaderTables",
                    TranslationToolTipKey = "VZVKTooltipTables",
                },
            });

            // The front side has its own speed column, with the shared speed limits.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.SpeedAdditionalBedFront)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.SpeedAdditionalBedFront),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                MaxValue = ValueRanges.Table_RackingCorrection_Speed_MaxValue,
                MinValue = ValueRanges.Table_RackingCorrection_Speed_MinValue,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                },

                ColumnProperties =
                {
                    TranslationKey = "VVZVHeaderTables",
                    TranslationToolTipKey = "VVZVTooltipTables",
                },
            });

            // Front side overracking value, using the shared overracking limits.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.OverrackingAdditionalBedFront)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.OverrackingAdditionalBedFront),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                MaxValue = ValueRanges.Table_RackingCorrection_Overracking_MaxValue,
                MinValue = ValueRanges.Table_RackingCorrection_Overracking_MinValue,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                },

                ColumnProperties =
                {
                    TranslationKey = "VZVPlusMinusHeaderTables",
                    TranslationToolTipKey = "VZVPlusMinusTooltipTables",
                },
            });

            // The rear additional bed direction column has a fixed width of 60, like Left and
            // Right.
            this.ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(RackingCorrectionColumns.DirectionAdditionalBedRear)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.DirectionAdditionalBedRear),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                ItemsSourceBindingPath = Property.NameOf(() => DummyItem.DirectionTypeItems),
                SelectedValuePath = Property.NameOf(() => dummyItem.Value),
                ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.DirectionTypeTemplateSelector,

                ColumnProperties =
                {
                    TranslationKey = "DirectionVZRearKHeaderTables",
                    TranslationToolTipKey = "DirectionVZRearKTooltipTables",
                    Width = new DataGridLength(60),
                },
            });

            // Rear additional bed correction value. It is distinct from CorrectionNeedleBedRear,
            // which belongs to the main rear bed.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.CorrectionAdditionalBedRear)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.CorrectionAdditionalBedRear),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                MaxValue = ValueRanges.Table_RackingCorrection_Correction_MaxValue,
                MinValue = ValueRanges.Table_RackingCorrection_Correction_MinValue,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                },

                ColumnProperties =
                {
                    TranslationKey = "VZRearKHeaderTables",
                    TranslationToolTipKey = "VZRearKTooltipTables",
                },
            });

            // Rear additional bed speed value, using the shared speed limits.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.SpeedAdditionalBedRear)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.SpeedAdditionalBedRear),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                MaxValue = ValueRanges.Table_RackingCorrection_Speed_MaxValue,
                MinValue = ValueRanges.Table_RackingCorrection_Speed_MinValue,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                },

                ColumnProperties =
                {
                    TranslationKey = "VVRearVHeaderTables",
                    TranslationToolTipKey = "VVRearVTooltipTables",
                },
            });

            // Rear additional bed overracking value, which closes the fifteen columns driven by
            // the machine layout.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(RackingCorrectionColumns.OverrackingAdditionalBedRear)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.OverrackingAdditionalBedRear),
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                MaxValue = ValueRanges.Table_RackingCorrection_Overracking_MaxValue,
                MinValue = ValueRanges.Table_RackingCorrection_Overracking_MinValue,
                CellProperties =
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                },

                ColumnProperties =
                {
                    TranslationKey = "VZRearPlusMinusHeaderTables",
                    TranslationToolTipKey = "VZRearPlusMinusTooltipTables",
                },
            });

            // The description binds to the current node, so main rows and region rows each show
            // and edit their own text. There is no visibility path, so it appears on every row.
            this.ColumnsSource.Add(new TextColumnPropertyWrapper(RackingCorrectionColumns.Description)
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.Description),
                ColumnProperties =
                {
                   TranslationKey = "DescriptionHeaderTables",
                   TranslationToolTipKey = "DescriptionTooltipTables",
                },
            });

            // The favorite flag lives on the item view model and is shown only on main rows. Users
            // can sort by it but cannot resize it.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(RackingCorrectionColumns.IsFavorite)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsFavorite),
                CellProperties =
                {
                    CanUserEdit = true,
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                },

                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = true,
                    TranslationKey = "FColHeaderTables",
                    TranslationToolTipKey = "FColTooltipTables",
                },
            });

            // The overwritable flag uses the same main-row-only, sortable and fixed-size setup as
            // the favorite flag.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(RackingCorrectionColumns.IsOverwritable)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsOverwritable),
                CellProperties =
                {
                    CanUserEdit = true,
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                },

                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = true,
                    TranslationKey = "OColHeaderTables",
                    TranslationToolTipKey = "OColTooltipTables",
                },
            });

            // The IsSintral column binds to ItemViewModel.IsInSetup and, like the two flags before
            // it, shows only on main rows.
            this.ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(RackingCorrectionColumns.IsSintral)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsInSetup),
                CellProperties =
                {
                    CanUserEdit = true,
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                },

                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = true,
                    TranslationKey = "SColHeaderTables",
                    TranslationToolTipKey = "SColTooltipTables",
                },
            });
        }

        /// <summary>
        /// Copies to main item.
        /// </summary>
        /// <param name="clipboardItem">The clipboard item.</param>
        /// <param name="wrapperItem">The wrapper item.</param>
        protected override void CopyItemToMainItem(ITableItemRefRackingCorrection clipboardItem, TableItemRackingCorrectionsWrapperViewModel wrapperItem)
        {
            // Item-level values are copied first: the VCI index, and the color taken from the
            // clipboard item's ItemColor.
            wrapperItem.ItemViewModel.VciIndex = clipboardItem.VciIndex;
            wrapperItem.ItemViewModel.Color = clipboardItem.ItemColor.Color;
            // Every node value is read from the clipboard item's MainNode and written to the
            // wrapper's CurrentNodeViewModel, the same node that the grid's node columns bind to.
            wrapperItem.CurrentNodeViewModel.Description = clipboardItem.MainNode.Description;
            wrapperItem.CurrentNodeViewModel.CorrectionAdditionalBedFront = clipboardItem.MainNode.CorrectionAdditionalBedFront;
            wrapperItem.CurrentNodeViewModel.CorrectionAdditionalBedLeft = clipboardItem.MainNode.CorrectionAdditionalBedLeft;
            wrapperItem.CurrentNodeViewModel.CorrectionAdditionalBedRear = clipboardItem.MainNode.CorrectionAdditionalBedRear;
            wrapperItem.CurrentNodeViewModel.CorrectionAdditionalBedRight = clipboardItem.MainNode.CorrectionAdditionalBedRight;
            wrapperItem.CurrentNodeViewModel.CorrectionNeedleBedRear = clipboardItem.MainNode.CorrectionNeedleBedRear;
            wrapperItem.CurrentNodeViewModel.DirectionAdditionalBedFront = clipboardItem.MainNode.DirectionAdditionalBedFront;
            wrapperItem.CurrentNodeViewModel.DirectionAdditionalBedLeft = clipboardItem.MainNode.DirectionAdditionalBedLeft;
            wrapperItem.CurrentNodeViewModel.DirectionAdditionalBedRear = clipboardItem.MainNode.DirectionAdditionalBedRear;
            wrapperItem.CurrentNodeViewModel.DirectionAdditionalBedRight = clipboardItem.MainNode.DirectionAdditionalBedRight;
            wrapperItem.CurrentNodeViewModel.DirectionNeedleBedRear = clipboardItem.MainNode.DirectionNeedleBedRear;
            wrapperItem.CurrentNodeViewModel.OverrackingAdditionalBedFront = clipboardItem.MainNode.OverrackingAdditionalBedFront;
            wrapperItem.CurrentNodeViewModel.OverrackingAdditionalBedLeft = clipboardItem.MainNode.OverrackingAdditionalBedLeft;
            wrapperItem.CurrentNodeViewModel.OverrackingAdditionalBedRear = clipboardItem.MainNode.OverrackingAdditionalBedRear;
            wrapperItem.CurrentNodeViewModel.OverrackingAdditionalBedRight = clipboardItem.MainNode.OverrackingAdditionalBedRight;
            wrapperItem.CurrentNodeViewModel.OverrackingNeedleBedRear = clipboardItem.MainNode.OverrackingNeedleBedRear;
            // Values for columns hidden by the current machine layout are copied as well, because
            // nothing here checks MachineNeedleBedType.
            wrapperItem.CurrentNodeViewModel.SpeedAdditionalBedDivided = clipboardItem.MainNode.SpeedAdditionalBedDivided;
            wrapperItem.CurrentNodeViewModel.SpeedAdditionalBedFront = clipboardItem.MainNode.SpeedAdditionalBedFront;
            wrapperItem.CurrentNodeViewModel.SpeedAdditionalBedRear = clipboardItem.MainNode.SpeedAdditionalBedRear;
            wrapperItem.CurrentNodeViewModel.SpeedNeedleBedRear = clipboardItem.MainNode.SpeedNeedleBedRear;
            // The three flags are copied last. ItemType, Key and SortIndex are never assigned
            // here, so the target item keeps its own kind, key and position.
            wrapperItem.ItemViewModel.IsFavorite = clipboardItem.IsFavorite;
            wrapperItem.ItemViewModel.IsOverwritable = clipboardItem.IsOverwritable;
            wrapperItem.ItemViewModel.IsInSetup = clipboardItem.IsInSetup;
        }

        /// <summary>
        /// Copies to the region item.
        /// </summary>
        /// <param name="clipboardItem">The clipboard item.</param>
        /// <param name="wrapperItem">The wrapper item.</param>
        /// <param name="regionKey">The region key.</param>
        protected override void CopyItemToRegionItem(ITableItemRefRackingCorrection clipboardItem, TableItemRackingCorrectionsWrapperViewModel wrapperItem, ushort regionKey)
        {
            // Picks the clipboard node whose region key equals regionKey. First throws
            // InvalidOperationException when none matches, so the clipboard item must hold a node
            // for that key. If several nodes match, the first one in Nodes is used.
            ITableItemRefNodeRackingCorrection copy = clipboardItem.Nodes.First(itm => itm.RegionKey.Key == regionKey);
            // Only node-level values are copied. The VCI index, color and flags stay with the main
            // item and are left unchanged on a region paste.
            wrapperItem.CurrentNodeViewModel.Description = copy.Description;
            wrapperItem.CurrentNodeViewModel.CorrectionAdditionalBedFront = copy.CorrectionAdditionalBedFront;
            wrapperItem.CurrentNodeViewModel.CorrectionAdditionalBedLeft = copy.CorrectionAdditionalBedLeft;
            wrapperItem.CurrentNodeViewModel.CorrectionAdditionalBedRear = copy.CorrectionAdditionalBedRear;
            wrapperItem.CurrentNodeViewModel.CorrectionAdditionalBedRight = copy.CorrectionAdditionalBedRight;
            wrapperItem.CurrentNodeViewModel.CorrectionNeedleBedRear = copy.CorrectionNeedleBedRear;
            wrapperItem.CurrentNodeViewModel.DirectionAdditionalBedFront = copy.DirectionAdditionalBedFront;
            wrapperItem.CurrentNodeViewModel.DirectionAdditionalBedLeft = copy.DirectionAdditionalBedLeft;
            wrapperItem.CurrentNodeViewModel.DirectionAdditionalBedRear = copy.DirectionAdditionalBedRear;
            wrapperItem.CurrentNodeViewModel.DirectionAdditionalBedRight = copy.DirectionAdditionalBedRight;
            wrapperItem.CurrentNodeViewModel.DirectionNeedleBedRear = copy.DirectionNeedleBedRear;
            wrapperItem.CurrentNodeViewModel.OverrackingAdditionalBedFront = copy.OverrackingAdditionalBedFront;
            wrapperItem.CurrentNodeViewModel.OverrackingAdditionalBedLeft = copy.OverrackingAdditionalBedLeft;
            wrapperItem.CurrentNodeViewModel.OverrackingAdditionalBedRear = copy.OverrackingAdditionalBedRear;
            wrapperItem.CurrentNodeViewModel.OverrackingAdditionalBedRight = copy.OverrackingAdditionalBedRight;
            wrapperItem.CurrentNodeViewModel.OverrackingNeedleBedRear = copy.OverrackingNeedleBedRear;
            wrapperItem.CurrentNodeViewModel.SpeedAdditionalBedDivided = copy.SpeedAdditionalBedDivided;
            wrapperItem.CurrentNodeViewModel.SpeedAdditionalBedFront = copy.SpeedAdditionalBedFront;
            wrapperItem.CurrentNodeViewModel.SpeedAdditionalBedRear = copy.SpeedAdditionalBedRear;
            wrapperItem.CurrentNodeViewModel.SpeedNeedleBedRear = copy.SpeedNeedleBedRear;
        }

        /// <summary>
        /// Gets the copy paste format.
        /// </summary>
        /// <param name="wrapperType">Type of the wrapper.</param>
        /// <returns>
        /// The copy paste format name.
        /// </returns>
        protected override string GetCopyPasteFormat(WrapperType wrapperType)
        {
            // The format depends on both the selected kind and the wrapper type. This gives four
            // distinct clipboard names and keeps Direct data apart from Index data, and main rows
            // apart from region rows.
            switch (SelectedItemType)
            {
                case TableItemRackingCorrectionType.Direct:
                    switch (wrapperType)
                    {
                        case WrapperType.MainItem:
                            return "TableRackingCorrectionDirect";
                        case WrapperType.RegionItem:
                            return "TableRackingCorrectionDirectRegionNode";
                    }

                    // A wrapper type other than MainItem or RegionItem breaks out to the final
                    // return.
                    break;
                case TableItemRackingCorrectionType.Index:
                    switch (wrapperType)
                    {
                        case WrapperType.MainItem:
                            return "TableRackingCorrectionIndex";
                        case WrapperType.RegionItem:
                            return "TableRackingCorrectionIndexRegionNode";
                    }

                    break;
            }

            // Returns null for any combination not matched above.
            return null;
        }

        /// <summary>
        /// Gets the visible items.
        /// </summary>
        /// <returns>The visible items.</returns>
        protected override IList<TableItemRackingCorrectionsWrapperViewModel> GetVisibleItems()
        {
            // Applies the same test as the active filter but directly to InternalItems, so the
            // result follows InternalItems order rather than the view's sort order. ToList returns
            // a new list, so later changes to InternalItems do not alter it.
            return InternalItems
                .Where(itm => itm.IsVisible &&
                itm.ItemViewModel.ItemType == this.SelectedItemType).ToList();
        }

        /// <summary>
        /// Called when [add item] is executed.
        /// </summary>
        protected override void OnAddItemCommandExecute()
        {
            // The table view model creates the item, and this code stamps it with the selected
            // kind before AddItem. The new row therefore already passes the current filter, which
            // matters because ItemType is not live-filtered.
            ITableItemRefRackingCorrection newItem = TableBaseViewModel.CreateItem();
            newItem.ItemType = this.SelectedItemType;
            TableBaseViewModel.AddItem(newItem);
        }

        /// <summary>
        /// Called when [item added].
        /// </summary>
        /// <param name="newItem">The new item.</param>
        /// <param name="currentNode">The current node.</param>
        /// <returns>The new wrapper item.</returns>
        protected override TableItemRackingCorrectionsWrapperViewModel OnItemAdded(ITableItemRackingCorrectionViewModel newItem, ITableItemNodeRackingCorrectionViewModel currentNode)
        {
            // Uses reference comparison. A node that is the item's main node yields a main item
            // wrapper, and any other node yields a region wrapper that carries that node. Both
            // kinds share the same item view model, so one item can appear as a main row plus one
            // row per region node passed in.
            if (newItem.MainNodeViewModel == currentNode)
            {
                return new TableItemRackingCorrectionsWrapperViewModel(this, newItem);
            }
            else
            {
                return new TableItemRackingCorrectionsWrapperViewModel(this, newItem, currentNode);
            }
        }

        /// <summary>
        /// Sets the parent.
        /// </summary>
        /// <param name="newWrapper">The new wrapper.</param>
        protected override void SetParentToItem(TableItemRackingCorrectionsWrapperViewModel newWrapper)
        {
            // Attaches a wrapper to this control view model, the same parent that OnItemAdded
            // passes to the wrapper constructor.
            newWrapper.SetParent(this);
        }

        /// <summary>
        /// Checks if the item is direct object.
        /// </summary>
        /// <param name="o">The item.</param>
        /// <returns>True if the item is a visible direct value item.</returns>
        private bool ItemsFilterDirect(object o)
        {
            // Rejects objects that are not wrappers, hidden wrappers, and wrappers of the other
            // kind. It must stay in step with GetVisibleItems, which applies the same test in
            // code.
            var vm = o as TableItemRackingCorrectionsWrapperViewModel;
            return vm != null && vm.IsVisible && vm.ItemViewModel.ItemType == TableItemRackingCorrectionType.Direct;
        }

        /// <summary>
        /// Checks if the item is index object.
        /// </summary>
        /// <param name="o">The item.</param>
        /// <returns>True if the item is a visible index value item.</returns>
        private bool ItemsFilterIndex(object o)
        {
            // The Index counterpart of ItemsFilterDirect. The constructor installs it first
            // because Index is the default kind.
            var vm = o as TableItemRackingCorrectionsWrapperViewModel;
            return vm != null && vm.IsVisible && vm.ItemViewModel.ItemType == TableItemRackingCorrectionType.Index;
        }

        /// <summary>
        /// Called when the machine changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The event arguments.</param>
        private void OnMachineViewModelChanged(object sender, EventArgs<MachineChangedMessage> eventArgs)
        {
            // Without machine attributes, MachineNeedleBedType keeps its last value, but the
            // columns are still recomputed below.
            if (PatternDataViewModel.MachineViewModel.MachineData.Attrib != null)
            {
                // Exactly two needle beds means no additional beds, so every additional bed column
                // is hidden. Example: with three beds and IsAdditionalBedDivisible true, the
                // result is WithDividedAdditionalNeedlebeds, which shows the Left, Right and
                // divided speed columns.
                if (PatternDataViewModel.MachineViewModel.MachineData.Attrib.NeedleBed.Count == 2)
                {
                    this.MachineNeedleBedType = MachineNeedleBedType.WithoutAdditionalNeedlebeds;
                }
                else if (PatternDataViewModel.MachineViewModel.MachineData.Attrib.NeedleBed.IsAdditionalBedDivisible)
                {
                    this.MachineNeedleBedType = MachineNeedleBedType.WithDividedAdditionalNeedlebeds;
                }
                else
                {
                    // Any bed count other than two, with a non-divisible additional bed, selects
                    // the Front and Rear layout.
                    this.MachineNeedleBedType = MachineNeedleBedType.WithUndividedAdditionalNeedlebeds;
                }
            }

            // Runs even when the attributes are missing, so the columns always reflect the current
            // MachineNeedleBedType.
            UpdateColumnVisibililty();
        }

        /// <summary>
        /// Sets the current selection index.
        /// </summary>
        private void RestoreSelectedIndex()
        {
            if (this.ListCollectionView != null)
            {
                // Refresh reapplies the filter and sorting. It also picks up ItemType changes that
                // live filtering does not track, so positions refer to the new kind's rows.
                this.ListCollectionView.Refresh();

                // Stays 0 for a kind that matches neither case, which selects the first row.
                int index = 0;

                switch (SelectedItemType)
                {
                    case TableItemRackingCorrectionType.Direct:
                        index = this.selectedIndexDirectValues;
                        break;

                    case TableItemRackingCorrectionType.Index:
                        index = this.selectedIndexIndexValues;
                        break;
                }

                // The saved position is an index into the filtered view and must lie between -1
                // and the current row count. A saved -1, which IndexOf returns when nothing was
                // current, leaves no current item.
                this.ListCollectionView.MoveCurrentToPosition(index);

                // Scrolling needs both an attached grid and a current item. After moving to -1
                // there is no current item, so nothing scrolls.
                if (this.DataGridControl != null && this.ListCollectionView.CurrentItem != null)
                {
                    this.DataGridControl.ScrollIntoView(this.ListCollectionView.CurrentItem);
                }
            }
        }

        /// <summary>
        /// Saves the last selected index.
        /// </summary>
        private void SaveLastSelectedIndex()
        {
            if (this.ListCollectionView != null)
            {
                switch (SelectedItemType)
                {
                    case TableItemRackingCorrectionType.Direct:
                        // IndexOf gives the position within the filtered and sorted view, not
                        // within InternalItems, which is what MoveCurrentToPosition later expects.
                        // It yields -1 when there is no current item.
                        this.selectedIndexDirectValues = this.ListCollectionView.IndexOf(this.ListCollectionView.CurrentItem);
                        break;

                    case TableItemRackingCorrectionType.Index:
                        this.selectedIndexIndexValues = this.ListCollectionView.IndexOf(this.ListCollectionView.CurrentItem);
                        break;
                }
            }
        }

        /// <summary>
        /// Updates the Column visibililty.
        /// </summary>
        private void UpdateColumnVisibililty()
        {
            // Each lookup casts ColumnIdentification to RackingCorrectionColumns and uses First.
            // Every looked-up column must therefore already be in ColumnsSource, and calling this
            // before CreateColumns throws.
            NewColumnPropertyWrapper vciIndexProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.VciIndex);
            NewColumnPropertyWrapper designRegionProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.DesignRegion);
            NewColumnPropertyWrapper showSubItemsProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.IsShownSubItems);

            // Only these three columns depend on the kind of item shown. Direct hides them all and
            // Index shows them all.
            switch (SelectedItemType)
            {
                case TableItemRackingCorrectionType.Direct:
                    vciIndexProperty.ColumnProperties.IsVisible = false;
                    designRegionProperty.ColumnProperties.IsVisible = false;
                    showSubItemsProperty.ColumnProperties.IsVisible = false;
                    break;

                case TableItemRackingCorrectionType.Index:
                    vciIndexProperty.ColumnProperties.IsVisible = true;
                    designRegionProperty.ColumnProperties.IsVisible = true;
                    showSubItemsProperty.ColumnProperties.IsVisible = true;
                    break;
            }

            // Fetches the fifteen additional bed columns whose visibility depends on the machine
            // layout. The four main rear bed columns are not among them.
            NewColumnPropertyWrapper directionAdditionalBedLeftProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.DirectionAdditionalBedLeft);
            NewColumnPropertyWrapper correctionAdditionalBedLeftProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.CorrectionAdditionalBedLeft);
            NewColumnPropertyWrapper overrackingAdditionalBedLeftProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.OverrackingAdditionalBedLeft);
            NewColumnPropertyWrapper directionAdditionalBedRightProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.DirectionAdditionalBedRight);
            NewColumnPropertyWrapper correctionAdditionalBedRightProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.CorrectionAdditionalBedRight);
            NewColumnPropertyWrapper overrackingAdditionalBedRightProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.OverrackingAdditionalBedRight);
            NewColumnPropertyWrapper speedAdditionalBedDividedProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.SpeedAdditionalBedDivided);
            NewColumnPropertyWrapper directionAdditionalBedFrontProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.DirectionAdditionalBedFront);
            NewColumnPropertyWrapper correctionAdditionalBedFrontProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.CorrectionAdditionalBedFront);
            NewColumnPropertyWrapper speedAdditionalBedFrontProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.SpeedAdditionalBedFront);
            NewColumnPropertyWrapper overrackingAdditionalBedFrontProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.OverrackingAdditionalBedFront);
            NewColumnPropertyWrapper directionAdditionalBedRearProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.DirectionAdditionalBedRear);
            NewColumnPropertyWrapper correctionAdditionalBedRearProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.CorrectionAdditionalBedRear);
            NewColumnPropertyWrapper speedAdditionalBedRearProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.SpeedAdditionalBedRear);
            NewColumnPropertyWrapper overrackingAdditionalBedRearProperty = this.ColumnsSource.First(itm => (RackingCorrectionColumns)itm.ColumnIdentification == RackingCorrectionColumns.OverrackingAdditionalBedRear);

            // Maps the bed layout to column groups. Without additional beds all fifteen columns
            // are hidden. Divided beds show the seven Left, Right and divided speed columns.
            // Undivided beds show the eight Front and Rear columns. Any other value shows all
            // fifteen.
            switch (this.MachineNeedleBedType)
            {
                // Two needle beds only: no additional bed column is relevant, so all of them are
                // hidden.
                case MachineNeedleBedType.WithoutAdditionalNeedlebeds:
                    directionAdditionalBedLeftProperty.ColumnProperties.IsVisible = false;
                    correctionAdditionalBedLeftProperty.ColumnProperties.IsVisible = false;
                    overrackingAdditionalBedLeftProperty.ColumnProperties.IsVisible = false;
                    directionAdditionalBedRightProperty.ColumnProperties.IsVisible = false;
                    correctionAdditionalBedRightProperty.ColumnProperties.IsVisible = false;
                    overrackingAdditionalBedRightProperty.ColumnProperties.IsVisible = false;
                    speedAdditionalBedDividedProperty.ColumnProperties.IsVisible = false;
                    directionAdditionalBedFrontProperty.ColumnProperties.IsVisible = false;
                    correctionAdditionalBedFrontProperty.ColumnProperties.IsVisible = false;
                    speedAdditionalBedFrontProperty.ColumnProperties.IsVisible = false;
                    overrackingAdditionalBedFrontProperty.ColumnProperties.IsVisible = false;
                    directionAdditionalBedRearProperty.ColumnProperties.IsVisible = false;
                    correctionAdditionalBedRearProperty.ColumnProperties.IsVisible = false;
                    speedAdditionalBedRearProperty.ColumnProperties.IsVisible = false;
                    overrackingAdditionalBedRearProperty.ColumnProperties.IsVisible = false;
                    break;

                // A divided additional bed shows the Left and Right values plus their shared
                // divided speed, and hides the Front and Rear group.
                case MachineNeedleBedType.WithDividedAdditionalNeedlebeds:
                    directionAdditionalBedLeftProperty.ColumnProperties.IsVisible = true;
                    correctionAdditionalBedLeftProperty.ColumnProperties.IsVisible = true;
                    overrackingAdditionalBedLeftProperty.ColumnProperties.IsVisible = true;
                    directionAdditionalBedRightProperty.ColumnProperties.IsVisible = true;
                    correctionAdditionalBedRightProperty.ColumnProperties.IsVisible = true;
                    overrackingAdditionalBedRightProperty.ColumnProperties.IsVisible = true;
                    speedAdditionalBedDividedProperty.ColumnProperties.IsVisible = true;
                    directionAdditionalBedFrontProperty.ColumnProperties.IsVisible = false;
                    correctionAdditionalBedFrontProperty.ColumnProperties.IsVisible = false;
                    speedAdditionalBedFrontProperty.ColumnProperties.IsVisible = false;
                    overrackingAdditionalBedFrontProperty.ColumnProperties.IsVisible = false;
                    directionAdditionalBedRearProperty.ColumnProperties.IsVisible = false;
                    correctionAdditionalBedRearProperty.ColumnProperties.IsVisible = false;
                    speedAdditionalBedRearProperty.ColumnProperties.IsVisible = false;
                    overrackingAdditionalBedRearProperty.ColumnProperties.IsVisible = false;
                    break;

                // An undivided additional bed shows the Front and Rear values, each with its own
                // speed column, and hides the Left and Right group.
                case MachineNeedleBedType.WithUndividedAdditionalNeedlebeds:
                    directionAdditionalBedLeftProperty.ColumnProperties.IsVisible = false;
                    correctionAdditionalBedLeftProperty.ColumnProperties.IsVisible = false;
                    overrackingAdditionalBedLeftProperty.ColumnProperties.IsVisible = false;
                    directionAdditionalBedRightProperty.ColumnProperties.IsVisible = false;
                    correctionAdditionalBedRightProperty.ColumnProperties.IsVisible = false;
                    overrackingAdditionalBedRightProperty.ColumnProperties.IsVisible = false;
                    speedAdditionalBedDividedProperty.ColumnProperties.IsVisible = false;
                    directionAdditionalBedFrontProperty.ColumnProperties.IsVisible = true;
                    correctionAdditionalBedFrontProperty.ColumnProperties.IsVisible = true;
                    speedAdditionalBedFrontProperty.ColumnProperties.IsVisible = true;
                    overrackingAdditionalBedFrontProperty.ColumnProperties.IsVisible = true;
                    directionAdditionalBedRearProperty.ColumnProperties.IsVisible = true;
                    correctionAdditionalBedRearProperty.ColumnProperties.IsVisible = true;
                    speedAdditionalBedRearProperty.ColumnProperties.IsVisible = true;
                    overrackingAdditionalBedRearProperty.ColumnProperties.IsVisible = true;
                    break;

                // A MachineNeedleBedType not matched above shows every additional bed column
                // rather than hiding any.
                default:
                    directionAdditionalBedLeftProperty.ColumnProperties.IsVisible = true;
                    correctionAdditionalBedLeftProperty.ColumnProperties.IsVisible = true;
                    overrackingAdditionalBedLeftProperty.ColumnProperties.IsVisible = true;
                    directionAdditionalBedRightProperty.ColumnProperties.IsVisible = true;
                    correctionAdditionalBedRightProperty.ColumnProperties.IsVisible = true;
                    overrackingAdditionalBedRightProperty.ColumnProperties.IsVisible = true;
                    speedAdditionalBedDividedProperty.ColumnProperties.IsVisible = true;
                    directionAdditionalBedFrontProperty.ColumnProperties.IsVisible = true;
                    correctionAdditionalBedFrontProperty.ColumnProperties.IsVisible = true;
                    speedAdditionalBedFrontProperty.ColumnProperties.IsVisible = true;
                    overrackingAdditionalBedFrontProperty.ColumnProperties.IsVisible = true;
                    directionAdditionalBedRearProperty.ColumnProperties.IsVisible = true;
                    correctionAdditionalBedRearProperty.ColumnProperties.IsVisible = true;
                    speedAdditionalBedRearProperty.ColumnProperties.IsVisible = true;
                    overrackingAdditionalBedRearProperty.ColumnProperties.IsVisible = true;
                    break;
            }
        }
        #endregion Methods
    }
}
