/*
 * A WPF view model for a stitch length table that shows either Direct or Index entries in one
 * filtered, sorted ListCollectionView and the Nps-type entries in a second view, SpezialItemsView.
 * Both views read the same InternalItems wrapper collection from the base class. The constructor
 * builds the views, replays the existing table items as an Add so wrappers exist, then creates the
 * columns and sets their visibility. Changing SelectedItemType swaps the main view's filter, keeps
 * a separate current position for Direct and for Index, and shows or hides the columns that only
 * apply to Index entries. The copy/paste overrides write clipboard items onto wrappers and choose
 * a clipboard format from the selected type and the wrapper kind.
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
using System.Windows.Media;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.Tables.Resources;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.TranslationMemory;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Table control view model for stitch length entries; wrappers can be main rows (an item's
    /// main node) or region rows (one node per design region of the same item).
    /// </summary>
    [HelpTopic(HelpTopicId.TableControl_StitchLengthSecond)]
    public class TableStitchLengthSecondControlViewModel : TableBaseControlViewModel<ITableRefStitchLengthSecond, ITableItemRefStitchLengthSecond,
                                                                                    ITableItemStitchLengthSecondViewModel, ITableItemRefNodeStitchLengthSecond, ITableItemNodeStitchLengthSecondViewModel, TableItemStitchLengthSecondsWrapperViewModel>
    {
        /// <summary>
        /// Identifies each column through ColumnIdentification. UpdateColumnVisibililty looks up
        /// NpsIndex, DesignRegion and IsShownSubItems with First, so CreateColumns must keep adding
        /// those three. The display order comes from the order of the Add calls, not from the order
        /// of this enum.
        /// </summary>
        private enum StitchLengthSecondColumns
        {
            SortIndex,
            IsShownSubItems,
            Key,
            NpsIndex,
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
        #region Fields

        /// <summary>
        /// Starts as Index, which matches the ItemsFilterIndex filter the constructor installs; the
        /// two must agree, or the first switch would save and restore the wrong slot.
        /// </summary>
        private TableItemStitchLengthSecondType selectedItemType = TableItemStitchLengthSecondType.Index;

        /// <summary>
        /// Backing field for DataGridControl; set it only through the property, which also hooks up
        /// the delete handler.
        /// </summary>
        private TableDataGridBase dataGridControl;

        /// <summary>
        /// Last current position of the main view for each type, saved on every type switch and
        /// restored on the next switch back; both start at 0, the first row.
        /// </summary>
        private int selectedIndexDirectValues;
        private int selectedIndexIndexValues;

        #endregion Fields

        /// <summary>
        ///  constructor
        /// </summary>
        /// <param name="tableBaseViewModel"></param>
        public TableStitchLengthSecondControlViewModel(ITableStitchLengthSecondViewModel tableBaseViewModel)
            : base(tableBaseViewModel)
        {
            // The main grid's view. It is filtered for the default Index type until
            // SelectedItemType replaces the filter.
            ListCollectionView = new ListCollectionView(InternalItems);
            ListCollectionView.Filter = ItemsFilterIndex;
            // Rows sort by the item's SortIndex first. Rows that share an item view model, such as
            // a main row and its region rows, are then ordered by design region Index.
            ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex), ListSortDirection.Ascending));
            ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index), ListSortDirection.Ascending));
            // Live sorting is only turned on where the view supports it. Without it, an edited
            // SortIndex moves its row only after the next Refresh.
            if (ListCollectionView.CanChangeLiveSorting)
            {
                ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex));
                ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.CurrentNodeViewModel.DesignRegionViewModel.Index));
                ListCollectionView.IsLiveSorting = true;
            }

            // Live filtering only tracks IsVisible, so expanding or collapsing sub items updates
            // the view at once. Changes to ItemType or NpsIndex are not re-evaluated until a
            // Refresh, such as the one RestoreSelectedIndex performs.
            if (ListCollectionView.CanChangeLiveFiltering)
            {
                ListCollectionView.LiveFilteringProperties.Add(Property.NameOf(() => DummyItem.IsVisible));
                ListCollectionView.IsLiveFiltering = true;
            }

            // A second view over the same wrappers, with no sorting, holding only the Nps-type
            // items for the special grid.
            SpezialItemsView = new ListCollectionView(InternalItems);
            SpezialItemsView.Filter = SpezialItemsFilter;

            // Replays every item already in the table as one Add event, so wrappers exist for
            // items created before this view model. This must follow the view setup and precede
            // UpdateColumnVisibililty, which needs the columns from CreateColumns.
            OnTableBaseItemsChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, TableBaseViewModel.Items));
            CreateColumns();
            UpdateColumnVisibililty();
        }

        /// <summary>
        ///  Columns of the spezial items (calculated items) view
        /// </summary>
        /// <value>The specific items columns.</value>
        public ObservableCollection<NewColumnPropertyWrapper> SpezialItemsColumnsSource { get; set; } = new ObservableCollection<NewColumnPropertyWrapper>();

        /// <summary>
        ///  Spezial items (calculated items) view
        /// </summary>
        /// <value>The specific items view.</value>
        public ListCollectionView SpezialItemsView { get; }

        /// <summary>
        ///  The wrapper datagrid control
        /// </summary>
        /// <value>The data grid control.</value>
        public TableDataGridBase DataGridControl
        {
            // Hands out the grid assigned last, or null before any assignment.
            get { return dataGridControl; }

            set
            {
                // Skips reassigning the same grid, so the delete hook is set once per grid; a new
                // grid routes its item deletions through PreviewDeleteItems.
                if (!Equals(DataGridControl, value))
                {
                    dataGridControl = value;
                    dataGridControl.PreviewDeleteItems = PreviewDeleteItems;
                }
            }
        }

        /// <summary>
        ///  The IDesignRegionViewModels
        /// </summary>
        /// <value>The design region items.</value>
        public IEnumerable<IDesignRegionViewModel> DesignRegionItems
        {
            get
            {
                // Regions are sorted by Index for the region picker; with no pattern data an empty
                // list is returned rather than null.
                return PatternDataViewModel != null
                           ? PatternDataViewModel.DesignRegionViewModelCollection.OrderBy(itm => itm.Index)
                           : new List<IDesignRegionViewModel>();
            }
        }

        /// <summary>
        /// The ListCollectionView
        /// </summary>
        /// <value>The list collection view.</value>
        public ListCollectionView ListCollectionView { get; }

        /// <summary>
        /// The pattern data
        /// </summary>
        public IPatternDataViewModel PatternDataViewModel
        {
            get
            {
                // Resolves the pattern data through the table's Presenter on every read; yields
                // null when the presenter is not an IPatternData, otherwise asks the view model
                // factory for its view model.
                var data = TableBaseViewModel.DataTable.Presenter as IPatternData;
                return data == null ? null : ViewModelFactory.ViewModel.Factory.GetPatternDataViewModel(data);
            }
        }

        /// <summary>
        /// Gets or sets the type of the selected item: Direct or Index
        /// </summary>
        /// <value>The type of the selected item.</value>
        public TableItemStitchLengthSecondType SelectedItemType
        {
            get
            {
                return selectedItemType;
            }
            set
            {
                // Work happens only on a real change, so setting the same type again keeps the
                // current row.
                if (SelectedItemType != value)
                {
                    // Must run before selectedItemType changes, because SaveLastSelectedIndex
                    // chooses its slot from the type being left.
                    SaveLastSelectedIndex();
                    selectedItemType = value;

                    // Only Direct and Index change the filter; any other type value keeps the
                    // previous filter.
                    switch (SelectedItemType)
                    {
                        case TableItemStitchLengthSecondType.Direct:
                            ListCollectionView.Filter = ItemsFilterDirect;
                            break;
                        case TableItemStitchLengthSecondType.Index:
                            ListCollectionView.Filter = ItemsFilterIndex;
                            break;
                    }

                    // Restores the saved position for the new type, then updates the Index-only
                    // columns and raises the property change for bindings.
                    RestoreSelectedIndex();
                    UpdateColumnVisibililty();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Builds every main grid column once, in display order, then mirrors them into
        /// SpezialItemsColumnsSource. It is called from the constructor; a second call would append
        /// a second set of columns.
        /// </summary>
        internal sealed override void CreateColumns()
        {
            // Whole-number sort position from 1 up to each row's MaxSortIndex, never empty, drawn
            // only on main rows.
            ColumnsSource.Add(new NumberColumnPropertyWrapper((StitchLengthSecondColumns.SortIndex))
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
                                      IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                                  },
                ColumnProperties =
                    {
                        IsAvailableInHeaderContextMenu = false,
                        HeaderIconResource = "Dummy16",
                        TranslationToolTipKey = "TableBaseControlViewModel_SortIndexColumn_ToolTip"
                    }
            });

            // Expand/collapse toggle for region rows, enabled only when the item has sub items to
            // show.
            ColumnsSource.Add(new ShowSubItemsColumnPropertyWrapper((StitchLengthSecondColumns.IsShownSubItems))
            {
                Binding = Property.NameOf(() => DummyItem.IsShownSubItems),
                CellProperties = { IsEnabledBindingPath = Property.NameOf(() => DummyItem.HasShowAbleSubItems) },
                ColumnProperties =
                    {
                        IsAvailableInHeaderContextMenu = false,
                        CanUserResize = false,
                        CanUserSort = false,
                        TranslationToolTipKey = "TableBaseControlViewModel_ShowHideRegionColumn_ToolTip"
                    }
            });

            // Front and rear global status flags apply to the whole item, so they are editable and
            // drawn only on main rows.
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper((StitchLengthSecondColumns.IsInGlobalStatusFront))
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

            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper((StitchLengthSecondColumns.IsInGlobalStatusRear))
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

            // Read-only key, drawn on main rows. IsKeyColumnShown is read once here, so later
            // changes to it do not affect this column.
            ColumnsSource.Add(new TextColumnPropertyWrapper((StitchLengthSecondColumns.Key))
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
                        IsVisible = IsKeyColumnShown,
                        LocalizedName = "KEY",
                        TranslationToolTipKey = "Key"
                    }
            });

            // Whole numbers 1 to 100. The format shows zero as 0 and every other value as an
            // integer. Empty is allowed only when the row reports IsNotUsedInSintralFunction, and
            // editing follows CanEditNpsIndex.
            ColumnsSource.Add(new NumberColumnPropertyWrapper((StitchLengthSecondColumns.NpsIndex))
            {
                Binding = Property.NameOf(() => DummyItem.NpsIndex),
                DecimalPlaces = 0,
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsNotUsedInSintralFunction)),
                MaxValue = 100,
                MinValue = 1,
                StepSize = 1,
                StringFormat = "0;;0",
                CellProperties =
                                  {
                                      HorizontalAlignment = HorizontalAlignment.Right,
                                      IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem),
                                      IsEnabledBindingPath = Property.NameOf(() => DummyItem.CanEditNpsIndex)
                                  },
                ColumnProperties =
                    {
                        IsAvailableInHeaderContextMenu = false,
                        TranslationKey = "NPSIndexHeaderTables",
                        TranslationToolTipKey = "NPSIndexTooltipTables"
                    }
            });

            // Region selector drawn with a named data template, shown and enabled only on region
            // rows, fixed at 22 units wide.
            ColumnsSource.Add(new CustomTemplateColumnPropertyWrapper((StitchLengthSecondColumns.DesignRegion))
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

            // Colour picker popup for main rows; the empty binding paths give the template and
            // popup the row itself rather than a property.
            ColumnsSource.Add(new PopupButtonColumnPropertyWrapper((StitchLengthSecondColumns.ColorPicker))
            {
                Binding = String.Empty,
                CustomDataTemplateRef = PopupButtonResource.ColorPickerParameterDataTemplate,
                PopupTemplateRef = PopupButtonResource.ColorPickerParameterPopupDataTemplate,
                PopupContentBindingPath = String.Empty,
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

            // The node's value with one decimal place, stepping by 0.1 within the ValueRanges
            // limits. It can be empty only on region rows. It appears on both row kinds, so each
            // node has its own value.
            ColumnsSource.Add(new NumberColumnPropertyWrapper((StitchLengthSecondColumns.Value))
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.Value),
                DecimalPlaces = 1,
                CanBeNullBinding = new Binding(Property.NameOf(() => DummyItem.IsRegionItem)),
                MaxValue = ValueRanges.Table_StitchLengthSecond_Value_MaxValue,
                MinValue = ValueRanges.Table_StitchLengthSecond_Value_MinValue,
                StepSize = 0.1,
                StringFormat = "0.0",
                CellProperties =
                                  {
                                      HorizontalAlignment = HorizontalAlignment.Right,
                                      IsEnabledBindingPath = Property.NameOf(() => DummyItem.CanEditValue)
                                  },
                ColumnProperties = { TranslationKey = "NPSValueHeaderTables", TranslationToolTipKey = "NPSValueTooltipTables" }
            });

            // Description is stored per node, so main rows and region rows each edit their own
            // text.
            ColumnsSource.Add(new TextColumnPropertyWrapper((StitchLengthSecondColumns.Description))
            {
                Binding = Property.NameOf(() => DummyItem.CurrentNodeViewModel.Description),
                ColumnProperties = { TranslationKey = "DescriptionHeaderTables", TranslationToolTipKey = "DescriptionTooltipTables" }
            });

            // Favorite, overwritable and setup flags belong to the item view model shared by its
            // rows, so they are drawn only on main rows.
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper((StitchLengthSecondColumns.IsFavorite))
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsFavorite),
                CellProperties = { CanUserEdit = true, IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem) },
                ColumnProperties = { CanUserResize = false, CanUserSort = true, TranslationKey = "FColHeaderTables", TranslationToolTipKey = "FColTooltipTables" }
            });

            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper((StitchLengthSecondColumns.IsOverwritable))
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsOverwritable),
                CellProperties = { CanUserEdit = true, IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem) },
                ColumnProperties = { CanUserResize = false, CanUserSort = true, TranslationKey = "OColHeaderTables", TranslationToolTipKey = "OColTooltipTables" }
            });

            // The column is identified as IsSintral but binds to IsInSetup.
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper((StitchLengthSecondColumns.IsSintral))
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsInSetup),
                CellProperties = { CanUserEdit = true, IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem) },
                ColumnProperties = { CanUserResize = false, CanUserSort = true, TranslationKey = "SColHeaderTables", TranslationToolTipKey = "SColTooltipTables" }
            });

            // Gives the special grid the same columns in the same order. NpsIndex becomes an icon
            // column bound to NpsBrush, and every other column is added as a LanvemexClone of its
            // main column.
            foreach (var wrapper in ColumnsSource)
            {
                if (wrapper.ColumnIdentification.Equals((StitchLengthSecondColumns.NpsIndex)))
                {
                    SpezialItemsColumnsSource.Add(new IconColumnPropertyWrapper((StitchLengthSecondColumns.NpsIndex))
                    {
                        Binding = Property.NameOf(() => DummyItem.NpsBrush),
                        CellProperties = { HorizontalAlignment = HorizontalAlignment.Right },
                        ColumnProperties =
                            {
                                IsAvailableInHeaderContextMenu = false,
                                TranslationKey = "NPSIndexHeaderTables",
                                TranslationToolTipKey = "NPSIndexTooltipTables"
                            }
                    });
                }
                else
                {
                    var clone = wrapper.LanvemexClone();
                    SpezialItemsColumnsSource.Add(clone);
                }
            }
        }

        /// <summary>
        /// Pastes a copied item onto a main row, writing the item-level fields and the main node's
        /// description and value. A null clipboard value stays null rather than becoming zero.
        /// </summary>
        protected override void CopyItemToMainItem(ITableItemRefStitchLengthSecond clipboardItem,
                                                       TableItemStitchLengthSecondsWrapperViewModel wrapperItem)
        {
            wrapperItem.ItemViewModel.NpsIndex = clipboardItem.NpsIndex;
            wrapperItem.ItemViewModel.Color = clipboardItem.ItemColor.Color;
            wrapperItem.CurrentNodeViewModel.Description = clipboardItem.MainNode.Description;
            wrapperItem.CurrentNodeViewModel.Value = clipboardItem.MainNode.Value == null ? null : clipboardItem.MainNode.Value.Value;
            wrapperItem.ItemViewModel.IsFavorite = clipboardItem.IsFavorite;
            wrapperItem.ItemViewModel.IsOverwritable = clipboardItem.IsOverwritable;
            wrapperItem.ItemViewModel.IsInSetup = clipboardItem.IsInSetup;
        }

        /// <summary>
        /// Pastes onto a region row only the node for regionKey. First throws
        /// InvalidOperationException if the clipboard item has no node with that region key.
        /// </summary>
        protected override void CopyItemToRegionItem(ITableItemRefStitchLengthSecond clipboardItem,
                                                 TableItemStitchLengthSecondsWrapperViewModel wrapperItem, ushort regionKey)
        {
            var offsetNode =
                clipboardItem.Nodes.First(itm => itm.RegionKey.Key == regionKey);

            wrapperItem.CurrentNodeViewModel.Description = offsetNode.Description;
            wrapperItem.CurrentNodeViewModel.Value = offsetNode.Value == null ? null : offsetNode.Value.Value;
        }

        /// <summary>
        /// Picks the clipboard format from the selected type and the wrapper kind, so Direct and
        /// Index data, and main and region rows, use four separate formats. An Nps type or another
        /// wrapper kind gives null.
        /// </summary>
        protected override string GetCopyPasteFormat(WrapperType wrapperType)
        {
            switch (SelectedItemType)
            {
                case TableItemStitchLengthSecondType.Direct:
                    switch (wrapperType)
                    {
                        case WrapperType.MainItem:
                            return "TableStitchLengthSecondDirect";

                        case WrapperType.RegionItem:
                            return "TableStitchLengthSecondDirectRegionNode";
                    }
                    break;

                case TableItemStitchLengthSecondType.Index:
                    switch (wrapperType)
                    {
                        case WrapperType.MainItem:
                            return "TableStitchLengthSecondIndex";

                        case WrapperType.RegionItem:
                            return "TableStitchLengthSecondIndexRegionNode";
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Picks visible wrappers of the selected type in InternalItems order, not in the view's
        /// sorted order. It does not test NpsIndex, so for Index it also includes items whose
        /// NpsIndex is 0, which ItemsFilterIndex hides.
        /// </summary>
        protected override IList<TableItemStitchLengthSecondsWrapperViewModel> GetVisibleItems()
        {
            return InternalItems.Where(itm => itm.IsVisible && itm.ItemViewModel.ItemType == SelectedItemType).ToList();
        }

        /// <summary>
        /// The new item takes the selected type so that it belongs to the list being shown.
        /// </summary>
        protected override void OnAddItemCommandExecute()
        {
            var item = TableBaseViewModel.CreateItem();
            item.ItemType = SelectedItemType;
            TableBaseViewModel.AddItem(item);
        }

        /// <summary>
        /// A wrapper for the item's main node is built without a node argument and becomes a main
        /// row; any other node becomes a region row bound to that node.
        /// </summary>
        protected override TableItemStitchLengthSecondsWrapperViewModel OnItemAdded(ITableItemStitchLengthSecondViewModel newItem,
                                                                         ITableItemNodeStitchLengthSecondViewModel currentNode)
        {
            return newItem.MainNodeViewModel == currentNode
                       ? new TableItemStitchLengthSecondsWrapperViewModel(this, newItem)
                       : new TableItemStitchLengthSecondsWrapperViewModel(this, newItem, currentNode);
        }

        /// <summary>
        /// Points a wrapper created outside this view model back at this instance.
        /// </summary>
        protected override void SetParentToItem(TableItemStitchLengthSecondsWrapperViewModel newWrapper)
        {
            newWrapper.SetParent(this);
        }

        /// <summary>
        /// Main view filter for Direct: the row must be a wrapper, visible, and of Direct type.
        /// </summary>
        private bool ItemsFilterDirect(object o)
        {
            var wrapper = o as TableItemStitchLengthSecondsWrapperViewModel;
            return wrapper != null && (wrapper.IsVisible && wrapper.ItemViewModel.ItemType == TableItemStitchLengthSecondType.Direct);
        }

        /// <summary>
        /// Special view filter: any Nps-type wrapper, visible or not; objects that are not wrappers
        /// are excluded.
        /// </summary>
        private bool SpezialItemsFilter(object o)
        {
            var wrapper = o as TableItemStitchLengthSecondsWrapperViewModel;
            if (o is TableItemStitchLengthSecondsWrapperViewModel != true)
            {
                return false;
            }

            return wrapper.ItemViewModel.ItemType == TableItemStitchLengthSecondType.Nps;
        }

        /// <summary>
        /// Main view filter for Index: a visible Index wrapper whose NpsIndex is not 0. For
        /// example, a visible Index item with NpsIndex 0 is hidden, while one with NpsIndex 5 is
        /// shown.
        /// </summary>
        private bool ItemsFilterIndex(object o)
        {
            var wrapper = o as TableItemStitchLengthSecondsWrapperViewModel;
            if (wrapper != null)
            {
                if (wrapper.IsVisible && wrapper.ItemViewModel.ItemType == TableItemStitchLengthSecondType.Index)
                {
                    return wrapper.ItemViewModel.NpsIndex == 0 ? false : true;  //   0 = NPS is not in use  
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// The Refresh is required after a filter swap so that positions refer to the new list.
        /// Then the saved position for the current type is restored. A saved -1 (no current item
        /// when saving) moves before the first row, leaving CurrentItem null, so nothing is
        /// scrolled.
        /// </summary>
        private void RestoreSelectedIndex()
        {
            if (ListCollectionView != null)
            {
                ListCollectionView.Refresh();
                var selectedIndex = 0;
                // Example: leaving Index at row 4 stores 4 there. Switching to Direct for the
                // first time restores Direct's initial 0, and switching back to Index returns to
                // row 4.
                switch (SelectedItemType)
                {
                    case TableItemStitchLengthSecondType.Direct:
                        selectedIndex = selectedIndexDirectValues;
                        break;

                    case TableItemStitchLengthSecondType.Index:
                        selectedIndex = selectedIndexIndexValues;
                        break;
                }
                ListCollectionView.MoveCurrentToPosition(selectedIndex);
                if (DataGridControl != null && ListCollectionView.CurrentItem != null)
                {
                    DataGridControl.ScrollIntoView(ListCollectionView.CurrentItem);
                }
            }
        }

        /// <summary>
        /// Stores the current row's position in the view for the type now selected; IndexOf gives
        /// -1 when there is no current item. The return under Direct and the break under Index have
        /// the same effect.
        /// </summary>
        private void SaveLastSelectedIndex()
        {
            if (ListCollectionView != null)
            {
                switch (SelectedItemType)
                {
                    case TableItemStitchLengthSecondType.Direct:
                        selectedIndexDirectValues = ListCollectionView.IndexOf(ListCollectionView.CurrentItem);
                        return;

                    case TableItemStitchLengthSecondType.Index:
                        selectedIndexIndexValues = ListCollectionView.IndexOf(ListCollectionView.CurrentItem);
                        break;
                }
            }
        }

        /// <summary>
        /// NpsIndex, region and expand columns only mean something for Index entries. Direct hides
        /// them, Index shows them, and any other type leaves them as they were. Each First throws
        /// if CreateColumns has not added that column.
        /// </summary>
        private void UpdateColumnVisibililty()
        {
            var npsColumnSpecial = ColumnsSource.First(itm => (StitchLengthSecondColumns)itm.ColumnIdentification == StitchLengthSecondColumns.NpsIndex);
            var regionColumn = ColumnsSource.First(itm => (StitchLengthSecondColumns)itm.ColumnIdentification == StitchLengthSecondColumns.DesignRegion);
            var showSubItemsColumn = ColumnsSource.First(itm => (StitchLengthSecondColumns)itm.ColumnIdentification == StitchLengthSecondColumns.IsShownSubItems);

            switch (SelectedItemType)
            {
                case TableItemStitchLengthSecondType.Direct:
                    npsColumnSpecial.ColumnProperties.IsVisible = false;
                    regionColumn.ColumnProperties.IsVisible = false;
                    showSubItemsColumn.ColumnProperties.IsVisible = false;
                    break;

                case TableItemStitchLengthSecondType.Index:
                    npsColumnSpecial.ColumnProperties.IsVisible = true;
                    regionColumn.ColumnProperties.IsVisible = true;
                    showSubItemsColumn.ColumnProperties.IsVisible = true;
                    break;
            }
        }
    }
}
