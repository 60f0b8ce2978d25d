/*
 * Keeps a data-grid view model in step with a table view model. Each item view model in
 * TableBaseViewModel.Items is mirrored by a wrapper in InternalItems, and rows the grid adds or
 * removes there are turned back into CreateItem/AddItem/RemoveItem calls on the table. Commands
 * for copy, paste, paste-as-new, add, remove and drag-and-drop reordering act on the selected
 * wrappers; copy and paste move data items through the clipboard as XML text under a format string
 * that the derived class supplies. Clicking a row writes its data item into
 * GlobalStatus.DrawingAttributes under a drawing attribute kind derived from the table kind.
 * IgnoreGlobalStatusChange is raised while that write and the following SyncGlobalStatusToItems
 * run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using System.Xml.Linq;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.TranslationMemory;

using Clipboard = System.Windows.Clipboard;

namespace Lanvemex.Components.UI.Tables
{
    public abstract class TableBaseControlViewModel<TDataTable, TDataTableItem, TItemViewModel, TWrapperItem> :
                  TableBaseControlViewModel<TDataTableItem>
        where TDataTable : ITableRefBase<TDataTableItem>
        where TDataTableItem : ITableItemRefBase
        where TItemViewModel : ITableItemRefBaseViewModel<TDataTableItem>
        where TWrapperItem : TableItemBaseWrapperViewModel<TDataTableItem, TItemViewModel>
    {
        internal readonly TWrapperItem DummyItem;

        static TableBaseControlViewModel()
        {
        }

        /// <param name="tableBaseViewModel">
        /// semi-abstract, used to derive from. Control will bind to the items and columns of the
        /// derived view model.
        /// </param>
        protected TableBaseControlViewModel(ITableRefBaseViewModel<TDataTable, TDataTableItem, TItemViewModel> tableBaseViewModel)
        {
            TableBaseViewModel = tableBaseViewModel;
            // Only Add and Remove notifications from the table's item view models are acted on, in
            // OnTableBaseItemsChanged; Replace, Move and Reset leave InternalItems unchanged.
            ReadOnlyObservableCollectionHelper.AddCollectionChanged(TableBaseViewModel.Items, OnTableBaseItemsChanged);

            this.CopyCommand = new ActionCommand<IList>(OnCopyCommandExecute, OnCopyCommandCanExecute);
            this.PasteCommand = new ActionCommand<IList>(OnPasteCommandExecute, OnPasteCommandCanExecute);
            this.PasteAsNewItemCommand = new ActionCommand(OnPasteAsNewItemCommandExecute, OnPasteAsNewItemCommandCanExecute);

            this.AddItemCommand = new ActionCommand(OnAddItemCommandExecute, OnAddItemCommandCanExecute);
            this.RemoveItemCommand = new ActionCommand<IList>(OnRemoveItemCommandExecute, OnRemoveItemCommandCanExecute);
            this.DragDropRowCommand = new ActionCommand<DropParameter>(OnDragDropRowCommandExecute);

            // The constructor leaves InternalItems empty; wrappers appear through Add events on
            // TableBaseViewModel.Items or through blank rows that the grid adds.
            InternalItems = new ObservableCollection<TWrapperItem>();
            InternalItems.CollectionChanged += OnItemsCollectionChanged;

            ColumnsSource = new ObservableCollection<NewColumnPropertyWrapper>();
        }

        public ActionCommand AddItemCommand { get; }

        public IEnumerable<NewColumnPropertyWrapper> ColumnsAvaibleInContextMenu
        {
            // The filter runs again on every read, so a column whose
            // IsAvailableInHeaderContextMenu changes shows up at the next read.
            get { return ColumnsSource.Where(itm => itm.ColumnProperties.IsAvailableInHeaderContextMenu); }
        }

        public ObservableCollection<NewColumnPropertyWrapper> ColumnsSource { get; }

        public ActionCommand<IList> CopyCommand { get; }

        public ActionCommand<DropParameter> DragDropRowCommand { get; }

        public ObservableCollection<TWrapperItem> InternalItems { get; }

        // general
        public bool IsKeyColumnShown
        {
            // The access right is checked on every read, not cached.
            get { return AccessSecurity.IsRightGranted(SecurityRights.PersistentStorageWrite); }
        }

        public ActionCommand PasteAsNewItemCommand { get; }

        // copy and paste
        public ActionCommand<IList> PasteCommand { get; }

        public ActionCommand<IList> RemoveItemCommand { get; }

        public ITableRefBaseViewModel<TDataTable, TDataTableItem, TItemViewModel> TableBaseViewModel { get; }

        public IValueRangesDistributor ValueRanges
        {
            // Resolved from the dependency injection factory on every read rather than held in a
            // field.
            get { return DependencyInjectionFactory.GetInstance<IValueRangesDistributor>(); }
        }

        internal abstract void CreateColumns();

        internal override TableKind GetTableKind()
        {
            return TableBaseViewModel.TableKind;
        }

        /// <summary>
        /// Returns the highest SortIndex among the visible wrappers, or 1 when none are visible;
        /// for visible indexes 1, 3 and 2 the result is 3.
        /// </summary>
        internal int GetMaxSortIndex()
        {
            return GetVisibleItems().Any()
                       ? GetVisibleItems().Max(itm => itm.SortIndex)
                       : 1;
        }

        /// <summary>
        /// A value that is not a single ITableItemRefBase, such as the list that
        /// SetItemToGlobalStatus stores for period tables, or a missing entry, gives false.
        /// </summary>
        internal bool IsItemInGlobalStatus(TWrapperItem wrapperItem)
        {
            object originalItem;

            DrawingAttributeKind drawingAttributeKind = GlobalStatus.GetDrawingAttributeKind(TableBaseViewModel.TableKind);
            GlobalStatus.DrawingAttributes.TryGetValue(drawingAttributeKind, out originalItem);

            if (originalItem is ITableItemRefBase)
            {
                return wrapperItem.ItemViewModel.DataItem.Equals(originalItem);
            }

            return false;
        }

        internal virtual void OnItemsRemoved(List<TItemViewModel> itemsToRemove)
        {
            // The matches are copied with ToList before removal because removing from
            // InternalItems raises OnItemsCollectionChanged while the query would still be
            // enumerating it.
            foreach (TItemViewModel itemToRemove in itemsToRemove)
            {
                var itemsToDelete = InternalItems.Where(itm => itm.ItemViewModel.Equals(itemToRemove)).ToList();
                foreach (TWrapperItem item in itemsToDelete)
                {
                    InternalItems.Remove(item);
                    item.Cleanup();
                }
            }
        }

        /// <summary>
        /// Mirrors changes of the table's item view models into InternalItems; entries of other
        /// types in NewItems or OldItems are skipped by OfType.
        /// </summary>
        internal void OnTableBaseItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (TItemViewModel newItem in e.NewItems.OfType<TItemViewModel>())
                    {
                        // A wrapper with no ItemViewModel is a blank row the grid added, which
                        // OnItemsCollectionChanged answers with OnAddItemCommandExecute; the first
                        // such wrapper takes the new item, so no second row is created for it.
                        bool isDummyWrapperAvaible = InternalItems.Any(itm => itm.ItemViewModel == null);
                        TWrapperItem newWrapperItem;

                        if (isDummyWrapperAvaible)
                        {
                            newWrapperItem = InternalItems.First(itm => itm.ItemViewModel == null);
                            newWrapperItem.SetNewItem(newItem);
                            SetParentToItem(newWrapperItem);
                        }
                        else
                        {
                            newWrapperItem = OnItemAdded(newItem);
                        }

                        // A reused blank wrapper is already in InternalItems; only a wrapper from
                        // OnItemAdded is appended.
                        if (!isDummyWrapperAvaible)
                        {
                            InternalItems.Add(newWrapperItem);
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    OnItemsRemoved(e.OldItems.OfType<TItemViewModel>().ToList());
                    break;
            }
        }

        /// <summary>
        /// Stores the clicked row's data item as the global status for this table's drawing
        /// attribute kind, then lets SyncGlobalStatusToItems refresh the rows while
        /// IgnoreGlobalStatusChange suppresses the status change reaction.
        /// </summary>
        internal void SetItemToGlobalStatus(TWrapperItem wrapperItem)
        {
            IgnoreGlobalStatusChange = true;

            DrawingAttributeKind drawingAttributeKindFront = GlobalStatus.GetDrawingAttributeKind(TableBaseViewModel.TableKind);
            DrawingAttributeKind drawingAttributeKindRear = GetDrawingAttributeRearKind();

            // Ctrl alone, not Ctrl with Shift, extends the selection, and only for tables without
            // a separate rear kind.
            if (Keyboard.Modifiers == ModifierKeys.Control && drawingAttributeKindFront == drawingAttributeKindRear)
            {
                SetItemToGlobalStatusAdditive(wrapperItem);
            }
            else
            {
                TableKind tableKind = TableBaseViewModel.TableKind;
                switch (drawingAttributeKindFront)
                {
                    case DrawingAttributeKind.PeriodTable:
                    case DrawingAttributeKind.PeriodTableItem:
                        {
                            // Period tables store a list, here holding just this one data item,
                            // rather than a single item.
                            var tmpList = new List<TDataTableItem> { wrapperItem.ItemViewModel.DataItem };
                            GlobalStatus.DrawingAttributes.Add(drawingAttributeKindFront, tmpList);
                            break;
                        }
                    default:
                        if (drawingAttributeKindFront == drawingAttributeKindRear)
                        {
                            GlobalStatus.DrawingAttributes.Add(drawingAttributeKindFront, wrapperItem.ItemViewModel.DataItem);
                        }
                        else
                        {
                            // For tables with a separate rear kind, the wrapper's front and rear
                            // flags decide which of the two kinds receive the item; with both
                            // flags set it is written under both, and with neither it is written
                            // under none.
                            if (wrapperItem.IsInGlobalStatusFront)
                            {
                                GlobalStatus.DrawingAttributes.Add(drawingAttributeKindFront, wrapperItem.ItemViewModel.DataItem);
                            }

                            if (wrapperItem.IsInGlobalStatusRear)
                            {
                                drawingAttributeKindFront = GetDrawingAttributeRearKind();
                                GlobalStatus.DrawingAttributes.Add(drawingAttributeKindFront, wrapperItem.ItemViewModel.DataItem);
                            }
                        }

                        break;
                }
            }

            SyncGlobalStatusToItems();

            IgnoreGlobalStatusChange = false;
        }

        internal void SetItemToGlobalStatusAdditive(TWrapperItem wrapperItem)
        {
            // Collects the data items of rows already flagged IsInGlobalStatus and appends the
            // clicked one; for a row already flagged, the list holds its item twice.
            List<TDataTableItem> items = InternalItems.Where(itm => itm.IsInGlobalStatus).Select(itm => itm.ItemViewModel.DataItem).ToList();
            items.Add(wrapperItem.ItemViewModel.DataItem);
            DrawingAttributeKind dai = GlobalStatus.GetDrawingAttributeKind(TableBaseViewModel.TableKind);
            switch (TableBaseViewModel.TableKind)
            {
                case TableKind.PeriodTable:
                case TableKind.PeriodTableItem:
                    // Period tables receive the whole list; every other table kind gets only the
                    // clicked item, and the collected list goes unused.
                    GlobalStatus.DrawingAttributes.Add(dai, items);
                    break;
                default:
                    GlobalStatus.DrawingAttributes.Add(dai, wrapperItem.ItemViewModel.DataItem);
                    break;
            }
        }

        internal void SetItemToGlobalStatusRear(TWrapperItem wrapperItem)
        {
            TableKind tableKind = TableBaseViewModel.TableKind;
            // For tables without a separate rear this is the same as the front kind, so the item
            // then lands under the front kind.
            DrawingAttributeKind dai = GetDrawingAttributeRearKind();
            GlobalStatus.DrawingAttributes.Add(dai, wrapperItem.ItemViewModel.DataItem);
        }

        internal void SetItemToGlobalStatusRearAdditive(TWrapperItem wrapperItem)
        {
            TableKind tableKind = TableBaseViewModel.TableKind;
            DrawingAttributeKind dai = GetDrawingAttributeRearKind();

            // Same as SetItemToGlobalStatusRear but goes through AddAdditive instead of Add.
            GlobalStatus.DrawingAttributes.AddAdditive(dai, wrapperItem.ItemViewModel.DataItem);
        }

        protected abstract void CopyDataItemToItem(TDataTableItem clipboardItem, TWrapperItem wrapperItem);

        protected abstract string GetCopyPasteFormat();

        protected abstract IList<TWrapperItem> GetVisibleItems();

        protected abstract TWrapperItem OnItemAdded(TItemViewModel newItem);

        protected abstract void SetParentToItem(TWrapperItem newWrapper);

        protected virtual void OnAddItemCommandExecute()
        {
            TDataTableItem item = TableBaseViewModel.CreateItem();
            // Items created from the add command are marked IsUsedForSave before they are handed
            // to the table.
            item.IsUsedForSave = true;
            TableBaseViewModel.AddItem(item);
        }

        protected virtual bool OnRemoveItemCommandCanExecute(IList items)
        {
            // Blank wrappers without an ItemViewModel do not count, so a selection of only blank
            // rows cannot be removed.
            return items.OfType<TWrapperItem>().Any(itm => itm.ItemViewModel != null);
        }

        protected virtual IList PreviewDeleteItems(IList inputItemsToDelete, bool showDialog)
        {
            // Keeps only wrappers bound to an item view model; other selection entries and blank
            // rows are dropped.
            var itemsToDelete = inputItemsToDelete.OfType<TWrapperItem>().ToList();

            return itemsToDelete.Where(itm => itm.ItemViewModel != null).ToList();
        }

        protected override void ResetGlobalStatus()
        {
            // Clears all three flags on every wrapper, blank ones included.
            foreach (TWrapperItem item in InternalItems)
            {
                item.SetIsInGlobalStatus(false);
                item.SetIsInGlobalFrontStatus(false);
                item.SetIsInGlobalRearStatus(false);
            }
        }

        protected override void UpdateGlobalStatus(TDataTableItem globalStatusContentFront, TDataTableItem globalStatusContentRear)
        {
            // Sets front and rear flags separately, so one wrapper can be flagged for both when
            // the two contents are equal.
            foreach (TWrapperItem item in InternalItems)
            {
                bool inFrontGlobalStatus = item.ItemViewModel.DataItem.Equals(globalStatusContentFront);
                bool inRearGlobalStatus = item.ItemViewModel.DataItem.Equals(globalStatusContentRear);

                item.SetIsInGlobalFrontStatus(inFrontGlobalStatus);
                item.SetIsInGlobalRearStatus(inRearGlobalStatus);
            }
        }

        protected override void UpdateGlobalStatusFront(TDataTableItem globalStatusContentFront)
        {
            foreach (TWrapperItem item in InternalItems)
            {
                bool inGlobalStatus = item.ItemViewModel.DataItem.Equals(globalStatusContentFront);

                item.SetIsInGlobalFrontStatus(inGlobalStatus);
            }
        }

        protected override void UpdateGlobalStatusRear(TDataTableItem globalStatusContentRear)
        {
            foreach (TWrapperItem item in InternalItems)
            {
                bool inGlobalStatus = item.ItemViewModel.DataItem.Equals(globalStatusContentRear);

                item.SetIsInGlobalRearStatus(inGlobalStatus);
            }
        }

        protected override void UpdateGlobalStatus(TDataTableItem globalStatusContentFront)
        {
            foreach (TWrapperItem item in InternalItems)
            {
                bool inGlobalStatus = item.ItemViewModel.DataItem.Equals(globalStatusContentFront);

                item.SetIsInGlobalStatus(inGlobalStatus);
            }
        }

        protected override void UpdateGlobalStatus(IList<TDataTableItem> itemsInGlobalStatus)
        {
            // A wrapper is flagged when its data item Equals any entry of the list; an empty list
            // clears every flag.
            foreach (TWrapperItem wrapperItem in InternalItems)
            {
                bool inGlobalStatus = itemsInGlobalStatus.Any(itm => wrapperItem.ItemViewModel.DataItem.Equals(itm));

                wrapperItem.SetIsInGlobalStatus(inGlobalStatus);
            }
        }

        /// <summary>
        /// Rear kind equals the front kind except for StitchLength, StitchLengthSecond and Reclaiming, which have
        /// separate rear attributes. The callers compare the two kinds to see whether a table has a
        /// separate rear.
        /// </summary>
        private DrawingAttributeKind GetDrawingAttributeRearKind()
        {
            DrawingAttributeKind dai = GlobalStatus.GetDrawingAttributeKind(TableBaseViewModel.TableKind);

            switch (TableBaseViewModel.TableKind)
            {
                case TableKind.StitchLength:
                    dai = DrawingAttributeKind.StitchLengthRear;
                    break;
                case TableKind.StitchLengthSecond:
                    dai = DrawingAttributeKind.StitchLengthSecondRear;
                    break;
                case TableKind.Reclaiming:
                    dai = DrawingAttributeKind.ReclaimingRear;
                    break;
            }

            return dai;
        }

        #region Commmand

        // Execution
        #region AddItemCommand

        private bool OnAddItemCommandCanExecute(object obj)
        {
            return true;
        }

        #endregion

        #region Copy

        private bool OnCopyCommandCanExecute(IList parameter)
        {
            // Only wrappers count; with none in the selection, copying is disabled.
            List<TWrapperItem> itemList = parameter.OfType<TWrapperItem>().ToList();

            if (itemList.Count == 0)
            {
                return false;
            }

            return true;
        }

        private void OnCopyCommandExecute(IList parameter)
        {
            var items = parameter.OfType<TWrapperItem>().ToList();
            // Only the data items are serialized; the wrappers and their view models are not part
            // of the clipboard text.
            var itemList = new CopyPasteFormat<TDataTableItem>(WrapperType.MainItem) { Items = items.Select(itm => itm.ItemViewModel.DataItem).ToList() };
            XElement xItems = itemList.Save();
            // The XML is stored as a string under the derived class's format, which the paste
            // commands test for and parse back.
            Clipboard.SetData(GetCopyPasteFormat(), xItems.ToString());
        }

        #endregion Copy

        #region DragDrop

        /// <summary>
        /// Moves the dragged row to the dropped-on row's position among the visible rows and
        /// renumbers them 1..n inside one TransactionUnit; a drop onto or from a non-wrapper does
        /// nothing.
        /// </summary>
        private void OnDragDropRowCommandExecute(DropParameter item)
        {
            TWrapperItem sourceItem = item.SourceItem as TWrapperItem;
            TWrapperItem targetItem = item.TargetItem as TWrapperItem;

            if (sourceItem != null && targetItem != null)
            {
                using (var transactionUnit = new TransactionUnit(TransactionId.Table_ItemChanged))
                {
                    List<TWrapperItem> items = GetVisibleItems().OrderBy(itm => itm.SortIndex).ToList();

                    items.Remove(sourceItem);

                    // The target position comes from the target's SortIndex, not its list
                    // position, so it lines up only while indexes run 1..n; Min and Max clamp it.
                    // Example with rows 1 to 5, dragging 2 onto 4: after removal the list is
                    // [1,3,4,5], the index is min(3,4)=3, giving [1,3,4,2,5]. Dragging 4 onto 2
                    // gives [1,4,2,3,5].
                    int targetIndex = Math.Min(targetItem.SortIndex - 1, items.Count);
                    targetIndex = Math.Max(0, targetIndex);

                    items.Insert(targetIndex, sourceItem);

                    // Renumbering every row keeps sort indexes contiguous and 1-based after the
                    // move.
                    for (ushort i = 0; i < items.Count; i++)
                    {
                        items[i].SortIndex = (ushort)(i + 1);
                    }
                }
            }
        }

        #endregion DragDrop

        #region Items

        private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var newItem in e.NewItems.OfType<TWrapperItem>())
                    {
                        // A wrapper without an item view model is a new blank row from the grid;
                        // creating a table item for it lets OnTableBaseItemsChanged bind that
                        // wrapper.
                        if (newItem.ItemViewModel == null)
                        {
                            OnAddItemCommandExecute();
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    // Rows removed in the grid are removed from the table only when at least one
                    // of them is bound to an item view model.
                    if (OnRemoveItemCommandCanExecute(e.OldItems))
                    {
                        OnRemoveItemCommandExecute(e.OldItems);
                    }

                    break;
            }
        }

        #endregion Items

        #region Paste

        private bool OnPasteAsNewItemCommandCanExecute(object obj)
        {
            return Clipboard.ContainsData(GetCopyPasteFormat());
        }

        private void OnPasteAsNewItemCommandExecute()
        {
            // The clipboard is checked again at execution, since its content can change after
            // CanExecute ran.
            var itemList = Clipboard.ContainsData(GetCopyPasteFormat()) ? new CopyPasteFormat<TDataTableItem>(WrapperType.MainItem) : null;

            if (itemList != null)
            {
                var xItems = XElement.Parse((string)Clipboard.GetData(GetCopyPasteFormat()));
                // Load reads the XML against the table's DataTable; when it returns false, nothing
                // is added.
                if (itemList.Load(xItems, TableBaseViewModel.DataTable))
                {
                    using (new TransactionUnit(TransactionId.Table_ItemChanged))
                    {
                        foreach (TDataTableItem item in itemList.Items)
                        {
                            // Each pasted item is copied into a fresh table item, and all
                            // additions share one TransactionUnit.
                            TDataTableItem newItem = TableBaseViewModel.CreateItem();
                            item.CopyTo(newItem, false);
                            TableBaseViewModel.AddItem(newItem);
                        }
                    }
                }
            }
        }

        private bool OnPasteCommandCanExecute(IList parameter)
        {
            List<TWrapperItem> itemList = parameter.OfType<TWrapperItem>().ToList();

            if (itemList.Count == 0)
            {
                return false;
            }

            // Needs at least one selected wrapper and clipboard data in this table's format.
            return Clipboard.ContainsData(GetCopyPasteFormat());
        }

        /// <summary>
        /// Overwrites each selected wrapper with a clipboard item through the derived
        /// CopyDataItemToItem, all in one Table_Paste transaction.
        /// </summary>
        private void OnPasteCommandExecute(IList parameter)
        {
            var items = parameter.OfType<TWrapperItem>().ToList();
            CopyPasteFormat<TDataTableItem> copiedPasteFormat = new CopyPasteFormat<TDataTableItem>(WrapperType.MainItem);
            var itemsToPaste = XElement.Parse((string)Clipboard.GetData(GetCopyPasteFormat()));
            if (copiedPasteFormat.Load(itemsToPaste, TableBaseViewModel.DataTable))
            {
                using (new TransactionUnit(TransactionId.Table_Paste))
                {
                    int copiedContentIndex = 0;

                    foreach (var item in items)
                    {
                        TDataTableItem copiedItem = copiedPasteFormat.Items[copiedContentIndex];

                        // The clipboard items are used in turn and wrap around: with 2 copied
                        // items and 5 selected rows, the rows get items 0, 1, 0, 1, 0.
                        copiedContentIndex = copiedContentIndex + 1 < copiedPasteFormat.Items.Count ? copiedContentIndex + 1 : 0;

                        CopyDataItemToItem(copiedItem, item);
                    }
                }
            }
        }

        #endregion Paste

        #region RemoveItem

        private void OnRemoveItemCommandExecute(IList items)
        {
            // The selection is copied first so the loop does not enumerate a list that removal may
            // change.
            foreach (var item in items.OfType<TWrapperItem>().ToList())
            {
                TableBaseViewModel.RemoveItem(item.ItemViewModel);
            }
        }

        #endregion

        #endregion
    }
}
