/*
 * Drives the color table grid. An assigned color source is wrapped entry by entry in ColorItemVM
 * rows whose apply, global-status and sub-item visibility events are hooked, and the rows are
 * shown through a view sorted by main index, then sub index, and filtered by visibility. The
 * selected color is not kept in a field but in the shared drawing attributes under the color kind,
 * so selection reads and writes go through that dictionary. A row that enters the collection with
 * key 0 gets a fresh key and a new backing entry in the source.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace Lanvemex.Components.UI.Tables
{
    [HelpTopic(HelpTopicId.TableControl_Color)]
    public sealed class ColorTableViewModel : TableDataBaseViewModel<ColorItemVM>, IColorTableViewModel, ICleanup
    {
        #region fields

        /// <summary>
        /// The sorted, filtered view returned by Items. It is rebuilt whenever a different non-null
        /// DataSource is assigned.
        /// </summary>
        private ExtendedListCollectionView items;

        #endregion fields

        public ColorTableViewModel()
        {
            SelectItemCommand = new ActionCommand<ColorItemVM>(OnSelectItemCommandExecute, null, true);
            // Columns are built once, before any source is assigned.
            CreateColumns();
            IsSupportingGs = false;
            MaxNumberOfSubItems = 64;
        }

        #region public properties

        /// <summary>
        /// Write-only hook through which the view hands over its grid. A null grid is ignored;
        /// otherwise the grid first gets input bindings and is then registered as the grid control.
        /// </summary>
        public TableDataGridBase ColorTable
        {
            set
            {
                if (value == null)
                    return;
                AddInputBindingsToGridControls(value);
                SetGridControl(value);
            }
        }

        public ITableColor DataSource
        {
            get => DataSourceInternal as ITableColor;
            set
            {
                // Assigning the same source again is a no-op, so the existing rows and their
                // handlers are kept.
                if (DataSourceInternal == value)
                    return;

                DataSourceInternal = value;
                // A null source only clears the internal reference, and the previous rows and view
                // stay as they were; Cleanup relies on this path.
                if (value == null)
                    return;

                // Each source entry gets its own row with handlers attached, so its edits and
                // global-status changes come back to this view model.
                InternalItems = new ObservableCollection<ColorItemVM>();
                foreach (var patternColor in value)
                {
                    var item = new ColorItemVM(patternColor);
                    item.Apply += ItemApplyToSourceHandler;
                    item.ApplyGlobalStatus += ApplyGlobalStatusHandler;
                    item.ChangeSubItemsVisibility += ChangeSubItemsVisibility;
                    InternalItems.Add(item);
                }
                ShowSubLines();
                items = new ExtendedListCollectionView(InternalItems);
                // Sorting by main index, then sub index, keeps sub rows under their main row, for
                // example (1,0), (1,1), (1,2), (2,0).
                items.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.MainIndex), ListSortDirection.Ascending));
                items.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.SubIndex), ListSortDirection.Ascending));
                items.Filter = CollectionViewFilter;
                // Live filtering is used only where the view supports it. It re-runs the filter
                // when a row's IsVisible changes, so rows appear or vanish without a manual
                // refresh.
                if (items.CanChangeLiveFiltering)
                {
                    items.LiveFilteringProperties.Add(Property.NameOf(() => DummyItem.IsVisible));
                    items.IsLiveFiltering = true;
                }
                UpdateShowAblePropertiesOfItems(InternalItems);
                // Subscribed after the initial fill, so the rows added in the loop above do not
                // pass through OnItemsCollectionChanged.
                InternalItems.CollectionChanged += OnItemsCollectionChanged;

                // A color already held in the drawing attributes is passed back through the
                // SelectedItemVM setter; because its key equals the stored one, the setter leaves
                // the dictionary unchanged.
                if (GlobalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.Color, out object color))
                    SelectedItemVM = new ColorItemVM((ITableItemColor)color);
                // Tells the view that Items now refers to the new collection view.
                OnPropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// These flags map to the base Can checks, except that yarn carrier add and delete are
        /// always disabled for color tables.
        /// </summary>
        public override bool IsEnabledAddDirectItem => CanAddDirectItem;
        public override bool IsEnabledAddMainItem => CanAddMainItem;
        public override bool IsEnabledAddSpecificSubItem => CanAddSubItem;
        public override bool IsEnabledAddSubItem => CanAddSubItem;
        public override bool IsEnabledAddYarnCarrier => false;
        public override bool IsEnabledCopyItem => CanCopyItem;
        public override bool IsEnabledCutItem => CanCutItem;
        public override bool IsEnabledDeleteItem => CanDeleteItem;
        public override bool IsEnabledDeleteYarnCarrier => false;
        public override bool IsEnabledPasteAsNewDirectItem => CanPasteAsNewDirectItem;
        public override bool IsEnabledPasteAsNewMainItem => CanPasteAsNewMainItem;
        public override bool IsEnabledPasteAsNewSubItem => CanPasteAsNewSubItem;
        public override bool IsEnabledPasteAsNewYarnCarrier => CanPasteAsNewYarnCarrier;
        public override bool IsEnabledPasteContentOfItem => CanPasteContentOfItem;

        public override ExtendedListCollectionView Items => items;

        /// <summary>
        /// The selection is derived from the color entry in the drawing attributes, not stored in
        /// this class.
        /// </summary>
        public ColorItemVM SelectedItemVM
        {
            get
            {
                if (GlobalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.Color, out object _item) && InternalItems != null)
                {
                    // Rows are matched by key value, so the getter returns the row instance held
                    // in InternalItems. When no row matches, First throws and the getter returns
                    // null.
                    var currentKey = ((ITableItemColor)_item).Key.Key;
                    ColorItemVM item;
                    try
                    {
                        item = InternalItems.OfType<TableDataBaseItemVM>().First(_ => _.Key == currentKey) as ColorItemVM;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                    return item;
                }
                return null;
            }
            set
            {
                // Clearing the selection removes the color entry from the drawing attributes.
                if (value == null)
                {
                    GlobalStatus.DrawingAttributes.Remove(DrawingAttributeKind.Color);
                    return;
                }
                GlobalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.Color, out object _edge);
                if (_edge != null)
                {
                    var debug = (ITableItemColor)_edge;
                    // When the new value has the same key as the stored color, the attributes are
                    // left untouched.
                    if (value.Item.Key.Key != debug.Key.Key)
                    {
                        GlobalStatus.DrawingAttributes.Add(DrawingAttributeKind.Color, value.Item);
                    }
                }
                else
                {
                    // With no stored color, the new row's table entry becomes the drawing color.
                    GlobalStatus.DrawingAttributes.Add(DrawingAttributeKind.Color, value.Item);
                }
            }
        }

        public ActionCommand<ColorItemVM> SelectItemCommand { get; }

        public override TableKind TableKind => TableKind.Color;

        #endregion public properties

        #region public methods

        /// <summary>
        /// The event aggregator is dropped before the source is cleared, and then the base performs
        /// its own cleanup.
        /// </summary>
        public override void Cleanup()
        {
            EventAggregator.Unsubscribe(this);
            DataSource = null;
            base.Cleanup();
        }

        /// <summary>
        /// Re-reads the color entry and passes a fresh wrapper of it to the SelectedItemVM setter.
        /// With equal keys the setter changes nothing, and with no entry it removes the color kind.
        /// </summary>
        public override void SyncGlobalStateFlag(DrawingAttributeKind drawingKind)
        {
            GlobalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.Color, out object _item);
            SelectedItemVM = _item != null ? new ColorItemVM((ITableItemColor)_item) : null;
        }

        #endregion public methods

        #region Command Methods

        /// <summary>
        /// Opens the color dialog preset with the row's color, applies the choice only on OK, and
        /// cleans up the dialog in either case.
        /// </summary>
        internal override void ChangeColorCommandExecute(TableBaseItemVM itm)
        {
            if (itm is ColorItemVM item)
            {
                var dialog = DependencyInjectionFactory.GetInstance<IColorSelectionDialog>();
                dialog.SelectedColor = item.ItemColor.Color;
                // Alpha editing is offered only for keys above 65000.
                dialog.CanChangeAlpha = item.Key > 65000;
                dialog.DoModal(Application.Current.MainWindow);
                if (dialog.ExitState == DialogExitState.OK)
                {
                    item.ItemColor = new DataColor(dialog.SelectedColor);
                }
                dialog.Cleanup();
            }
        }

        #endregion Command Methods

        #region private/ protected methods

        /// <summary>
        /// Changing direct index values is not available for color tables, so calling this throws.
        /// </summary>
        protected override void ChangeIndexDirectValues()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds the columns in display order: key, global state, main index, sub index, color
        /// picker, description. Key, main index and sub index are set not editable here.
        /// </summary>
        protected override void CreateColumns()
        {
            ColumnsSource = new ObservableCollection<NewColumnPropertyWrapper>();
            ColumnsSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
            {
                Binding = Property.NameOf(()=> DummyItem.Key),
                CellProperties =
                {
                    CanUserEdit = false
                },
                ColumnProperties =
                {
                    LocalizedName = "KEY",
                    TranslationToolTipKey = "Key",
                }
            });
            ColumnsSource.Add(GetGlobalStateColumn());
            // The main index column sorts by Key, so clicking its header orders rows by the full
            // key.
            ColumnsSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
            {
                Binding = Property.NameOf(()=> DummyItem.MainIndex),
                CellProperties =
                {
                    CanUserEdit = false,
                },
                ColumnProperties =
                {
                    SortMemberPath = Property.NameOf(()=>DummyItem.Key),
                    TranslationKey = "MI",
                    TranslationToolTipKey = "MainIndexTooltip"
                }
            });
            ColumnsSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
            {
                Binding = Property.NameOf(()=> DummyItem.SubIndex),
                CellProperties =
                {
                    CanUserEdit = false
                },
                ColumnProperties =
                {
                    TranslationKey = "SI",
                    TranslationToolTipKey = "SubIndexTooltipTables"
                }
            });
            ColumnsSource.Add(GetColorPickerColumn());
            ColumnsSource.Add(GetDescriptionColumn());
        }

        /// <summary>
        /// Wraps the entry just stored under key in the source, wires its events and adds the row.
        /// For a sub item, the row is shown and its main item's has-sub-items state is recalculated
        /// from InternalItems.
        /// </summary>
        protected override void OnItemAdded(Key16 key)
        {
            var item = new ColorItemVM(DataSource.Get(key));
            item.Apply += ItemApplyToSourceHandler;
            item.ApplyGlobalStatus += ApplyGlobalStatusHandler;
            item.ChangeSubItemsVisibility += ChangeSubItemsVisibility;
            InternalItems.Add(item);
            if (!item.IsMainItem)
            {
                item.IsShownSubItems = true;
                var mainItemOfItem = GetMainItemOfItem(item, InternalItems);
                UpdateHasShowAbleSubItems(mainItemOfItem, InternalItems);
            }
        }

        /// <summary>
        /// Only Add is handled here. A row arriving with key 0 has no backing entry yet, so one is
        /// created in the source and the row is rebound to it before the base handler runs.
        /// </summary>
        protected override void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var item in e.NewItems.OfType<ColorItemVM>())
                    {
                        if (item.Key == 0)
                        {
                            Key16 key;
                            // Indexed tables get a new main key; otherwise the next free direct
                            // key in the source is used.
                            if (IsIndexValues)
                            {
                                key = CreateNewMainKey(Key16.Empty);
                            }
                            else
                            {
                                key = GetNextFreeDirectKey(DataSource);
                            }
                            var itemRw = DataSource.CreateItem();
                            itemRw.Key = key;
                            DataSource.Set(itemRw);
                            // The row is rebound to the entry fetched back from the source by key,
                            // not to the writable item it was built from.
                            item.Item = DataSource.Get(itemRw.Key);
                            // Rows that arrive with key 0 get their handlers attached only at this
                            // point.
                            item.Apply += ItemApplyToSourceHandler;
                            item.ApplyGlobalStatus += ApplyGlobalStatusHandler;
                            item.ChangeSubItemsVisibility += ChangeSubItemsVisibility;
                        }
                    }
                    break;
            }
            base.OnItemsCollectionChanged(sender, e);
        }

        /// <summary>
        /// Selecting the row that is already selected clears the selection; any other row becomes
        /// the selection.
        /// </summary>
        private void OnSelectItemCommandExecute(ColorItemVM itemVM)
        {
            SelectedItemVM = SelectedItemVM == itemVM ? null : itemVM;
        }

        #endregion private/ protected methods
    }
}
