/*
 * Keeps a table of multi-step widening distance rows in step with one shape line. Update takes the
 * shape line's multi-step widening source and subscribes to its item collection. It mirrors each
 * source item as a wrapper in MultiStepWideningItems, and a live-sorted collection view orders
 * those wrappers by step index and then running number. The commands add, remove, reset, copy and
 * paste rows by going through the source view model, and the wrappers then follow through the
 * collection-changed handler. The grid is assigned later through Table and supplies the copy, cut
 * and paste commands and the selection; Cleanup detaches the handlers that Update and the
 * MultiStepWideningViewModel setter attach.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using Lanvemex.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Shape;
using System.Windows.Controls;
using Lanvemex.Components.UI.BasicControls.Controls;

namespace Lanvemex.Components.UI.UserControls
{
    public sealed class MultiStepWideningDistanceViewModel: BindingBase, ICleanup
    {
        #region Constants

        /// <summary>
        /// Copy writes clipboard data under this format name and paste reads it back under the same
        /// name, so both sides only work while they use the identical string.
        /// </summary>
        private const string TABLESECTION = "Table___MultiStepWidening";

        #endregion

        #region Public properties

        /// <summary>
        /// CopyCommand and CutCommand forward to the grid, so reading them before Table has been
        /// assigned dereferences a null table.
        /// </summary>
        public Lanvemex.Components.UI.ActionCommand CopyCommand => Table.CopyCommand;

        public ActionCommand PasteCommand => pasteCommand;

        public ActionCommand<object> CopyMultiStepWideningItemCommand => copyMultiStepWideningItemCommand;

        public Lanvemex.Components.UI.ActionCommand CutCommand => Table.CutCommand;

        public Lanvemex.Components.UI.ActionCommand InitPositionsOfAllSteps => initPositionsOfAllSteps;

        public Lanvemex.Components.UI.ActionCommand InitPositionsOfCurrentStep => initPositionsOfCurrentStep;

        public Lanvemex.Components.UI.ActionCommand InsertMultiStepWideningAfterCommand => insertMultiStepWideningAfterCommand;

        public Lanvemex.Components.UI.ActionCommand InsertMultiStepWideningBeforeCommand => insertMultiStepWideningBeforeCommand;

        public Lanvemex.Components.UI.ActionCommand InsertMultiStepWideningLastCommand => insertMultiStepWideningLastCommand;

        public IKnittingElementViewModel KnittingElementViewModel { get; } = ViewModel.Factory.GetKnittingElementViewModel();

        public ExtendedListCollectionView CollectionView { get; }

        public ObservableCollection<NewColumnPropertyWrapper> ColumnsSource { get; set; }

        /// <summary>
        /// Computed on each read from the source collection rather than the wrappers: true as soon
        /// as the source holds at least one item.
        /// </summary>
        public bool IsVisible => MultiStepWideningViewModel.MultiStepWideningItemCollection.Any();

        public IKnittingElementWideningInfoViewModel KnittingElementWideningInfoViewModel { get; set; }

        public ObservableCollection<MultiStepWideningDistanceItemWrapperViewModel> MultiStepWideningItems { get; }

        public ActionCommand<object> PasteMultiStepWideningItemCommand => pasteMultiStepWideningItemCommand;

        /// <summary>
        /// The setter moves the ItemChanged subscription from the old instance to the new one;
        /// assigning the same instance again does nothing, which avoids a second subscription.
        /// </summary>
        public IMultiStepWideningRefViewModel MultiStepWideningViewModel
        {
            get => multiStepWideningViewModel;
            private set
            {
                if (multiStepWideningViewModel != value)
                {
                    if (multiStepWideningViewModel != null)
                    {
                        multiStepWideningViewModel.ItemChanged -= OnMultiStepWideningViewModelChanged;
                    }
                    multiStepWideningViewModel = value;
                    if (multiStepWideningViewModel != null)
                    {
                        multiStepWideningViewModel.ItemChanged += OnMultiStepWideningViewModelChanged;
                    }
                }
            }
        }

        public MultiStepWideningDistanceItemWrapperViewModel SelectedMultiStepWidening { get; set; }

        /// <summary>
        /// Selection comes straight from the grid, so it may hold entries of other types and is
        /// read only after Table is set.
        /// </summary>
        public IList SelectedMultiStepWideningItems => Table.SelectedItems;

        public ActionCommand RemoveMultiStepWideningsCommand => removeMultiStepWideningsCommand;

        public ISingleShapeViewModel SingleShapeViewModel { get; set; }

        /// <summary>
        /// A null assignment is ignored, so once a grid is attached Table cannot be cleared. The
        /// Ctrl+V binding is added before the grid is stored.
        /// </summary>
        public DataGridBase Table
        {
            get
            {
                return table;
            }
            set
            {
                if(value != null)
                {
                    AddInputBindingsToGridControls(value);
                    table = value;
                }
            }
        }

        public ITableItemShapeLineViewModel TableItemShapeLineViewModel { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters here: MultiStepWideningItems must exist before Update fills it, and
        /// CollectionView is built afterwards, so the CollectionView?.Refresh() inside this first
        /// Update is skipped.
        /// </summary>
        public MultiStepWideningDistanceViewModel(ISingleShapeViewModel singleShapeViewModel, ITableItemShapeLineViewModel tableItemShapeLineViewModel)
        {
            this.MultiStepWideningItems = new ObservableCollection<MultiStepWideningDistanceItemWrapperViewModel>();

            SingleShapeViewModel = singleShapeViewModel;

            Update(tableItemShapeLineViewModel);
            CollectionView = new ExtendedListCollectionView(MultiStepWideningItems);

            // Sorting is set up only when the view supports live sorting; otherwise rows keep
            // insertion order.
            if (CollectionView.CanChangeLiveSorting)
            {
                MultiStepWideningDistanceItemWrapperViewModel dummyItem = null;
                // dummyItem is null and is never evaluated; the lambdas only supply property path
                // strings such as the path to Item.Index.
                CollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => dummyItem.Item.Index), ListSortDirection.Ascending));
                CollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => dummyItem.RunningNumber), ListSortDirection.Ascending));
                CollectionView.LiveSortingProperties.Add(Property.NameOf(() => dummyItem.Item.Index));
                CollectionView.LiveSortingProperties.Add(Property.NameOf(() => dummyItem.RunningNumber));
                CollectionView.IsLiveSorting = true;
            }
            CreateColumns();
            InitCommands();
        }

        #endregion

        #region ICleanup

        /// <summary>
        /// Remove references to all other objects to release resources and handle memory leaks.
        /// </summary>
        public void Cleanup()
        {
            MultiStepWideningItems.CollectionChanged -= OnItemsCollectionChanged;
            MultiStepWideningViewModel.MultiStepWideningItemCollection.RemoveCollectionChanged(OnSourceItemsCollectionChanged);
            if (multiStepWideningViewModel != null)
            {
                multiStepWideningViewModel.ItemChanged -= OnMultiStepWideningViewModelChanged;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Rebuilds the wrapper list for a new shape line. If a source was already attached, it is
        /// unsubscribed and a Remove is replayed over its whole collection, which drops the
        /// matching wrappers; the new source is then subscribed and an Add is replayed to wrap its
        /// current items. The argument and its MultiStepWideningViewModel must not be null, because
        /// both are dereferenced.
        /// </summary>
        public void Update(ITableItemShapeLineViewModel tableItemShapeLineVm)
        {
            // Detached during the rebuild so the row-header refresh does not run once per added or
            // removed wrapper; it is attached again at the end.
            MultiStepWideningItems.CollectionChanged -= OnItemsCollectionChanged;

            if (MultiStepWideningViewModel != null)
            {
                MultiStepWideningViewModel.MultiStepWideningItemCollection.RemoveCollectionChanged(OnSourceItemsCollectionChanged);
                // The source collection is passed as the changed items, so the handler walks
                // everything it currently contains.
                OnSourceItemsCollectionChanged(null,
                    new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, MultiStepWideningViewModel.MultiStepWideningItemCollection));
            }

            TableItemShapeLineViewModel = tableItemShapeLineVm;
            MultiStepWideningViewModel = TableItemShapeLineViewModel.MultiStepWideningViewModel;
            // Must follow the assignment above, because the lookup reads the fill union key of the
            // new source.
            UpdateKnittingElementInfoWideningViewModel();

            MultiStepWideningViewModel.MultiStepWideningItemCollection.AddCollectionChanged(OnSourceItemsCollectionChanged);
            OnSourceItemsCollectionChanged(null,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, MultiStepWideningViewModel.MultiStepWideningItemCollection));

            MultiStepWideningItems.CollectionChanged += OnItemsCollectionChanged;
            CollectionView?.Refresh();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Routes Ctrl+V on the grid to PasteCommand, whose value is read now, so InitCommands has
        /// to run before a grid is assigned; the constructor takes care of that.
        /// </summary>
        internal void AddInputBindingsToGridControls(FrameworkElement grid)
        {
            grid.InputBindings.Add(new KeyBinding { Key = Key.V, Modifiers = ModifierKeys.Control, Command = PasteCommand });
        }

        /// <summary>
        /// Builds two column descriptions. The distance column takes whole numbers in steps of 1,
        /// allows null, and reads its limits per row from the item's minimum and maximum distance.
        /// The combo column takes its choices from the current
        /// KnittingElementWideningInfoViewModel.
        /// </summary>
        private void CreateColumns()
        {
            // Used only to produce binding path names for the columns.
            var dummyItem = new MultiStepWideningDistanceItemWrapperViewModel();

            ColumnsSource = new ObservableCollection<NewColumnPropertyWrapper>();

            ColumnsSource.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
            {
                Binding = Property.NameOf(() => dummyItem.Item.Distance),
                DecimalPlaces = 0,
                CanBeNull = true,
                MaxValueBindingPath = Property.NameOf(() => dummyItem.Item.MaxDistanceValue),
                MinValueBindingPath = Property.NameOf(() => dummyItem.Item.MinDistanceValue),
                StepSize = 1,
                CellProperties = { CanUserEdit = true, HorizontalAlignment = HorizontalAlignment.Right },
                ColumnProperties =
                {
                    CanUserSort = false,
                    TranslationKey = "WidenRibWidthLineEditTooltip",                    
                    TranslationToolTipKey = "WidenDistanceLineEditTooltip"
                }
            });

            ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
            {
                Binding = Property.NameOf(() => dummyItem.ShapeOverlapWidthWideningSelectedItem),
                ComboBoxItemTemplateSelector = "ShapeOverlapWidthWideningTemplateSelector2",
                ItemsSourceBindingPathInVM = Property.NameOf(() => KnittingElementWideningInfoViewModel.PossibleShapeOverlapWidthWideningItemViewModels),
                CellProperties = { CanUserEdit = true },
                ColumnProperties =
                {
                    CanUserSort = false,
                    TranslationKey = "WidenCoverWidthLineEditLabel",
                    TranslationToolTipKey = "WidenCoverWidthLineEditTooltip",
                    CopyPasteBindingPath = Property.NameOf(() => dummyItem.ShapeOverlapWidthWidening)
                }
            });
        }

        /// <summary>
        /// Enabled only while the grid has a non-empty selection.
        /// </summary>
        private bool CopyMultiStepWideningItem_CanExecute(object sender)
        {
            IList selectedItems = SelectedMultiStepWideningItems;
            return selectedItems != null && selectedItems.Count > 0;
        }

        /// <summary>
        /// Serializes each selected row's data item with the latest storage schema into a
        /// MultiStepWideningDistanceItem element under a TableItems root, in selection order, and
        /// stores the resulting bytes on the clipboard.
        /// </summary>
        private void CopyMultiStepWideningItem_Executed(object sender)
        {
            if (SelectedMultiStepWideningItems == null || SelectedMultiStepWideningItems.Count == 0)
                return;

            using (MemoryStream ms = new MemoryStream())
            {
                XDocument doc = new XDocument();

                var patternSchema = Lanvemex.DependencyInjectionFactory.GetInstance<IStorageSchema>();
                patternSchema.LoadLatestSchema();

                var items = new XElement("TableItems");
                doc.Add(items);
                // The cast assumes every selected entry is a wrapper; an entry of any other type
                // would make the loop throw.
                foreach (MultiStepWideningDistanceItemWrapperViewModel item in SelectedMultiStepWideningItems)
                {
                    items.Add(item.Item.DataItem.Save(patternSchema, new XElement("MultiStepWideningDistanceItem")));
                }
                doc.Save(ms);
                // ToArray returns only the written XML bytes. The clipboard stores that array
                // under the TABLESECTION format name.
                byte[] text = ms.ToArray();
                Clipboard.Clear();
                Clipboard.SetData(TABLESECTION, text);
            }
        }

        /// <summary>
        /// Reverses the copy: each child of the root element is loaded into a fresh item created by
        /// the source view model. The items are only returned and are not added to the source here.
        /// The result is empty when the clipboard has no data in this format or the document has no
        /// root.
        /// </summary>
        private IList<IMultiStepWideningItemRef> GetItemsFromClipboard()
        {
            var itemsFromClipboard = new List<IMultiStepWideningItemRef>();
            if (Clipboard.ContainsData(TABLESECTION))
            {
                using (MemoryStream ms = new MemoryStream((byte[])Clipboard.GetData(TABLESECTION)))
                {
                    // DTD processing is prohibited, so a document type declaration in the
                    // clipboard data makes loading fail instead of being processed.
                    var newItemsCollection = new XmlTextReader(ms) { DtdProcessing = DtdProcessing.Prohibit };
                    var root = XDocument.Load(newItemsCollection).Root;
                    if(root != null)
                    {
                        foreach (var newItem in root.Elements())
                        {
                            var multiStepWideningItem = MultiStepWideningViewModel.CreateMultiStepWideningItem();
                            multiStepWideningItem.Load(newItem);
                            itemsFromClipboard.Add(multiStepWideningItem);
                        }
                    }
                }
            }
            return itemsFromClipboard;
        }
               
        /// <summary>
        /// Deletes every row from the source and then recomputes the shape line geometry.
        /// </summary>
        private void InitPositionsOfAllSteps_Execute()
        {
            // ToArray takes a snapshot because each deletion raises Remove, and the handler
            // removes the wrapper from this same list; enumerating the live list would throw
            // InvalidOperationException.
            foreach (var item in MultiStepWideningItems.ToArray())
            {
                MultiStepWideningViewModel.DeleteMultiStepWideningItem(item.Item);
            }

            Lanvemex.DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.UpdateShapeLineGeometry(TableItemShapeLineViewModel, behaviorChanged: false);
        }

        /// <summary>
        /// Same as resetting all steps, but only for rows that share the selected row's step. For
        /// example, with a selected row of Index 2, every row of Index 2 is deleted and rows of
        /// other steps stay.
        /// </summary>
        private void InitPositionsOfCurrentStep_Execute()
        {
            if (SelectedMultiStepWidening == null)
                return;
            var stepIndex = SelectedMultiStepWidening.Item.Index;
            foreach (var item in MultiStepWideningItems.Where(c => c.Item.Index == stepIndex).ToArray())
            {
                MultiStepWideningViewModel.DeleteMultiStepWideningItem(item.Item);
            }

            Lanvemex.DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.UpdateShapeLineGeometry(TableItemShapeLineViewModel, behaviorChanged: false);
        }

        /// <summary>
        /// Creates one item with Index set to borderEdgeIndex, which defaults to step 0, and adds
        /// it to the source. Its position in the table comes from the live sort by Index and
        /// RunningNumber.
        /// </summary>
        private void InsertItemAt(int index, ushort borderEdgeIndex = 0, int count = 1)
        {
            var itemToInsert = MultiStepWideningViewModel.CreateMultiStepWideningItem();
            itemToInsert.Index = borderEdgeIndex;
            this.MultiStepWideningViewModel.AddMultiStepWideningItem(itemToInsert);
        }

        /// <summary>
        /// Each clipboard item is copied into a fresh item created by the source and that copy is
        /// added, so the loaded clipboard items themselves never enter the collection.
        /// </summary>
        private void InsertItemsAt(IList<IMultiStepWideningItemRef> itemsToInsert, int index, ushort stepIndex = 0)
        {

            for (int i = 0; i < itemsToInsert.Count; i++)
            {
                var itemToInsert = this.MultiStepWideningViewModel.CreateMultiStepWideningItem();
                itemsToInsert[i].CopyTo(itemToInsert);
                this.MultiStepWideningViewModel.AddMultiStepWideningItem(itemToInsert);
            }
        }

        /// <summary>
        /// Does nothing without a selection. If the clipboard holds rows in this format, those are
        /// added; otherwise one empty row is added in the selected row's step.
        /// </summary>
        private void InsertMultiStepWideningAfterCommand_Execute()
        {
            if (SelectedMultiStepWidening == null)
                return;
            var index = this.MultiStepWideningItems.IndexOf(SelectedMultiStepWidening) + 1;
            var borderEdge = this.SelectedMultiStepWidening;
            var itemsFromClipboard = GetItemsFromClipboard();
            if (itemsFromClipboard.Count > 0)
                InsertItemsAt(itemsFromClipboard, index, stepIndex: SelectedMultiStepWidening.Item.Index);
            else InsertItemAt(index, borderEdgeIndex: borderEdge.Item.Index);
        }

        /// <summary>
        /// IndexOf gives -1 for a null selection and 0 for the first row, so the command is
        /// disabled in both cases.
        /// </summary>
        private bool InsertMultiStepWideningBeforeCommand_CanExecute(object sender)
        {
            return MultiStepWideningItems.IndexOf(SelectedMultiStepWidening) > 0;
        }
        /// <summary>
        /// With an empty clipboard, the new row goes to step 0 through the default borderEdgeIndex.
        /// </summary>
        private void InsertMultiStepWideningBeforeCommand_Execute()
        {
            var itemsFromClipboard = GetItemsFromClipboard();
            var index = this.MultiStepWideningItems.IndexOf(SelectedMultiStepWidening);
            if (itemsFromClipboard.Count > 0) InsertItemsAt(itemsFromClipboard, index);
            else InsertItemAt(index);
        }

        /// <summary>
        /// Same as the before command, but it has no can-execute check; without clipboard data, the
        /// new row also lands in step 0.
        /// </summary>
        private void InsertMultiStepWideningLastCommand_Execute()
        {
            var itemsFromClipboard = GetItemsFromClipboard();
            var index = this.MultiStepWideningItems.Count();
            if (itemsFromClipboard.Count > 0) InsertItemsAt(itemsFromClipboard, index);
            else InsertItemAt(index);
        }

        /// <summary>
        /// Enabled whenever the clipboard holds data in this format, even if no row is selected;
        /// the executed handler then returns early.
        /// </summary>
        private bool PasteMultiStepWideningItem_CanExecute(object sender)
        {
            return Clipboard.ContainsData(TABLESECTION);
        }

        /// <summary>
        /// Overwrites Distance and ShapeOverlapWidthWidening of the selected rows with clipboard
        /// values and cycles through the clipboard items. For example, 3 clipboard items and 5
        /// selected rows use items 0, 1, 2, 0, 1. No rows are added.
        /// </summary>
        private void PasteMultiStepWideningItem_Executed(object sender)
        {
            IList selected = SelectedMultiStepWideningItems;
            if (selected == null || selected.Count == 0)
                return;    // nothing to paste;    

            var itemsFromClipboard = GetItemsFromClipboard();

            if (itemsFromClipboard.Count == 0)
                return;         // nothing to paste;
            
            
            List<MultiStepWideningDistanceItemWrapperViewModel> selectedMultiStepWideningDistanceItems = new List<MultiStepWideningDistanceItemWrapperViewModel>();
            // Selected entries that are not wrappers are skipped by OfType.
            selectedMultiStepWideningDistanceItems.AddRange(selected.OfType<MultiStepWideningDistanceItemWrapperViewModel>());

            var i = 0;
            foreach (var selectedMultiStepWideningDistanceItemWrapper in selectedMultiStepWideningDistanceItems)
            {
                selectedMultiStepWideningDistanceItemWrapper.Item.Distance = itemsFromClipboard[i].Distance;
                selectedMultiStepWideningDistanceItemWrapper.ShapeOverlapWidthWidening = itemsFromClipboard[i].ShapeOverlapWidthWidening;
                i = i + 1 < itemsFromClipboard.Count ? i + 1 : 0;
            }
        }

        /// <summary>
        /// Keeps at least one row per step: a row is deleted only while its step still has more
        /// than one row, and otherwise its distance is set to 0. The count is taken again for each
        /// item, so as deletions remove wrappers through the source handler, selecting all three
        /// rows A, B, C of one step gives counts 3 and 2 (A and B deleted) and then 1 (C zeroed).
        /// </summary>
        internal void RemoveMultiStepWideningsCommand_Execute()
        {
            if (SelectedMultiStepWideningItems.Count > 0)
            {
                var removeItems = SelectedMultiStepWideningItems.OfType<MultiStepWideningDistanceItemWrapperViewModel>().Select(c => c.Item).ToArray();
                foreach (var item in removeItems)
                {
                    if (MultiStepWideningItems.Count(item1 => item1.Item.Index == item.Index) > 1)
                    {
                        MultiStepWideningViewModel.DeleteMultiStepWideningItem(item);
                    }
                    else
                    {
                        item.Distance = 0;
                    }
                }
            }
        }

        private bool PasteTable_CanExecute(object sender)
        {
            return Table.PasteCommand.CanExecute(sender);
        }

        /// <summary>
        /// Runs the grid paste inside a transaction with the multi-step widening paste id, so the
        /// cell changes it makes are grouped under that transaction.
        /// </summary>
        private void PasteTable_Executed()
        {
            ITransactionManager transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            transactionManager.StartTransaction(TransactionId.MultiStepWideningTablePaste);
            transactionManager.StartTask();
            Table.PasteCommand.Execute();
            transactionManager.CloseTransaction();
        }

        private bool Paste_CanExecute(object o)
        {
            return Table.PasteCommand.CanExecute();
        }

        /// <summary>
        /// The Ctrl+V binding and PasteCommand reach this method, which calls the grid paste
        /// directly without opening a transaction.
        /// </summary>
        private void Paste_Execute()
        {
            Table.PasteCommand.Execute();
        }

        /// <summary>
        /// Creates all command instances. Only the before, copy, paste-item and ribbon paste
        /// commands get a can-execute check.
        /// </summary>
        private void InitCommands()
        {
            insertMultiStepWideningAfterCommand = new ActionCommand(InsertMultiStepWideningAfterCommand_Execute);
            insertMultiStepWideningBeforeCommand = new ActionCommand(InsertMultiStepWideningBeforeCommand_Execute, InsertMultiStepWideningBeforeCommand_CanExecute);
            insertMultiStepWideningLastCommand = new ActionCommand(InsertMultiStepWideningLastCommand_Execute);
            removeMultiStepWideningsCommand = new ActionCommand(RemoveMultiStepWideningsCommand_Execute);
            copyMultiStepWideningItemCommand = new ActionCommand<object>(CopyMultiStepWideningItem_Executed, CopyMultiStepWideningItem_CanExecute);
            pasteMultiStepWideningItemCommand = new ActionCommand<object>(PasteMultiStepWideningItem_Executed, PasteMultiStepWideningItem_CanExecute);
            initPositionsOfCurrentStep = new ActionCommand(InitPositionsOfCurrentStep_Execute);
            initPositionsOfAllSteps = new ActionCommand(InitPositionsOfAllSteps_Execute);
            pasteCommand = new ActionRibbonCommand(Paste_Execute, Paste_CanExecute);
        }

        /// <summary>
        /// Any add or remove makes every wrapper recompute its row header, so the cost grows with
        /// the row count; this is why Update detaches the handler during a bulk rebuild.
        /// </summary>
        private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            MultiStepWideningItems.ForEach(c => c.DoUpdateRowHeader());
        }

        /// <summary>
        /// A change of the fill union key selects another widening info view model, which changes
        /// the choices bound in the combo column.
        /// </summary>
        private void OnMultiStepWideningViewModelChanged(object sender, EventArgs<MultiStepWideningRefProperties> eventArgs)
        {
            var property = eventArgs.Argument;
            switch(property)
            {
                case MultiStepWideningRefProperties.FillingUnionKeyOrId:
                    UpdateKnittingElementInfoWideningViewModel();
                    break;
                // Only FillingUnionKeyOrId is handled. Any other property value throws.
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Add wraps each new source item with this view model as its owner. Remove finds the
        /// wrapper by reference to its source item and ignores items that have no wrapper. Only
        /// these two actions change the wrapper list.
        /// </summary>
        private void OnSourceItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var item in e.NewItems.OfType<IMultiStepWideningItemRefViewModel>())
                    {
                        MultiStepWideningItems.Add(new MultiStepWideningDistanceItemWrapperViewModel(this, item));
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var oldItem in e.OldItems.OfType<IMultiStepWideningItemRefViewModel>())
                    {
                        var removeItem = MultiStepWideningItems.FirstOrDefault(itm => itm.Item == oldItem);
                        if (removeItem != null)
                        {
                            MultiStepWideningItems.Remove(removeItem);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Finds the knitting element whose key equals the fill union key, or the default key when
        /// that is null, and then that element's region matching its ActiveRegionId. The result is
        /// null when either lookup finds nothing.
        /// </summary>
        private void UpdateKnittingElementInfoWideningViewModel()
        {
            var knittingElemItemVm = KnittingElementViewModel.Elements.FirstOrDefault(c => c.KeyOrId.Equals(MultiStepWideningViewModel.FillingUnionKeyOrId ?? this.MultiStepWideningViewModel.DefaultFillingUnionKeyOrId));
            KnittingElementWideningInfoViewModel = knittingElemItemVm?.KnittingElementRegionViewModels.FirstOrDefault(c => c.Id.Equals(knittingElemItemVm.ActiveRegionId))?.KnittingElementWideningInfoViewModel;
        }
        #endregion

        #region Fields
        private ActionCommand<object> copyMultiStepWideningItemCommand;
        private ActionCommand initPositionsOfAllSteps;
        private ActionCommand initPositionsOfCurrentStep;
        private ActionCommand insertMultiStepWideningAfterCommand;
        private ActionCommand insertMultiStepWideningBeforeCommand;
        private ActionCommand insertMultiStepWideningLastCommand;
        private ActionCommand<object> pasteMultiStepWideningItemCommand;
        private ActionCommand removeMultiStepWideningsCommand;
        private ActionCommand pasteCommand;
        /// <summary>
        /// Backing field for MultiStepWideningViewModel; the setter and Cleanup both manage its
        /// ItemChanged subscription.
        /// </summary>
        private IMultiStepWideningRefViewModel multiStepWideningViewModel;
        /// <summary>
        /// Stays null until a grid is assigned through Table; the forwarded commands and the
        /// selection depend on it.
        /// </summary>
        private DataGridBase table;
        #endregion
    }
}
