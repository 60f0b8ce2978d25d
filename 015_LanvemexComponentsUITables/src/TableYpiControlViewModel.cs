/*
 * Drives a data grid of Ypi table entries. The constructor wraps the shared InternalItems in two
 * filtered, sorted collection views, one for Index entries and one for Calibration entries. It
 * then raises an initial items-changed notification and builds the column definitions. Each row is
 * a wrapper that stands either for an item's main node or for one of its region nodes, and the
 * IsMainItem and IsRegionItem binding paths decide which cells are shown or editable for that row.
 * For copy and paste, this class supplies a clipboard format name per wrapper kind and fills a
 * main or region row from a clipboard item, while the grid, attached later through
 * DataGridControl, receives the delete hook.
 */
namespace Lanvemex.Components.UI.Tables
{
    using System;
    using System.Collections;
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
    using Lanvemex.Components.UI.BasicControls.Controls;
    using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
    using Lanvemex.Components.UI.CommonResources;
    using Lanvemex.Components.UI.Tables.Resources;
    using Lanvemex.Components.ViewModelFactory;

    /// <summary>
    ///     Kapselt den ViewModel der Ypi-Tabelle.
    /// </summary>
    [HelpTopic(HelpTopicId.TableControl_Ypi)]
    public class TableYpiControlViewModel : TableBaseControlViewModel<ITableRefYpi, ITableItemRefYpi, ITableItemYpiViewModel, ITableItemRefNodeYpi, ITableItemNodeYpiViewModel, TableItemYpisWrapperViewModel>
    {
        /// <summary>
        ///     Liste der Spalten, die im Grid angezeigt werden.
        /// </summary>
        private enum YpiColumns
        {
            /// <summary>
            /// Each value identifies one grid column and is passed to the matching column wrapper
            /// in CreateColumns. The four engaging-width and height-offset columns use a cell
            /// template identifier instead and have no entry here.
            /// </summary>
            SortIndex = 0,

            /// <summary>
            /// Toggle that shows or hides an item's region rows; its cell is enabled only when the
            /// row has showable sub-items.
            /// </summary>
            IsShownSubItems = 1,

            /// <summary>
            /// Global status checkbox, shown and enabled only on main-item rows; users cannot sort,
            /// resize or copy it.
            /// </summary>
            IsInGlobalStatus = 2,

            /// <summary>
            ///     Die Key Taste
            /// </summary>
            Key = 3,

            /// <summary>
            ///     Ypi Wert für dieses Muster.
            /// </summary>
            YpiIndex = 4,

            /// <summary>
            /// Region column, drawn from a custom data template, shown and enabled only on
            /// region-item rows, and fixed at a width of 22.
            /// </summary>
            DesignRegion = 5,

            /// <summary>
            ///     Farbe des Ypis.
            /// </summary>
            ColorPicker = 6,

            /// <summary>
            ///     Beschreibung des Ypis
            /// </summary>
            Description = 7,

            /// <summary>
            /// Favorite flag on the item view model, shown only on main rows; unlike the columns
            /// before it, users can sort by it.
            /// </summary>
            IsFavorite = 8,

            /// <summary>
            /// Overwritable flag, built the same way as IsFavorite: editable, sortable and shown
            /// only on main rows.
            /// </summary>
            IsOverwritable = 9,

            /// <summary>
            /// This column is bound to ItemViewModel.IsInSetup, not to a property of this name; it
            /// uses the SCol header and tooltip keys.
            /// </summary>
            IsSintral = 10
        }

        /// <summary>
        ///     Referenz auf das Control.
        /// </summary>
        private TableDataGridBase dataGridControl;

