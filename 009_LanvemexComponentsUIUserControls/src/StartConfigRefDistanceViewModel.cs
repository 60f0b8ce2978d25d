/*
 * Presents the multi-step narrowing or widening entries of a start data reference as an editable
 * distance table, with the kind fixed by Type at construction. Data items of
 * StartConfigViewModel.StartDataRef are wrapped in row view models through its Added and Removed
 * collection events, and two live views split those rows into left and right sides sorted by
 * Index. Add, remove and drag-drop commands write only to the data reference and renumber each
 * side's Index values to 1..n, and the row collections follow through the events. Combo-box
 * choices are refilled from the knitting element the start data names, and Cleanup detaches every
 * handler.
 */
using ActiproSoftware.Windows.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.Tables;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Implements ICleanup because it subscribes to events of the shared start data reference,
    /// which would otherwise keep calling into it after the table is gone.
    /// </summary>
    public class StartConfigRefDistanceViewModel : BindingBase, ICleanup
    {
        /// <summary>
        /// Rows for items that already exist are built by replaying them as Added events through
        /// the same handler that serves later additions, so construction and live updates share one
        /// path.
        /// </summary>
        public StartConfigRefDistanceViewModel(StartConfigRefControlViewModel startConfigViewModel, DistanceTableKind type)
        {
            StartConfigViewModel = startConfigViewModel;
            Type = type;

            ShapeNarrowingLookViewModel = ViewModel.Factory.GetShapeNarrowingLookViewModel();
            ShapeOverlapWidthNarrowingViewModel = ViewModel.Factory.GetShapeOverlapWidthNarrowingViewModel();
            ShapeOverlapWidthWideningViewModel = ViewModel.Factory.GetShapeOverlapWidthWideningViewModel();

            // Changes to the doubling element keys refresh the combo-box choice lists; see
            // OnStartDataChanged.
            StartConfigViewModel.StartDataRef.Changed += OnStartDataChanged;

            // Each of these two methods checks Type itself, so at most one of them refills its
            // lists here and the other does nothing.
            UpdateNarrowKnittingElementDependencies();
            UpdateWidenKnittingElementDependencies();

            // Created before the switch because CreateMultiNarrowColumns and
            // CreateMultiWidenColumns add their columns to it.
            ColumnsSource = new ObservableCollection<NewColumnPropertyWrapper>();
            InitializeCommands();

            // Type selects which row collection, columns, filters and data event this instance
            // uses; the collection of the other kind stays empty for its whole life.
            switch (Type)
            {
                case DistanceTableKind.Narrowing:
                    CreateMultiNarrowColumns();
                    // Both views wrap the same MultiNarrowItems collection and differ only in
                    // their filter, which keeps rows whose Side is Left or Right respectively.
                    LeftItems = new ListCollectionView(MultiNarrowItems);
                    LeftItems.Filter = LeftNarrowFilter;
                    RightItems = new ListCollectionView(MultiNarrowItems);
                    RightItems.Filter = RightNarrowFilter;
                    StartConfigViewModel.StartDataRef.MultiStepNarrowingItemsCollectionChanged += OnMultiStepNarrowingCollectionChanged;
                    // Each existing data item is passed to the handler as a synthetic Added event,
                    // producing one row per item.
                    foreach (var itm in StartConfigViewModel.StartDataRef.MultiStepNarrowingItems)
                    {
                        OnMultiStepNarrowingCollectionChanged(this, new EventArgs<MultiStepNarrowingItemsChangeType, IMultiStepNarrowingItemRef>(MultiStepNarrowingItemsChangeType.Added, itm));
                    }
                    break;

                case DistanceTableKind.Widening:
                    CreateMultiWidenColumns();
                    LeftItems = new ListCollectionView(MultiWidenItems);
                    LeftItems.Filter = LeftWideningFilter;
                    RightItems = new ListCollectionView(MultiWidenItems);
                    RightItems.Filter = RightWideningFilter;
                    StartConfigViewModel.StartDataRef.MultiStepWideningItemsCollectionChanged += OnMultiStepWideningCollectionChanged;
                    foreach (var itm in StartConfigViewModel.StartDataRef.MultiStepWideningItems)
                    {
                        OnMultiStepWideningCollectionChanged(this, new EventArgs<MultiStepWideningItemsChangeType, IMultiStepWideningItemRef>(MultiStepWideningItemsChangeType.Added, itm));
                    }
                    break;
            }

            // dummyItem is only referenced inside the lambdas given to Property.NameOf, which turn
            // them into member names, so its null value is not read.
            MultiNarrowItemRefViewModel dummyItem = null;

            // Both views sort by Index ascending. Live sorting and filtering make them re-sort
            // when a row's Index changes and re-filter when its Side changes, as long as rows
            // report those property changes, so renumbering after a move or delete reorders the
            // grids without rebuilding the views.
            LeftItems.SortDescriptions.Add(new SortDescription(Property.NameOf((() => dummyItem.Index)), ListSortDirection.Ascending));
            LeftItems.LiveSortingProperties.Add(Property.NameOf((() => dummyItem.Index)));

            LeftItems.LiveFilteringProperties.Add(Property.NameOf((() => dummyItem.Side)));

            LeftItems.IsLiveSorting = true;
            LeftItems.IsLiveFiltering = true;

            // The right view gets the same sort and live settings as the left one.
            RightItems.SortDescriptions.Add(new SortDescription(Property.NameOf((() => dummyItem.Index)), ListSortDirection.Ascending));
            RightItems.LiveSortingProperties.Add(Property.NameOf((() => dummyItem.Index)));

            RightItems.LiveFilteringProperties.Add(Property.NameOf((() => dummyItem.Side)));

            RightItems.IsLiveSorting = true;
            RightItems.IsLiveFiltering = true;
        }

        /// <summary>
        /// Gets the add item left after command.
        /// </summary>
        /// <value>
        /// The add item left after command.
        /// </value>
        public ActionRibbonCommand<IList> AddItemLeftAfterCommand { get; private set; }

        /// <summary>
        /// Gets the add item left before command.
        /// </summary>
        /// <value>
        /// The add item left before command.
        /// </value>
        public ActionRibbonCommand<IList> AddItemLeftBeforeCommand { get; private set; }

        /// <summary>
        /// Gets the add item right after command.
        /// </summary>
        /// <value>
        /// The add item right after command.
        /// </value>
        public ActionRibbonCommand<IList> AddItemRightAfterCommand { get; private set; }

        /// <summary>
        /// Gets the add item right before command.
        /// </summary>
        /// <value>
        /// The add item right before command.
        /// </value>
        public ActionRibbonCommand<IList> AddItemRightBeforeCommand { get; private set; }

        /// <summary>
        /// Gets or sets the columns source.
        /// </summary>
        /// <value>
        /// The columns source.
        /// </value>
        public ObservableCollection<NewColumnPropertyWrapper> ColumnsSource { get; set; }

        /// <summary>
        /// Gets the drag drop row command.
        /// </summary>
        /// <value>
        /// The drag drop row command.
        /// </value>
        public ActionCommand<DropParameter> DragDropRowCommand { get; private set; }

        /// <summary>
        /// Gets the multi narrow items.
        /// </summary>
        /// <value>
        /// The multi narrow items.
        /// </value>
        public ObservableCollection<MultiNarrowItemRefViewModel> MultiNarrowItems { get; } = new ObservableCollection<MultiNarrowItemRefViewModel>();

        /// <summary>
        /// Gets the multi widen items.
        /// </summary>
        /// <value>
        /// The multi widen items.
        /// </value>
        public ObservableCollection<MultiWidenItemRefViewModel> MultiWidenItems { get; } = new ObservableCollection<MultiWidenItemRefViewModel>();

        /// <summary>
        /// Gets the left items.
        /// </summary>
        public ListCollectionView LeftItems { get; }

        /// <summary>
        /// Gets the possible shape narrowing look item view models.
        /// </summary>
        /// <value>
        /// The possible shape narrowing look item view models.
        /// </value>
        public IList<IShapeNarrowingLookItemViewModel> PossibleShapeNarrowingLookItemViewModels { get; } = new List<IShapeNarrowingLookItemViewModel>();

        /// <summary>
        /// Gets the possible shape overlap width narrowing item view models.
        /// </summary>
        /// <value>
        /// The possible shape overlap width narrowing item view models.
        /// </value>
        public IList<IShapeOverlapWidthNarrowingItemViewModel> PossibleShapeOverlapWidthNarrowingItemViewModels { get; } = new List<IShapeOverlapWidthNarrowingItemViewModel>();

        /// <summary>
        /// Gets the possible shape overlap width widening item view models.
        /// </summary>
        /// <value>
        /// The possible shape overlap width widening item view models.
        /// </value>
        public IList<IShapeOverlapWidthWideningItemViewModel> PossibleShapeOverlapWidthWideningItemViewModels { get; } = new List<IShapeOverlapWidthWideningItemViewModel>();

        /// <summary>
        /// Gets the remove item command.
        /// </summary>
        /// <value>
        /// The remove item command.
        /// </value>
        public ActionRibbonCommand<IEnumerable> RemoveItemCommand { get; private set; }

        /// <summary>
        /// Gets the right items.
        /// </summary>
        public ListCollectionView RightItems { get; }


        /// <summary>
        /// Gets or sets the shape narrowing look view model.
        /// </summary>
        /// <value>
        /// The shape narrowing look view model.
        /// </value>
        public IShapeNarrowingLookViewModel ShapeNarrowingLookViewModel { get; set; }


        /// <summary>
        /// Gets or sets the shape overlap width narrowing view model.
        /// </summary>
        /// <value>
        /// The shape overlap width narrowing view model.
        /// </value>
        public IShapeOverlapWidthNarrowingViewModel ShapeOverlapWidthNarrowingViewModel { get; set; }

        /// <summary>
        /// Gets or sets the shape overlap width widening view model.
        /// </summary>
        /// <value>
        /// The shape overlap width widening view model.
        /// </value>
        public IShapeOverlapWidthWideningViewModel ShapeOverlapWidthWideningViewModel { get; set; }

        /// <summary>
        /// Gets the start configuration view model.
        /// </summary>
        /// <value>
        /// The start configuration view model.
        /// </value>
        public StartConfigRefControlViewModel StartConfigViewModel { get; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public DistanceTableKind Type { get; set; }

        /// <summary>
        /// Detaches the Changed handler and both collection handlers from the reference
        /// StartConfigViewModel currently holds, whichever Type was used, then cleans up every row
        /// of both collections.
        /// </summary>
        public void Cleanup()
        {
            StartConfigViewModel.StartDataRef.Changed -= OnStartDataChanged;

            StartConfigViewModel.StartDataRef.MultiStepWideningItemsCollectionChanged -= OnMultiStepWideningCollectionChanged;
            StartConfigViewModel.StartDataRef.MultiStepNarrowingItemsCollectionChanged -= OnMultiStepNarrowingCollectionChanged;

            MultiWidenItems.ForEach(itm => itm.Cleanup());
            MultiNarrowItems.ForEach(itm => itm.Cleanup());
        }

        /// <summary>
        /// Moves the handlers from the reference StartConfigViewModel currently holds to
        /// startDataRef and rebuilds the rows from startDataRef's items. The choice lists at the
        /// end are refilled from StartConfigViewModel.StartDataRef, not from the argument, so they
        /// reflect whichever reference that property holds at the time of the call.
        /// </summary>
        public void Update(IStartDataRef startDataRef)
        {
            StartConfigViewModel.StartDataRef.Changed -= OnStartDataChanged;

            startDataRef.Changed += OnStartDataChanged;

            switch (Type)
            {
                case DistanceTableKind.Narrowing:
                    StartConfigViewModel.StartDataRef.MultiStepNarrowingItemsCollectionChanged -= OnMultiStepNarrowingCollectionChanged;
                    startDataRef.MultiStepNarrowingItemsCollectionChanged += OnMultiStepNarrowingCollectionChanged;
                    // Old rows are cleaned up before the collection is emptied; rows for the new
                    // reference are then built by replaying Added events, as in the constructor.
                    MultiNarrowItems.ForEach(itm => itm.Cleanup());
                    MultiNarrowItems.Clear();
                    foreach (var itm in startDataRef.MultiStepNarrowingItems)
                    {
                        OnMultiStepNarrowingCollectionChanged(this, new EventArgs<MultiStepNarrowingItemsChangeType, IMultiStepNarrowingItemRef>(MultiStepNarrowingItemsChangeType.Added, itm));
                    }
                    break;

                case DistanceTableKind.Widening:
                    StartConfigViewModel.StartDataRef.MultiStepWideningItemsCollectionChanged -= OnMultiStepWideningCollectionChanged;
                    startDataRef.MultiStepWideningItemsCollectionChanged += OnMultiStepWideningCollectionChanged;
                    MultiWidenItems.ForEach(itm => itm.Cleanup());
                    MultiWidenItems.Clear();
                    foreach (var itm in startDataRef.MultiStepWideningItems)
                    {
                        OnMultiStepWideningCollectionChanged(this, new EventArgs<MultiStepWideningItemsChangeType, IMultiStepWideningItemRef>(MultiStepWideningItemsChangeType.Added, itm));
                    }
                    break;
            }

            UpdateNarrowKnittingElementDependencies();
            UpdateWidenKnittingElementDependencies();
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="referenceItem">The reference item.</param>
        /// <param name="before">if set to <c>true</c> [before].</param>
        /// <param name="side">The side.</param>
        private void AddItem(IList referenceItem, bool before, MultiStepSide side)
        {
            // Acts only when the parameter holds exactly one row; otherwise GetContextMenuItem
            // returns null and nothing is added or published. The new item is first appended at
            // the end of its side and then, if needed, moved into place with the same routine a
            // drag-drop uses.
            var multiItem = GetContextMenuItem(referenceItem);
            var itemAdded = false;
            if (multiItem != null)
            {
                switch (Type)
                {
                    case DistanceTableKind.Narrowing:
                        // Side and Index are set before the item is handed to the reference, so
                        // the row handler receives an item that already has both.
                        var newNarrowingItem = StartConfigViewModel.StartDataRef.CreateMultiStepNarrowingItem();
                        newNarrowingItem.Side = side;
                        // Example: with three left rows the new left item gets Index 4. The count
                        // is taken over the row view models, not over the data items.
                        newNarrowingItem.Index = (ushort)(MultiNarrowItems.Count(itm => itm.Side == side) + 1);
                        var referenceNarrowItem = multiItem as MultiNarrowItemRefViewModel;
                        StartConfigViewModel.StartDataRef.AddMultiStepNarrowingItem(newNarrowingItem);
                        // The new row is found in MultiNarrowItems, which
                        // OnMultiStepNarrowingCollectionChanged fills; if no row wraps the new
                        // item, no move happens and the item stays last on its side.
                        var sourceNarrowItem = MultiNarrowItems.FirstOrDefault(itm => itm.MultiNarrowItem == newNarrowingItem);
                        if (referenceNarrowItem != null && sourceNarrowItem != null)
                        {
                            if (before)
                            {
                                // Before: with rows 1..3 and reference row 2, the new Index 4
                                // exceeds 2, so it is dropped onto row 2; MoveNarrowItems inserts
                                // it at position 2 and the old rows 2 and 3 become 3 and 4.
                                if (newNarrowingItem.Index > referenceNarrowItem.Index)
                                {
                                    OnDragDropRowCommandExecute(new DropParameter(sourceNarrowItem, referenceNarrowItem));
                                }
                            }
                            else
                            {
                                // After: if the reference is the last row on its side, the new
                                // item already sits right behind it. Otherwise it is dropped onto
                                // the row that follows the reference; with rows 1..3 and reference
                                // 1, it takes row 2's slot and the old rows 2 and 3 become 3 and
                                // 4.
                                if (newNarrowingItem.Index != referenceNarrowItem.Index + 1)
                                {
                                    var beforeNarrowingReferenceItem = MultiNarrowItems.FirstOrDefault(itm => itm.Index == referenceNarrowItem.Index + 1 && itm.Side == side);
                                    OnDragDropRowCommandExecute(new DropParameter(sourceNarrowItem, beforeNarrowingReferenceItem));
                                }
                            }
                        }
                        // Set even when no move was needed, so every add that found a single
                        // selected row publishes the change message.
                        itemAdded = true;
                        break;

                    case DistanceTableKind.Widening:
                        var newWideningItem = StartConfigViewModel.StartDataRef.CreateMultiStepWideningItem();
                        newWideningItem.Side = side;
                        // Same append-at-end numbering as for narrowing items, counted over
                        // MultiWidenItems on the same side.
                        newWideningItem.Index = (ushort)(MultiWidenItems.Count(itm => itm.Side == side) + 1);
                        var referenceWidenItem = multiItem as MultiWidenItemRefViewModel;
                        StartConfigViewModel.StartDataRef.AddMultiStepWideningItem(newWideningItem);
                        var sourceWidenItem = MultiWidenItems.FirstOrDefault(itm => itm.MultiWidenItem == newWideningItem);
                        if (referenceWidenItem != null && sourceWidenItem != null)
                        {
                            if (before)
                            {
                                if (newWideningItem.Index > referenceWidenItem.Index)
                                {
                                    OnDragDropRowCommandExecute(new DropParameter(sourceWidenItem, referenceWidenItem));
                                }
                            }
                            else
                            {
                                if (newWideningItem.Index != referenceWidenItem.Index + 1)
                                {
                                    // Unlike the narrowing branch this uses First, so it needs a
                                    // row at reference Index + 1 on the same side and throws
                                    // InvalidOperationException when there is none.
                                    var beforeWideningReferenceItem = MultiWidenItems.First(itm => itm.Index == referenceWidenItem.Index + 1 && itm.Side == side);
                                    OnDragDropRowCommandExecute(new DropParameter(sourceWidenItem, beforeWideningReferenceItem));
                                }
                                // newWideningItem.Index is read after the move above, which
                                // rewrites the Index of the data items; if it has ended below the
                                // reference row, a second drop onto the reference row moves it to
                                // that row's slot.
                                if (newWideningItem.Index < referenceWidenItem.Index)
                                {
                                    OnDragDropRowCommandExecute(new DropParameter(sourceWidenItem, referenceWidenItem));
                                }
                            }
                        }
                        itemAdded = true;
                        break;
                }
            }

            if (itemAdded)
            {
                // One change message per add; see PublishChangeMessage.
                PublishChangeMessage();
            }
        }

        /// <summary>
        /// Creates the multi narrow columns.
        /// </summary>
        private void CreateMultiNarrowColumns()
        {
            // Builds three columns: the whole-number distance, the narrowing look and the
            // narrowing overlap width. Each Binding and ItemsSourceBindingPath string is produced
            // from a lambda over dummyItem, so it follows the row property names instead of being
            // typed out by hand.
            MultiNarrowItemRefViewModel dummyItem = null;

            // Distance is edited as a whole number (DecimalPlaces 0, StepSize 1), limited to
            // -9999..9999 and right-aligned.
            ColumnsSource.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
            {
                Binding = Property.NameOf((() => dummyItem.Distance)),
                DecimalPlaces = 0,
                MaxValue = 9999,
                MinValue = -9999,
                StepSize = 1,
                CellProperties = { HorizontalAlignment = HorizontalAlignment.Right },
                ColumnProperties =
                {
                    TranslationKey = "StartConfig_NarrowingDistance_Column",
                    TranslationToolTipKey = "StartConfig_NarrowingDistance_Column_ToolTip"
                }
            });

            // The choice path runs from each row through its StartConfigDistanceViewModel to the
            // Possible lists declared here, which UpdateNarrowKnittingElementDependencies refills.
            ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
            {
                Binding = Property.NameOf((() => dummyItem.SelectedNarrowingLookItem)),
                ComboBoxItemTemplateSelector = "ShapeNarrowingLookTemplateSelector",
                ItemsSourceBindingPath = Property.NameOf((() => dummyItem.StartConfigDistanceViewModel.PossibleShapeNarrowingLookItemViewModels)),
                ColumnProperties =
                {
                    TranslationKey = "StartConfig_NarrowingLook_Column",
                    TranslationToolTipKey = "StartConfig_NarrowingLook_Column_ToolTip"
                }
            });

            ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
            {
                Binding = Property.NameOf((() => dummyItem.SelectedNarrowingOverlapWidthItem)),
                ComboBoxItemTemplateSelector = "ShapeOverlapWidthNarrowingTemplateSelector",
                ItemsSourceBindingPath = Property.NameOf((() => dummyItem.StartConfigDistanceViewModel.PossibleShapeOverlapWidthNarrowingItemViewModels)),
                ColumnProperties =
                {
                    TranslationKey = "StartConfig_NarrowingOverlapWidth_Column",
                    TranslationToolTipKey = "StartConfig_NarrowingOverlapWidth_Column_ToolTip"
                }
            });
        }

        /// <summary>
        /// Creates the multi widen columns.
        /// </summary>
        private void CreateMultiWidenColumns()
        {
            // The widening table has two columns, distance and overlap width; it has no look
            // column like the narrowing table.
            MultiWidenItemRefViewModel dummyItem = null;

            // Same range and formatting as the narrowing distance column.
            ColumnsSource.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
            {
                Binding = Property.NameOf((() => dummyItem.Distance)),
                DecimalPlaces = 0,
                MaxValue = 9999,
                MinValue = -9999,
                StepSize = 1,
                CellProperties = { HorizontalAlignment = HorizontalAlignment.Right },
                ColumnProperties =
                {
                    TranslationKey = "StartConfig_WideningDistance_Column",
                    TranslationToolTipKey = "StartConfig_WideningDistance_Column_ToolTip"
                }
            });

            // Choices come through each row from PossibleShapeOverlapWidthWideningItemViewModels,
            // which UpdateWidenKnittingElementDependencies refills.
            ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
            {
                Binding = Property.NameOf((() => dummyItem.SelectedWideningOverlapWidthItem)),
                ComboBoxItemTemplateSelector = "ShapeWideningOverlapWidthTemplateSelector",
                ItemsSourceBindingPath = Property.NameOf((() => dummyItem.StartConfigDistanceViewModel.PossibleShapeOverlapWidthWideningItemViewModels)),
                ColumnProperties =
                {
                    TranslationKey = "StartConfig_WideningOverlapWidth_Column",
                    TranslationToolTipKey = "StartConfig_WideningOverlapWidth_Column_ToolTip"
                }
            });
        }

        /// <summary>
        /// Gets the context menu item.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>the context menu item</returns>
        private static BindingBase GetContextMenuItem(IEnumerable parameter)
        {
            // Resolves the single row a command acts on, or returns null. A non-generic IList
            // counts only with exactly one element, and that element must be a BindingBase.
            // Otherwise an IList<DataGridCellInfo> counts when all its cells belong to one row;
            // three cells of the same row form one group. Null, empty or multi-row input gives
            // null.
            BindingBase multiItem = null;
            var list = parameter as IList;
            if (list != null)
            {
                var tmpItems = list;
                if (tmpItems.Count == 1)
                {
                    multiItem = tmpItems[0] as BindingBase;
                }
            }
            else
            {
                // Reached only for a parameter that is not a non-generic IList, so the IList
                // arguments that AddItem passes always take the first branch.
                var items = parameter as IList<DataGridCellInfo>;
                if (items != null && items.GroupBy(itm => itm.Item).Count() == 1)
                {
                    multiItem = items[0].Item as BindingBase;
                }
            }

            return multiItem;
        }

        /// <summary>
        /// Initializes the commands.
        /// </summary>
        private void InitializeCommands()
        {
            // Left and right commands share label keys; the side is fixed by the handler each
            // command wraps. Remove takes any IEnumerable so it can act on several selected rows,
            // while the add commands need a single row.
            AddItemLeftAfterCommand = new ActionRibbonCommand<IList>(OnAddItemLeftAfterCommandExecute) { LabelTranslationKey = "StartConfig_AddNewDistanceItemAfter_Command" };
            AddItemLeftBeforeCommand = new ActionRibbonCommand<IList>(OnAddItemLeftBeforeCommandExecute) { LabelTranslationKey = "StartConfig_AddNewDistanceItemBefore_Command" };
            RemoveItemCommand = new ActionRibbonCommand<IEnumerable>(OnRemoveItemCommandExecute) { LabelTranslationKey = "StartConfig_RemoveDistanceItem_Command" };
            AddItemRightAfterCommand = new ActionRibbonCommand<IList>(OnAddItemRightAfterCommandExecute) { LabelTranslationKey = "StartConfig_AddNewDistanceItemAfter_Command" };
            AddItemRightBeforeCommand = new ActionRibbonCommand<IList>(OnAddItemRightBeforeCommandExecute) { LabelTranslationKey = "StartConfig_AddNewDistanceItemBefore_Command" };
            DragDropRowCommand = new ActionCommand<DropParameter>(OnDragDropRowCommandExecute);
        }

        /// <summary>
        /// Lefts the narrow filter.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns></returns>
        private static bool LeftNarrowFilter(object o)
        {
            // The type test guards the dereference: an object of another type, including a
            // widening row, yields false instead of throwing.
            var multiItem = o as MultiNarrowItemRefViewModel;
            return o is MultiNarrowItemRefViewModel && multiItem.Side == MultiStepSide.Left;
        }

        /// <summary>
        /// Lefts the widening filter.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns></returns>
        private static bool LeftWideningFilter(object o)
        {
            // Same guard as LeftNarrowFilter, for widening rows on the left side.
            var multiItem = o as MultiWidenItemRefViewModel;
            return o is MultiWidenItemRefViewModel && multiItem.Side == MultiStepSide.Left;
        }

        /// <summary>
        /// Moves the narrow items.
        /// </summary>
        /// <param name="source">The source observable item.</param>
        /// <param name="target">The target observable item.</param>
        private void MoveNarrowItems(MultiNarrowItemRefViewModel source, MultiNarrowItemRefViewModel target)
        {
            // Reorders the data items, not MultiNarrowItems: the target side's items are sorted by
            // Index, source is removed and reinserted at the target's 1-based Index turned into a
            // list position, and the side is renumbered. With rows a1..a4, dropping a4 on a2 gives
            // a1,a4,a2,a3; dropping a1 on a3 gives a2,a3,a1,a4. Source takes the target's slot and
            // the target shifts toward where source came from.
            var sortedItems = StartConfigViewModel.StartDataRef.MultiStepNarrowingItems.Where(itm => itm.Side == target.Side).OrderBy(itm => itm.Index).ToList();
            sortedItems.Remove(source.MultiNarrowItem);
            // The condition caps the position at the end of the shortened list; with four rows,
            // dropping row 2 onto row 4 leaves three items and inserts at position 3, the end.
            sortedItems.Insert(sortedItems.Count > target.Index - 1 ? target.Index - 1 : sortedItems.Count, source.MultiNarrowItem);
            for (ushort i = 0; i < sortedItems.Count; i++)
            {
                // Renumbering every item keeps the side's Index values contiguous from 1, and the
                // live-sorted views reorder once the rows report the new values.
                sortedItems[i].Index = (ushort)(i + 1);
            }
        }

        /// <summary>
        /// Moves the widen items.
        /// </summary>
        /// <param name="source">The source observable item.</param>
        /// <param name="target">The target observable item.</param>
        private void MoveWidenItems(MultiWidenItemRefViewModel source, MultiWidenItemRefViewModel target)
        {
            // Same algorithm as MoveNarrowItems, applied to the widening items.
            var sortedItems = StartConfigViewModel.StartDataRef.MultiStepWideningItems.Where(itm => itm.Side == target.Side).OrderBy(itm => itm.Index).ToList();
            sortedItems.Remove(source.MultiWidenItem);
            sortedItems.Insert(sortedItems.Count > target.Index - 1 ? target.Index - 1 : sortedItems.Count, source.MultiWidenItem);
            for (ushort i = 0; i < sortedItems.Count; i++)
            {
                 sortedItems[i].Index = (ushort)(i + 1);
            }
        }

        /// <summary>
        /// Called when [add item left after command].
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnAddItemLeftAfterCommandExecute(IList obj)
        {
            // The four add handlers differ only in the before flag and the side they pass to
            // AddItem.
            AddItem(obj, false, MultiStepSide.Left);
        }

        /// <summary>
        /// Called when [add item left before command].
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnAddItemLeftBeforeCommandExecute(IList obj)
        {
            AddItem(obj, true, MultiStepSide.Left);
        }

        /// <summary>
        /// Called when [add item right after command].
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnAddItemRightAfterCommandExecute(IList obj)
        {
            AddItem(obj, false, MultiStepSide.Right);
        }

        /// <summary>
        /// Called when [add item right before command].
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnAddItemRightBeforeCommandExecute(IList obj)
        {
            AddItem(obj, true, MultiStepSide.Right);
        }

        /// <summary>
        /// Called when [drag drop row command execute].
        /// </summary>
        /// <param name="item">The item.</param>
        private void OnDragDropRowCommandExecute(DropParameter item)
        {
            // Serves both the drag-drop command and AddItem's positioning step. Both items must be
            // rows of the current Type's kind, otherwise the drop is ignored. No change message is
            // published here, so a plain drag-drop does not notify the shape editor, while AddItem
            // does.
            switch (Type)
            {
                case DistanceTableKind.Narrowing:
                    var sourceNarrowItem = item.SourceItem as MultiNarrowItemRefViewModel;
                    var targetNarrowItem = item.TargetItem as MultiNarrowItemRefViewModel;
                    if (sourceNarrowItem != null && targetNarrowItem != null)
                    {
                        // The move runs inside a TransactionUnit in a using block, so the scope is
                        // closed when the renumbering finishes, even if it throws.
                        using (new TransactionUnit(TransactionId.UnkownCommand, true))
                        {
                            MoveNarrowItems(sourceNarrowItem, targetNarrowItem);
                        }
                    }
                    break;

                case DistanceTableKind.Widening:
                    var sourceWideItem = item.SourceItem as MultiWidenItemRefViewModel;
                    var targetWideItem = item.TargetItem as MultiWidenItemRefViewModel;
                    if (sourceWideItem != null && targetWideItem != null)
                    {
                        using (new TransactionUnit(TransactionId.UnkownCommand, true))
                        {
                            MoveWidenItems(sourceWideItem, targetWideItem);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Called when [multi step narrowing collection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnMultiStepNarrowingCollectionChanged(object sender, EventArgs<MultiStepNarrowingItemsChangeType, IMultiStepNarrowingItemRef> e)
        {
            // Keeps MultiNarrowItems in step with the data reference. Added wraps the data item in
            // a new row built with this view model; Removed finds the row that wraps that exact
            // item, removes it from the collection and then cleans it up. A Removed event for an
            // item with no row is ignored, as is any other change type.
            switch (e.FirstArgument)
            {
                case MultiStepNarrowingItemsChangeType.Added:
                    MultiNarrowItems.Add(new MultiNarrowItemRefViewModel(this, e.SecondArgument));
                    break;

                case MultiStepNarrowingItemsChangeType.Removed:
                    var multiNarrowItem = MultiNarrowItems.FirstOrDefault(itm => itm.MultiNarrowItem == e.SecondArgument);
                    if (multiNarrowItem != null)
                    {
                        MultiNarrowItems.Remove(multiNarrowItem);
                        multiNarrowItem.Cleanup();
                    }
                    break;
            }
        }

        /// <summary>
        /// Called when [multi step widening collection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnMultiStepWideningCollectionChanged(object sender, EventArgs<MultiStepWideningItemsChangeType, IMultiStepWideningItemRef> e)
        {
            // Same handling as the narrowing handler, for widening items and MultiWidenItems.
            switch (e.FirstArgument)
            {
                case MultiStepWideningItemsChangeType.Added:
                    MultiWidenItems.Add(new MultiWidenItemRefViewModel(this, e.SecondArgument));
                    break;

                case MultiStepWideningItemsChangeType.Removed:
                    var multiWidenItem = MultiWidenItems.FirstOrDefault(itm => itm.MultiWidenItem == e.SecondArgument);
                    if (multiWidenItem != null)
                    {
                        MultiWidenItems.Remove(multiWidenItem);
                        multiWidenItem.Cleanup();
                    }
                    break;
            }
        }

        /// <summary>
        /// Called when [remove item command execute].
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnRemoveItemCommandExecute(IEnumerable obj)
        {
            // Each selected row is deleted from the data reference and its side renumbered right
            // away, so later deletions in the same pass see contiguous indexes. Example: deleting
            // row 2 of four leaves 1, 3, 4, which become 1, 2, 3.
            var messageRequired = false;
            // ToList copies the selection before the loop, because deleting a data item can remove
            // its row from MultiNarrowItems or MultiWidenItems while the loop runs. OfType skips
            // entries that are not BindingBase.
            foreach (BindingBase item in obj.OfType<BindingBase>().ToList())
            {
                if (item != null)
                {
                    switch (Type)
                    {
                        case DistanceTableKind.Narrowing:
                            var multiNarrowItem = item as MultiNarrowItemRefViewModel;
                            if (multiNarrowItem == null)
                            {
                                // continue skips a row of the other kind and moves on to the next
                                // selected entry, leaving messageRequired unchanged.
                                continue;
                            }
                            StartConfigViewModel.StartDataRef.DeleteMultiStepNarrowingItem(multiNarrowItem.MultiNarrowItem);
                            var sortedNarrowItems = StartConfigViewModel.StartDataRef.MultiStepNarrowingItems.Where(itm => itm.Side == multiNarrowItem.Side).OrderBy(itm => itm.Index).ToList();
                            for (ushort i = 0; i < sortedNarrowItems.Count; i++)
                            {
                                sortedNarrowItems[i].Index = (ushort)(i + 1);
                            }
                            messageRequired = true;
                            break;

                        case DistanceTableKind.Widening:
                            var multiWidenItem = item as MultiWidenItemRefViewModel;
                            if (multiWidenItem == null)
                            {
                                continue;
                            }
                            StartConfigViewModel.StartDataRef.DeleteMultiStepWideningItem(multiWidenItem.MultiWidenItem);
                            var sortedWideItems = StartConfigViewModel.StartDataRef.MultiStepWideningItems.Where(itm => itm.Side == multiWidenItem.Side).OrderBy(itm => itm.Index).ToList();
                            for (ushort i = 0; i < sortedWideItems.Count; i++)
                            {
                                sortedWideItems[i].Index = (ushort)(i + 1);
                            }
                            messageRequired = true;
                            break;
                    }
                }
            }

            // One change message for the whole removal, and none if no selected row matched the
            // current Type.
            if (messageRequired)
            {
                PublishChangeMessage();
            }
        }

        /// <summary>
        /// Called when [start data changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnStartDataChanged(object sender, EventArgs<StartDataRefProperties> e)
        {
            // Only the two element-key properties are handled; any other property is ignored. Each
            // update method checks Type itself, so a key change for the other table kind does
            // nothing.
            switch (e.Argument)
            {
                case StartDataRefProperties.DoublingElementKeyOrId:
                    UpdateNarrowKnittingElementDependencies();
                    break;

                case StartDataRefProperties.InverseDoublingElementKeyOrId:
                    UpdateWidenKnittingElementDependencies();
                    break;
            }
        }


        /// <summary>
        /// Publishes the change message.
        /// </summary>
        private void PublishChangeMessage()
        {
            // Without a SingleShapeViewModel the edits still reach the data reference, but no
            // ShapeEditorChangeInfoMessage is sent.
            if (StartConfigViewModel.SingleShapeViewModel != null)
            {
                EventAggregator.Publish(new ShapeEditorChangeInfoMessage(StartConfigViewModel.SingleShapeViewModel.SingleShape));
            }
        }

        /// <summary>
        /// Rights the narrow filter.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns></returns>
        private static bool RightNarrowFilter(object o)
        {
            var multiItem = o as MultiNarrowItemRefViewModel;
            return o is MultiNarrowItemRefViewModel && multiItem.Side == MultiStepSide.Right;
        }

        /// <summary>
        /// Rights the widening filter.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns></returns>
        private static bool RightWideningFilter(object o)
        {
            var multiItem = o as MultiWidenItemRefViewModel;
            return o is MultiWidenItemRefViewModel && multiItem.Side == MultiStepSide.Right;
        }

        /// <summary>
        /// Updates the narrow knitting element dependencies.
        /// </summary>
        private void UpdateNarrowKnittingElementDependencies()
        {
            // Refills the narrowing choice lists from the first region of the knitting element
            // named by DoublingElementKeyOrId. The lists are cleared and refilled in place,
            // keeping the same list instances that the combo-box columns reach through their path.
            // When the element has no region, the lists keep their previous contents.
            if (Type == DistanceTableKind.Narrowing)
            {
                var knittingElement = ViewModel.Factory.GetKnittingElementViewModel().GetKnittingElementViewModel(StartConfigViewModel.StartDataRef.DoublingElementKeyOrId);
                var region = knittingElement.KnittingElementRegionViewModels.FirstOrDefault();

                if (region != null)
                {
                    PossibleShapeOverlapWidthNarrowingItemViewModels.Clear();
                    PossibleShapeNarrowingLookItemViewModels.Clear();
                   
                    var narrowingLookItemViewModels = region.KnittingElementNarrowingInfoViewModel.PossibleShapeNarrowingLookItemViewModels;
                    var shapeOverlapWidthNarrowingItemViewModels = region.KnittingElementNarrowingInfoViewModel.PossibleShapeOverlapWidthNarrowingItemViewModels;
                    PossibleShapeNarrowingLookItemViewModels.AddRange(narrowingLookItemViewModels);
                    PossibleShapeOverlapWidthNarrowingItemViewModels.AddRange(shapeOverlapWidthNarrowingItemViewModels);
                }
            }
        }

        /// <summary>
        /// Updates the widen knitting element dependencies.
        /// </summary>
        private void UpdateWidenKnittingElementDependencies()
        {
            if (Type == DistanceTableKind.Widening)
            {
                // Here a missing element leaves the list untouched, while an element without
                // regions clears it and leaves it empty.
                var knittingElement = ViewModel.Factory.GetKnittingElementViewModel().GetKnittingElementViewModel(StartConfigViewModel.StartDataRef.InverseDoublingElementKeyOrId);

                if (knittingElement != null)
                {
                    var region = knittingElement.KnittingElementRegionViewModels.FirstOrDefault();
                    PossibleShapeOverlapWidthWideningItemViewModels.Clear();
                    if (region != null)
                    {
                        var shapeOverlapWidthWideningItemViewModels = region.KnittingElementWideningInfoViewModel.PossibleShapeOverlapWidthWideningItemViewModels;
                        PossibleShapeOverlapWidthWideningItemViewModels.AddRange(shapeOverlapWidthWideningItemViewModels);
                    }
                }
            }
        }
    }
}