        /// <summary>
        ///     Initializes a new instance of the <see cref="TableYpiControlViewModel" /> class.
        /// </summary>
        /// <param name="tableBaseViewModel">
        ///     Die <see cref="ITableYpiViewModel" />.
        /// </param>
        public TableYpiControlViewModel(ITableYpiViewModel tableBaseViewModel)
            : base(tableBaseViewModel)
        {
            // Two views share InternalItems and differ only in their filter, so an item with
            // ItemType Index appears in this view and one with Calibration in
            // SpezialItemsView. An item of any other type appears in neither.
            this.ListCollectionView = new ListCollectionView(this.InternalItems) { Filter = new Predicate<object>(this.ItemsFilter) };
            // The primary order is SortIndex ascending, and the design region index breaks ties.
            // For example, two rows with SortIndex 3 and region indexes 5 and 2 appear as region 2
            // first, then region 5.
            this.ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex), ListSortDirection.Ascending));
            this.ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index), ListSortDirection.Ascending));
            // Live sorting re-sorts a row as soon as one of the listed properties changes on it,
            // so editing a SortIndex cell moves the row at once. When the view cannot change live
            // sorting, the sort order is only reapplied when the view is refreshed.
            if (this.ListCollectionView.CanChangeLiveSorting)
            {
                // These live sorting properties mirror the two sort descriptions; a sort key left
                // out here would only take effect on a refresh.
                this.ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex));
                this.ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index));
                this.ListCollectionView.IsLiveSorting = true;
            }

            // Only IsVisible is watched live, so a row leaves or re-enters the view when its
            // visibility flips. ItemType is not watched, so a changed ItemType only reaches the
            // filter on the next refresh.
            if (this.ListCollectionView.CanChangeLiveFiltering)
            {
                // This is the same IsVisible flag that both filter methods test before checking
                // the item type.
                this.ListCollectionView.LiveFilteringProperties.Add(Property.NameOf(() => DummyItem.IsVisible));
                this.ListCollectionView.IsLiveFiltering = true;
            }

            // Second view over the same InternalItems, set up exactly like ListCollectionView
            // except for its filter, which admits Calibration entries instead of Index entries.
            this.SpezialItemsView = new ListCollectionView(this.InternalItems) { Filter = new Predicate<object>(this.SpezialItemsFilter) };
            this.SpezialItemsView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex), ListSortDirection.Ascending));
            this.SpezialItemsView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index), ListSortDirection.Ascending));
            if (this.SpezialItemsView.CanChangeLiveSorting)
            {
                // The sort keys match the first view's, so rows in both grids follow the same
                // SortIndex and region order.
                this.SpezialItemsView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex));
                this.SpezialItemsView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index));
                this.SpezialItemsView.IsLiveSorting = true;
            }

            if (this.SpezialItemsView.CanChangeLiveFiltering)
            {
                // As in the first view, hiding a row drops it from this view without a refresh.
                this.SpezialItemsView.LiveFilteringProperties.Add(Property.NameOf(() => DummyItem.IsVisible));
                this.SpezialItemsView.IsLiveFiltering = true;
            }

            // Anzahl Command CanExecuteChanged feuern
            this.OnTableBaseItemsChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, this.TableBaseViewModel.Items));

            // Columns are created last and only once, so any value read during creation keeps its
            // construction-time state. For example, the Key column's visibility comes from
            // IsKeyColumnShown as it stands at this point.
            this.CreateColumns();
        }

        /// <summary>
        ///     Ermittelt die Speziellen sybols.
        /// </summary>
        /// <value>
        ///     Die <see cref="ListCollectionView" />
        /// </value>
        public ListCollectionView SpezialItemsView { get; }

        /// <summary>
        ///     Gets or sets the data grid control.
        /// </summary>
        /// <value>
        ///     The dataGridControl.
        /// </value>
        public TableDataGridBase DataGridControl
        {
            get
            {
                return this.dataGridControl;
            }

            set
            {
                // The grid receives the delete hook only when the reference changes. Assigning
                // null only clears the reference.
                if (!Equals(this.DataGridControl, value))
                {
                    this.dataGridControl = value;
                    // A null grid gets no hook, but the field still changes, so a later non-null
                    // grid installs the hook on itself.
                    if (this.dataGridControl != null)
                    {
                        this.dataGridControl.PreviewDeleteItems = this.PreviewDeleteItems;
                    }
                }
            }
        }

        /// <summary>
        ///     Ermittelt die <see cref="DesignRegionItems" />.
        /// </summary>
        public IEnumerable<IDesignRegionViewModel> DesignRegionItems
        {
            get
            {
                // Without pattern data behind the table there are no regions, and an empty list is
                // returned rather than null, so callers can enumerate the result without a null
                // check.
                if (this.PatternDataViewModel != null)
                {
                    // OrderBy is deferred, so each enumeration sorts the current region collection
                    // by Index again. For example, regions with indexes 4, 1 and 2 come out as 1,
                    // 2, 4.
                    return this.PatternDataViewModel.DesignRegionViewModelCollection.OrderBy(itm => itm.Index);
                }

                return new List<IDesignRegionViewModel>();
            }
        }

        /// <summary>
        ///     Ermittelt die <see cref="ListCollectionView" />.
        /// </summary>
        public ListCollectionView ListCollectionView { get; }

        /// <summary>
        ///     Ermittelt den PatternDataViewModel.
        /// </summary>
        public IPatternDataViewModel PatternDataViewModel
        {
            get
            {
                // The presenter counts as pattern data only when it implements IPatternData; any
                // other presenter, or a null one, yields null here.
                var patternData = this.TableBaseViewModel.DataTable.Presenter as IPatternData;
                // Nothing is cached: every read asks the factory again for the view model of the
                // presenter as it is now.
                return patternData != null ? ViewModelFactory.ViewModel.Factory.GetPatternDataViewModel(patternData) : null;
            }
        }

        /// <summary>
        ///     Erstellt die Columns.
        /// </summary>
        internal override sealed void CreateColumns()
        {
            // SortIndex
            this.ColumnsSource.Add(
                new NumberColumnPropertyWrapper(YpiColumns.SortIndex)
                {
                    Binding = Property.NameOf(() => DummyItem.SortIndex),
                    DecimalPlaces = 0,
                    CanBeNull = false,
                    MaxValueBindingPath = Property.NameOf(() => DummyItem.MaxSortIndex),
                    MinValue = 1,
                    StepSize = 1,
                    CellProperties = { HorizontalAlignment = HorizontalAlignment.Right, IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem) },
                    ColumnProperties = { HeaderIconResource = "Dummy16", TranslationToolTipKey = "TableBaseControlViewModel_SortIndexColumn_ToolTip", IsAvailableInHeaderContextMenu = false }
                });

            // Show hide region items
            this.ColumnsSource.Add(
                new ShowSubItemsColumnPropertyWrapper(YpiColumns.IsShownSubItems)
                {
                    Binding = Property.NameOf(() => DummyItem.IsShownSubItems),
                    IsMainItemBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                    CellProperties = { IsEnabledBindingPath = Property.NameOf(() => DummyItem.HasShowAbleSubItems) },
                    ColumnProperties = { CanUserResize = false, CanUserSort = false, CanCopyContent = false, TranslationToolTipKey = "TableBaseControlViewModel_ShowHideRegionColumn_ToolTip", IsAvailableInHeaderContextMenu = false }
                });

            // Globale Einstellung
            this.ColumnsSource.Add(
                new CheckBoxColumnPropertyWrapper(YpiColumns.IsInGlobalStatus)
                {
                    Binding = Property.NameOf(() => DummyItem.IsInGlobalStatus),
                    IconResource = "GsAttributeBoth16",
                    CellProperties = { IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem), IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem) },
                    ColumnProperties = { CanUserResize = false, CanUserSort = false, CanCopyContent = false, HeaderIconResource = "GsAttributeBoth16", TranslationToolTipKey = "GlobalStateFrontRearTooltipTables", IsAvailableInHeaderContextMenu = false }
                });

            // Key
            this.ColumnsSource.Add(
                new TextColumnPropertyWrapper(YpiColumns.Key)
                {
                    Binding = Property.NameOf(() => DummyItem.ItemViewModel.Key),
                    CellProperties = { CanUserEdit = false, IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem) },
                    ColumnProperties = { LocalizedName = "KEY", TranslationToolTipKey = "Key", IsAvailableInHeaderContextMenu = false, IsVisible = this.IsKeyColumnShown }
                });

            // YpiIndex
            this.ColumnsSource.Add(
                new NumberColumnPropertyWrapper(YpiColumns.YpiIndex)
                {
                    Binding = Property.NameOf(() => DummyItem.ItemViewModel.YpiIndex),
                    DecimalPlaces = 0,
                    CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsNotUsedInSintralFunction)),
                    MaxValue = 99,
                    MinValue = 1,
                    StepSize = 1,
                    StringFormat = "0;;Q",
                    CellProperties =
                        {
                            HorizontalAlignment = HorizontalAlignment.Right,
                            IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                            IsEnabledBinding = new Binding() { Path = new PropertyPath(Property.NameOf(() => DummyItem.IsIndexEditable)) }
                        },
                    ColumnProperties = { TranslationKey = "YPIIndexHeaderTables", TranslationToolTipKey = "YPIIndexTooltipTables", IsAvailableInHeaderContextMenu = false }
                });

            // Region
            this.ColumnsSource.Add(
                new CustomTemplateColumnPropertyWrapper(YpiColumns.DesignRegion)
                {
                    CustomDataTemplate = "DesignRegionDataTemplate",
                    CellProperties =
                        {
                            IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsRegionItem),
                            IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsRegionItem),
                            ToolTipDataTemplate = "DesignRegionToolTipTemplate"
                        },
                    ColumnProperties = { CanCopyContent = false, HeaderIconResource = "RegionManagerRibbonCommand16", TranslationToolTipKey = "TableBaseControlViewModel_RegionColumn_ToolTip", Width = new DataGridLength(22), IsAvailableInHeaderContextMenu = false }
                });

            // Color
            this.ColumnsSource.Add(
                new PopupButtonColumnPropertyWrapper(YpiColumns.ColorPicker)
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
                    ColumnProperties = { CanUserResize = false, TranslationToolTipKey = "ColorTooltipTables", Width = new DataGridLength(34), IsAvailableInHeaderContextMenu = false }
                });

            // EngagingWidthLeft
            this.ColumnsSource.Add(
                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                    Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.EngagingWidthLeft),
                    DecimalPlaces = 1,
                    StepSize = 0.1,
                    CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                    MaxValue = ValueRanges.Table_Ypi_MeshWidthToLeft_MaxValue,
                    MinValue = ValueRanges.Table_Ypi_MeshWidthToLeft_MinValue,
                    CellProperties = { HorizontalAlignment = HorizontalAlignment.Right, IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsEditable) },
                    ColumnProperties = { TranslationKey = "EngagingWidthLeftHeaderTables", TranslationToolTipKey = "EngagingWidthLeftTooltipTables" }
                });

            // HeightOffsetToLeft
            this.ColumnsSource.Add(
                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                    Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.HeightOffsetToLeft),
                    DecimalPlaces = 1,
                    StepSize = 0.1,
                    CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                    MaxValue = ValueRanges.Table_Ypi_HeightOffsetToLeft_MaxValue,
                    MinValue = ValueRanges.Table_Ypi_HeightOffsetToLeft_MinValue,
                    CellProperties = { HorizontalAlignment = HorizontalAlignment.Right, IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsEditable) },
                    ColumnProperties = { TranslationKey = "HeightOffsetToLeftHeaderTables", TranslationToolTipKey = "HeightOffsetToLeftTooltipTables" }
                });

            // EngagingWidthRight
            this.ColumnsSource.Add(
                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                    Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.EngagingWidthRight),
                    DecimalPlaces = 1,
                    StepSize = 0.1,
                    CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                    MaxValue = ValueRanges.Table_Ypi_MeshWidthToRight_MaxValue,
                    MinValue = ValueRanges.Table_Ypi_MeshWidthToRight_MinValue,
                    CellProperties = { HorizontalAlignment = HorizontalAlignment.Right, IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsEditable) },
                    ColumnProperties = { TranslationKey = "EngagingWidthRightHeaderTables", TranslationToolTipKey = "EngagingWidthRightTooltipTables" }
                });

            // HeightOffsetToRight
            this.ColumnsSource.Add(
                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                    Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.HeightOffsetToRight),
                    DecimalPlaces = 1,
                    StepSize = 0.1,
                    CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                    MaxValue = ValueRanges.Table_Ypi_HeightOffsetToRight_MaxValue,
                    MinValue = ValueRanges.Table_Ypi_HeightOffsetToRight_MinValue,
                    CellProperties = { HorizontalAlignment = HorizontalAlignment.Right, IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsEditable) },
                    ColumnProperties = { TranslationKey = "HeightOffsetToRightHeaderTables", TranslationToolTipKey = "HeightOffsetToRightTooltipTables" }
                });

            // Description
            this.ColumnsSource.Add(
                new TextColumnPropertyWrapper(YpiColumns.Description)
                {
                    Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.Description),
                    ColumnProperties = { TranslationKey = "DescriptionHeaderTables", TranslationToolTipKey = "DescriptionTooltipTables" }
                });

            // IsFavorite
            this.ColumnsSource.Add(
                new CheckBoxColumnPropertyWrapper(YpiColumns.IsFavorite)
                {
                    Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsFavorite),
                    CellProperties =
                        {
                            CanUserEdit = true,
                            IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                        },
                    ColumnProperties = { CanUserResize = false, CanUserSort = true, TranslationKey = "FColHeaderTables", TranslationToolTipKey = "FColTooltipTables" }
                });

            // IsOverwritable
            this.ColumnsSource.Add(
                new CheckBoxColumnPropertyWrapper(YpiColumns.IsOverwritable)
                {
                    Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsOverwritable),
                    CellProperties = { CanUserEdit = true, IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem) },
                    ColumnProperties = { CanUserResize = false, CanUserSort = true, TranslationKey = "OColHeaderTables", TranslationToolTipKey = "OColTooltipTables" }
                });

            // IsInSetup
            this.ColumnsSource.Add(
                new CheckBoxColumnPropertyWrapper(YpiColumns.IsSintral)
                {
                    Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsInSetup),
                    CellProperties =
                        {
                            CanUserEdit = true,
                            IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                        },
                    ColumnProperties = { CanUserResize = false, CanUserSort = true, TranslationKey = "SColHeaderTables", TranslationToolTipKey = "SColTooltipTables" }
                });
        }

        #region Copy/Paste

        /// <summary>
        ///     Copy Item in to [MainNode] of parameter
        /// </summary>
        /// <param name="clipboardItem">
        ///     New <see cref="ITableItemRefYpi" />.
        /// </param>
        /// <param name="wrapperItem">
        ///     The <see cref="TableItemYpisWrapperViewModel" />.
        /// </param>
        protected override void CopyItemToMainItem(ITableItemRefYpi clipboardItem, TableItemYpisWrapperViewModel wrapperItem)
        {
            // Only the clipboard item's main node and item-level values are taken here; region
            // nodes are not touched, because CopyItemToRegionItem fills a single region row.
            wrapperItem.ItemViewModel.YpiIndex = clipboardItem.YpiIndex;
            // The clipboard item holds its color inside ItemColor, so the Color value is taken out
            // of it before assignment.
            wrapperItem.ItemViewModel.Color = clipboardItem.ItemColor.Color;

            // Node
            wrapperItem.CurrentNodeViewModel.Description = clipboardItem.MainNode.Description;
            // Description goes through the node view model, but the four width and offset values
            // are written straight to the underlying NodeItem rather than through the view model's
            // properties.
            wrapperItem.CurrentNodeViewModel.NodeItem.EngagingWidthLeft = clipboardItem.MainNode.EngagingWidthLeft;
            wrapperItem.CurrentNodeViewModel.NodeItem.EngagingWidthRight = clipboardItem.MainNode.EngagingWidthRight;
            wrapperItem.CurrentNodeViewModel.NodeItem.HeightOffsetToLeft = clipboardItem.MainNode.HeightOffsetToLeft;
            wrapperItem.CurrentNodeViewModel.NodeItem.HeightOffsetToRight = clipboardItem.MainNode.HeightOffsetToRight;

            // The three flags copied last back the IsFavorite, IsOverwritable and IsSintral
            // columns.
            wrapperItem.ItemViewModel.IsFavorite = clipboardItem.IsFavorite;
            wrapperItem.ItemViewModel.IsOverwritable = clipboardItem.IsOverwritable;
            wrapperItem.ItemViewModel.IsInSetup = clipboardItem.IsInSetup;
        }

        /// <summary>
        ///     Copy Item int the [Region] parameter
        /// </summary>
        /// <param name="clipboardItem">
        ///     The <see cref="ITableItemRefYpi" />.
        /// </param>
        /// <param name="wrapperItem">
        ///     The <see cref="TableItemYpisWrapperViewModel" />.
        /// </param>
        /// <param name="regionKey">
        ///     Parameter Key des copy-Bereiches.
        /// </param>
        protected override void CopyItemToRegionItem(ITableItemRefYpi clipboardItem, TableItemYpisWrapperViewModel wrapperItem, ushort regionKey)
        {
            // The source node is the one whose region key equals regionKey. First throws
            // InvalidOperationException when the clipboard item has no such node, and when several
            // match, the first in Nodes order wins.
            var newNode = clipboardItem.Nodes.First(itm => itm.RegionKey.Key == regionKey);
            // Only the description and the four width and offset values are copied, so item-level
            // fields such as YpiIndex, color and the flags on the target stay unchanged.
            wrapperItem.CurrentNodeViewModel.Description = newNode.Description;
            wrapperItem.CurrentNodeViewModel.NodeItem.EngagingWidthLeft = newNode.EngagingWidthLeft;
            wrapperItem.CurrentNodeViewModel.NodeItem.EngagingWidthRight = newNode.EngagingWidthRight;
            wrapperItem.CurrentNodeViewModel.NodeItem.HeightOffsetToLeft = newNode.HeightOffsetToLeft;
            wrapperItem.CurrentNodeViewModel.NodeItem.HeightOffsetToRight = newNode.HeightOffsetToRight;
        }

        /// <summary>
        ///     Get the current copy Format
        /// </summary>
        /// <param name="wrapperType">
        ///     The <see cref="WrapperType" />.
        /// </param>
        /// <returns>
        ///     Name of copy Format
        /// </returns>
        protected override string GetCopyPasteFormat(WrapperType wrapperType)
        {
            // Main rows and region rows get different format names, which keeps the two kinds of
            // clipboard content apart; any other wrapper type returns null.
            switch (wrapperType)
            {
                case WrapperType.MainItem:
                    return "TableYpiIndex";
                case WrapperType.RegionItem:
                    return "TableYpiIndexRegionNode";
                default:
                    return null;
            }
        }

        #endregion

        /// <summary>
        ///     Liste der Elemente für den Undoablecommand ermitteln.
        /// </summary>
        /// <returns>
        ///     Liste der Elemente.
        /// </returns>
        protected override IList<TableItemYpisWrapperViewModel> GetVisibleItems()
        {
            // Visibility is the only test here, so the list holds visible rows of every item type
            // from InternalItems, in collection order rather than the views' sort order. ToList
            // takes a snapshot that later collection changes do not alter.
            return this.InternalItems.Where(itm => itm.IsVisible).ToList();
        }

        /// <summary>
        ///     Fügt einen neuen Wert hinzu.
        /// </summary>
        protected override void OnAddItemCommandExecute()
        {
            var parameter = this.TableBaseViewModel.CreateItem();
            // Rows added through the add command are always regular Index entries.
            // Calibration entries are never created this way.
            parameter.ItemType = TableItemYpiType.Index;
            // The type must be set before AddItem: the views run their filter when an item
            // arrives, and ItemType is not a live filtering property, so setting it later would
            // not move the row into the Index view.
            this.TableBaseViewModel.AddItem(parameter);
        }

        /// <summary>
        ///     Event nachdem ein neuer Item erstellt wurde.
        /// </summary>
        /// <param name="newItem">
        ///     New <see cref="ITableItemYpiViewModel" />.
        /// </param>
        /// <param name="currentNode">
        ///     New <see cref="ITableItemNodeYpiViewModel" />.
        /// </param>
        /// <returns>
        ///     ggf. neuer <see cref="TableItemYpisWrapperViewModel" />.
        /// </returns>
        protected override TableItemYpisWrapperViewModel OnItemAdded(ITableItemYpiViewModel newItem, ITableItemNodeYpiViewModel currentNode)
        {
            // Wenn es der Hauptknoten ist, fügen wir ihn als Hauptitem hinzu.
            if (newItem.MainNodeViewModel == currentNode)
            {
                // The match is by reference. A main-node wrapper is built from the item alone and
                // stands for the item's main row.
                return new TableItemYpisWrapperViewModel(this, newItem);
            }

            // Any other node produces a region-row wrapper bound to that specific node of the same
            // item.
            return new TableItemYpisWrapperViewModel(this, newItem, currentNode);
        }

        /// <summary>
        /// Setzt den Parent des Eintrags.
        /// </summary>
        protected override void SetParentToItem(TableItemYpisWrapperViewModel newWrapper)
        {
            // The wrapper receives this view model, the same instance the constructors in
            // OnItemAdded are given.
            newWrapper.SetParent(this);
        }

        /// <summary>
        /// Filter Method
        /// </summary>
        /// <param name="o">
        /// The <see cref="object"/>.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool SpezialItemsFilter(object o)
        {
            TableItemYpisWrapperViewModel tableItem = o as TableItemYpisWrapperViewModel;

            // Anything that is not a wrapper, including null, is rejected. A wrapper must be
            // visible and of type Calibration to appear in SpezialItemsView.
            return tableItem != null && tableItem.IsVisible && tableItem.ItemViewModel.ItemType == TableItemYpiType.Calibration;
        }

        /// <summary>
        /// Filter Method
        /// </summary>
        /// <param name="o">
        /// The <see cref="object"/>.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool ItemsFilter(object o)
        {
            TableItemYpisWrapperViewModel tableItem = o as TableItemYpisWrapperViewModel;

            // This is the same test as SpezialItemsFilter but for Index entries. An item has one
            // type, so no row appears in both views, and rows of any other type appear in neither.
            return tableItem != null && tableItem.IsVisible && tableItem.ItemViewModel.ItemType == TableItemYpiType.Index;
        }
    }
}
