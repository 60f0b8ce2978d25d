/*
 * Keeps a grid-facing list of wrapper rows for the multi-step narrowing items of one shape line,
 * and offers the commands that edit those items. Update subscribes to the source item collection,
 * and OnSourceItemsCollectionChanged adds or removes one
 * MultiStepNarrowingDistanceItemWrapperViewModel per source item. Commands never touch the wrapper
 * list directly: they create, add or delete items on MultiStepNarrowingViewModel, and the
 * resulting source collection events bring the grid rows up to date. Copied rows travel through
 * the clipboard as XML bytes under a private format name. Table must be assigned before anything
 * that reads the selection or the Copy, Cut or Paste commands of the grid.
 */
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Xml;
using System.Xml.Linq;


using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.ExtensionMethods;
using System.Windows.Input;

namespace Lanvemex.Components.UI.UserControls
{
    using System.Windows.Input;

    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.Tables;

    public sealed class MultiStepNarrowingDistanceViewModel : BindingBase, ICleanup
    {
        #region Construction and Initialization

        /// <summary>
        /// Clipboard format name for copied rows; the copy method, the paste CanExecute and
        /// GetItemsFromClipboard all use it, so they exchange data only with each other.
        /// </summary>
        private const string TABLESECTION = "Table___MultiStepNarrowing";

        private ActionCommand<object> copyMultiStepNarrowingItemCommand;
        private ActionCommand initPositionsOfAllSteps;
        private ActionCommand initPositionsOfCurrentStep;
        private ActionCommand insertMultiStepNarrowingAfterCommand;
        private ActionCommand insertMultiStepNarrowingBeforeCommand;

        private ActionCommand insertMultiStepNarrowingLastCommand;
        private ActionCommand<object> pasteMultiStepNarrowingItemCommand;
        private ActionCommand removeMultiStepNarrowingsCommand;

        /// <summary>
        /// Resolved once when the object is built; UpdateKnittingElementInfoNarrowingViewModel
        /// searches its Elements for the filling element of the current source.
        /// </summary>
        public IKnittingElementViewModel KnittingElementViewModel { get; } = ViewModelFactory.ViewModel.Factory.GetKnittingElementViewModel();

        /// <summary>
        /// Created in InitCommands and bound to Ctrl+V on the grid by
        /// AddInputBindingsToGridControls; it forwards to the grid's own paste command.
        /// </summary>
        public ActionCommand PasteCommand { get; private set; }

        public ActionCommand<object> CopyMultiStepNarrowingItemCommand => this.copyMultiStepNarrowingItemCommand;

        public ActionCommand InitPositionsOfAllSteps
        {
            get
            {
                return this.initPositionsOfAllSteps;
            }
        }

        public ActionCommand InitPositionsOfCurrentStep
        {
            get
            {
                return this.initPositionsOfCurrentStep;
            }
        }

        public ActionCommand InsertMultiStepNarrowingAfterCommand
        {
            get
            {
                return this.insertMultiStepNarrowingAfterCommand;
            }
        }

        public ActionCommand InsertMultiStepNarrowingBeforeCommand
        {
            get
            {
                return this.insertMultiStepNarrowingBeforeCommand;
            }
        }

        public ActionCommand InsertMultiStepNarrowingLastCommand
        {
            get
            {
                return this.insertMultiStepNarrowingLastCommand;
            }
        }

        public ActionCommand<object> PasteMultiStepNarrowingItemCommand
        {
            get
            {
                return this.pasteMultiStepNarrowingItemCommand;
            }
        }

        public ActionCommand RemoveMultiStepNarrowingsCommand
        {
            get
            {
                return this.removeMultiStepNarrowingsCommand;
            }
        }
        /// <summary>
        /// Every step keeps at least one row: a selected row is deleted from the source only while
        /// other rows share its step Index, otherwise it stays and only its distance is reset to 0.
        /// The count is taken anew for each item against the wrapper rows as they stand at that
        /// moment. Example: step 2 has rows A and B, both selected; A is deleted because two rows
        /// have Index 2, and once A's wrapper has left MultiStepNarrowingItems, B is alone and gets
        /// distance 0.
        /// </summary>
        internal void RemoveMultiStepNarrowingsCommand_Execute()
        {
            if (this.SelectedMultiStepNarrowingItems.Count > 0)
            {
                // The selected source items are copied into an array first, so deletions made in
                // the loop do not change the sequence being iterated.
                var multiStepNarrowingItems =
                    this.SelectedMultiStepNarrowingItems.OfType<MultiStepNarrowingDistanceItemWrapperViewModel>()
                        .Select(c => c.Item)
                        .ToArray();
                for (int i = 0; i < multiStepNarrowingItems.Length; i++)
                {
                    var item = multiStepNarrowingItems[i];
                    // Counts wrapper rows with the same step Index as this item, including the
                    // item itself.
                    if (this.MultiStepNarrowingItems.Count(item1 => item1.Item.Index == item.Index) > 1)
                    {
                        this.MultiStepNarrowingViewModel.DeleteMultiStepNarrowingItem(item);
                    }
                    else
                    {
                        item.Distance = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Copy is enabled only while the grid has at least one selected row.
        /// </summary>
        private bool CopyMultiStepNarrowingItem_CanExecute(object sender)
        {
            var selection = this.SelectedMultiStepNarrowingItems;
            return selection != null && selection.Count > 0;
        }

        private void CopyMultiStepNarrowingItem_Executed(object sender)
        {
            var selection = this.SelectedMultiStepNarrowingItems;
            if (selection == null || selection.Count == 0)
            {
                return;
            }

            // Builds a document with a TableItems root and one MultiStepNarrowingDistanceItem
            // child per selected row, saves it into memory and hands the raw bytes to the
            // clipboard.
            using (var memoryStream = new MemoryStream())
            {
                var document = new XDocument();
                var storageSchema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
                // The storage schema is loaded before any item is saved with it.
                storageSchema.LoadLatestSchema();

                var itemsElement = new XElement("TableItems");
                document.Add(itemsElement);

                // The explicit loop type casts each selected entry, so the grid selection must
                // hold only wrapper rows here.
                foreach (MultiStepNarrowingDistanceItemWrapperViewModel c in this.SelectedMultiStepNarrowingItems)
                {
                    itemsElement.Add(c.Item.DataItem.Save(storageSchema, new XElement("MultiStepNarrowingDistanceItem")));
                }

                document.Save(memoryStream);
                var data = memoryStream.ToArray();

                // Clearing first leaves the clipboard holding only this format.
                Clipboard.Clear();
                Clipboard.SetData(TABLESECTION, data);
            }
        }

        /// <summary>
        /// Returns an empty list when the clipboard has no data in this format or the XML has no
        /// root; otherwise one item per root child, created by the source view model and filled by
        /// Load. Callers use these items only as value templates: InsertItemsAt copies them into
        /// fresh items, and the paste-onto-selection command reads their fields.
        /// </summary>
        private IList<IMultiStepNarrowingItemRef> GetItemsFromClipboard()
        {
            var itemsToInsert = new List<IMultiStepNarrowingItemRef>();
            if (Clipboard.ContainsData(TABLESECTION))
            {
                using (var memoryStream = new MemoryStream((byte[])Clipboard.GetData(TABLESECTION)))
                {
                    // DTD processing is prohibited and no resolver is set, so loading the
                    // clipboard XML pulls in no DTD or external resource.
                    var items = XDocument.Load(new XmlTextReader(memoryStream) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }).Root;
                    if (items != null)
                    {
                        foreach (var item in items.Elements())
                        {
                            var multiStepNarrowingItemRef = this.MultiStepNarrowingViewModel.CreateMultiStepNarrowingItem();
                            multiStepNarrowingItemRef.Load(item);
                            itemsToInsert.Add(multiStepNarrowingItemRef);
                        }
                    }
                }
            }
            return itemsToInsert;
        }

        /// <summary>
        /// Deletes every item through the source view model, then has the shaping business
        /// recompute the geometry of the current shape line; the wrapper list is copied to an array
        /// because each deletion can remove a wrapper from it.
        /// </summary>
        private void InitPositionsOfAllSteps_Execute()
        {
            // remove items
            foreach (var multiStepNarrowingItem in this.MultiStepNarrowingItems.ToArray())
            {
                this.MultiStepNarrowingViewModel.DeleteMultiStepNarrowingItem(multiStepNarrowingItem.Item);
            }
            
            DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.UpdateShapeLineGeometry(this.TableItemShapeLineViewModel, false);
        }

        /// <summary>
        /// Like the all-steps variant, but it deletes only the rows of the selected row's step.
        /// Example: the selected row has Index 3, so every row with Index 3 is deleted, rows of
        /// other steps stay, and the geometry is recomputed.
        /// </summary>
        private void InitPositionsOfCurrentStep_Execute()
        {
            if (this.SelectedMultiStepNarrowing == null)
            {
                return;
            }

            // The step is read before deleting because the selected row is itself among the rows
            // deleted.
            var stepIndex = this.SelectedMultiStepNarrowing.Item.Index;

            // remove items
            foreach (var multiStepNarrowingItem in this.MultiStepNarrowingItems.Where(item => item.Item.Index == stepIndex).ToArray())
            {
                this.MultiStepNarrowingViewModel.DeleteMultiStepNarrowingItem(multiStepNarrowingItem.Item);
            }

            DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.UpdateShapeLineGeometry(this.TableItemShapeLineViewModel, false);
        }

        /// <summary>
        /// Creates one fresh item, sets its step Index to borderEdgeIndex and adds it to the
        /// source; the new wrapper arrives through OnSourceItemsCollectionChanged, and where live
        /// sorting is on the view places it by Index and RunningNumber.
        /// </summary>
        private void InsertItemAt(int index, ushort borderEdgeIndex = 0, int count = 1)
        {
            var multiStepNarrowingItem = this.MultiStepNarrowingViewModel.CreateMultiStepNarrowingItem();
            multiStepNarrowingItem.Index = borderEdgeIndex;
            this.MultiStepNarrowingViewModel.AddMultiStepNarrowingItem(multiStepNarrowingItem);
        }

        /// <summary>
        /// For each clipboard template, a fresh item is created, the template is copied into it
        /// with CopyTo, and the copy is added to the source, so the templates themselves are never
        /// added.
        /// </summary>
        private void InsertItemsAt(IList<IMultiStepNarrowingItemRef> itemsToInsert, int index, ushort stepIndex = 0)
        {
            for (int i = 0; i < itemsToInsert.Count; i++)
            {
                var multiStepNarrowingItem = this.MultiStepNarrowingViewModel.CreateMultiStepNarrowingItem();
                itemsToInsert[i].CopyTo(multiStepNarrowingItem);
                this.MultiStepNarrowingViewModel.AddMultiStepNarrowingItem(multiStepNarrowingItem);
            }
        }

        /// <summary>
        /// Does nothing without a selected row. Otherwise it inserts the clipboard rows, or, when
        /// the clipboard holds none, one new row in the selected row's step. Example: the selected
        /// row has Index 4 and the clipboard is empty, so a new item with Index 4 is added.
        /// </summary>
        private void InsertMultiStepNarrowingAfterCommand_Execute()
        {
            if (this.SelectedMultiStepNarrowing == null)
            {
                return;
            }

            var index = this.MultiStepNarrowingItems.IndexOf(this.SelectedMultiStepNarrowing) + 1;
            var stepItem = this.SelectedMultiStepNarrowing;

            var itemsToInsert = GetItemsFromClipboard();

            if (itemsToInsert.Count > 0)
            {
                InsertItemsAt(itemsToInsert, index, this.SelectedMultiStepNarrowing.Item.Index);
            }
            else
            {
                InsertItemAt(index, stepItem.Item.Index, 1);
            }
        }

        /// <summary>
        /// IndexOf yields -1 when nothing is selected and 0 for the first row, so the command is
        /// enabled only for a selected row after the first.
        /// </summary>
        private bool InsertMultiStepNarrowingBeforeCommand_CanExecute(object sender)
        {
            return this.MultiStepNarrowingItems.IndexOf(this.SelectedMultiStepNarrowing) > 0;
        }

        /// <summary>
        /// Inserts the clipboard rows if there are any, otherwise one new row whose step Index is
        /// 0.
        /// </summary>
        private void InsertMultiStepNarrowingBeforeCommand_Execute()
        {
            var itemsToInsert = GetItemsFromClipboard();
            
            var index = this.MultiStepNarrowingItems.IndexOf(this.SelectedMultiStepNarrowing);
            if (itemsToInsert.Count > 0)
            {
                InsertItemsAt(itemsToInsert, index, 0);
            }
            else
            {
                InsertItemAt(index, 0, 1);
            }
        }

        /// <summary>
        /// Same choice as the before command; new rows also get step Index 0.
        /// </summary>
        private void InsertMultiStepNarrowingLastCommand_Execute()
        {
            var itemsToInsert = GetItemsFromClipboard();

            var index = this.MultiStepNarrowingItems.Count();
            if (itemsToInsert.Count > 0)
            {
                InsertItemsAt(itemsToInsert, index, 0);
            }
            else
            {
                InsertItemAt(index, 0, 1);
            }
        }

        /// <summary>
        /// Enabled whenever the clipboard holds this format, even with no selection; the execute
        /// method then returns early.
        /// </summary>
        private bool PasteMultiStepNarrowingItem_CanExecute(object sender)
        {
            return Clipboard.ContainsData(TABLESECTION);
        }

        /// <summary>
        /// Overwrites the distance, narrowing look and overlap width of each selected row with
        /// clipboard values, taken in order and cycling when the rows outnumber the clipboard
        /// items. Example: 2 clipboard items and 5 selected rows use items 0, 1, 0, 1, 0. Rows are
        /// not added or removed.
        /// </summary>
        private void PasteMultiStepNarrowingItem_Executed(object sender)
        {
            var selection = this.SelectedMultiStepNarrowingItems;
            if (selection == null || selection.Count == 0)
            {
                return;
            }

            var itemsToInsert = GetItemsFromClipboard();
            if (itemsToInsert.Count == 0)
            {
                return;
            }

            // OfType keeps only wrapper rows, so other selected entries are skipped.
            List<MultiStepNarrowingDistanceItemWrapperViewModel> selection2 = new List<MultiStepNarrowingDistanceItemWrapperViewModel>();
            selection2.AddRange(selection.OfType<MultiStepNarrowingDistanceItemWrapperViewModel>());
            int index = 0;
            foreach (var multiStepNarrowingItem in selection2)
            {
                multiStepNarrowingItem.Item.Distance = itemsToInsert[index].Distance;
                multiStepNarrowingItem.ShapeNarrowingLook = itemsToInsert[index].ShapeNarrowingLook;
                multiStepNarrowingItem.ShapeOverlapWidthNarrowing = itemsToInsert[index].ShapeOverlapWidthNarrowing;

                // Steps to the next clipboard item, wrapping to 0 after the last one.
                index = index + 1 < itemsToInsert.Count ? index + 1 : 0;
            }
        }

        private bool PasteTable_CanExecute(object sender) => this.Table.PasteCommand.CanExecute(sender);

        /// <summary>
        /// Runs the grid paste inside a TableProperty transaction with a started task, and closes
        /// the transaction once the paste returns.
        /// </summary>
        private void PasteTable_Executed()
        {
            var transMan = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            transMan.StartTransaction(TransactionId.TableProperty);
            transMan.StartTask();
            this.Table.PasteCommand.Execute();
            transMan.CloseTransaction();
        }

        /// <summary>
        /// Both delegates forward straight to the grid's paste command; the ribbon PasteCommand and
        /// the Ctrl+V binding use them.
        /// </summary>
        private bool Paste_CanExecute(object o) { return this.Table.PasteCommand.CanExecute(); }

        private void Paste_Execute() { this.Table.PasteCommand.Execute(); }
        
        /// <summary>
        /// Insert before, copy and paste-item get CanExecute delegates; the other commands guard
        /// inside their execute methods, where they guard at all.
        /// </summary>
        private void InitCommands()
        {
            this.insertMultiStepNarrowingAfterCommand = new ActionCommand(this.InsertMultiStepNarrowingAfterCommand_Execute);
            this.insertMultiStepNarrowingBeforeCommand = new ActionCommand(this.InsertMultiStepNarrowingBeforeCommand_Execute, this.InsertMultiStepNarrowingBeforeCommand_CanExecute);
            this.insertMultiStepNarrowingLastCommand = new ActionCommand(this.InsertMultiStepNarrowingLastCommand_Execute);
            this.removeMultiStepNarrowingsCommand = new ActionCommand(this.RemoveMultiStepNarrowingsCommand_Execute);
            this.copyMultiStepNarrowingItemCommand = new ActionCommand<object>(CopyMultiStepNarrowingItem_Executed, CopyMultiStepNarrowingItem_CanExecute);
            this.pasteMultiStepNarrowingItemCommand = new ActionCommand<object>(PasteMultiStepNarrowingItem_Executed, PasteMultiStepNarrowingItem_CanExecute);
            this.initPositionsOfCurrentStep = new ActionCommand(this.InitPositionsOfCurrentStep_Execute);
            this.initPositionsOfAllSteps = new ActionCommand(this.InitPositionsOfAllSteps_Execute);
            this.PasteCommand = new ActionRibbonCommand(this.Paste_Execute, this.Paste_CanExecute);
        }

        #endregion Construction and Initialization

        #region Public Properties

        /// <summary>
        /// Both are read from Table on each access, so reading them before Table is set throws.
        /// </summary>
        public ActionCommand CopyCommand => this.Table.CopyCommand;

        public ActionCommand CutCommand => this.Table.CutCommand;
        #endregion Public Properties        

        /// <summary>
        /// Order matters: the wrapper collection must exist before Update, which fills it and
        /// subscribes to it. The view is built afterwards, so it sees the first wrappers, and
        /// Update's CollectionView?.Refresh is skipped on this first call because the view is still
        /// null. Commands are created last, before any caller can assign Table, which binds
        /// PasteCommand.
        /// </summary>
        public MultiStepNarrowingDistanceViewModel(ISingleShapeViewModel singleShapeViewModel, ITableItemShapeLineViewModel tableItemShapeLineViewModel)
        {
            this.MultiStepNarrowingItems = new ObservableCollection<MultiStepNarrowingDistanceItemWrapperViewModel>();

            this.SingleShapeViewModel = singleShapeViewModel;

            this.Update(tableItemShapeLineViewModel);

            this.CollectionView = new ExtendedListCollectionView(this.MultiStepNarrowingItems);

            // Rows are sorted by step Index and then by RunningNumber. Live sorting re-sorts them
            // when either value changes, but only where the view supports it.
            if (this.CollectionView.CanChangeLiveSorting)
            {
                MultiStepNarrowingDistanceItemWrapperViewModel dummyItem = null;
                // dummyItem only serves to build the expressions from which Property.NameOf takes
                // property paths.
                this.CollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => dummyItem.Item.Index), ListSortDirection.Ascending));
                this.CollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => dummyItem.RunningNumber), ListSortDirection.Ascending));
                this.CollectionView.LiveSortingProperties.Add(Property.NameOf(() => dummyItem.Item.Index));
                this.CollectionView.LiveSortingProperties.Add(Property.NameOf(() => dummyItem.RunningNumber));

                this.CollectionView.IsLiveSorting = true;
            }

            this.CreateColumns();
            this.InitCommands();
        }

        public ExtendedListCollectionView CollectionView { get; private set; }

        public ObservableCollection<NewColumnPropertyWrapper> ColumnsSource { get; set; }

        /// <summary>
        /// True while the source has any narrowing items.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return this.MultiStepNarrowingViewModel.MultiStepNarrowingItemCollection.Any();
            }
        }

        public IKnittingElementNarrowingInfoViewModel KnittingElementNarrowingInfoViewModel { get; private set; }

        public ObservableCollection<MultiStepNarrowingDistanceItemWrapperViewModel> MultiStepNarrowingItems { get; }

        private IMultiStepNarrowingRefViewModel multiStepNarrowingViewModel;
        /// <summary>
        /// The setter moves the ItemChanged subscription from the old source to the new one;
        /// assigning the same reference again does nothing, so the handler is never attached twice.
        /// </summary>
        public IMultiStepNarrowingRefViewModel MultiStepNarrowingViewModel
        {
            get => this.multiStepNarrowingViewModel;
            private set
            {
                if (!ReferenceEquals(this.multiStepNarrowingViewModel, value))
                {
                    if (this.multiStepNarrowingViewModel != null)
                    {
                        this.multiStepNarrowingViewModel.ItemChanged -= this.OnMultiStepNarrowingViewModelChanged;
                    }

                    this.multiStepNarrowingViewModel = value;

                    if (this.multiStepNarrowingViewModel != null)
                    {
                        this.multiStepNarrowingViewModel.ItemChanged += this.OnMultiStepNarrowingViewModelChanged;
                    }
                }
            }
        }
        public MultiStepNarrowingDistanceItemWrapperViewModel SelectedMultiStepNarrowing { get; set; }

        /// <summary>
        /// Read live from the grid on every access, so Table must be set first.
        /// </summary>
        public IList SelectedMultiStepNarrowingItems => this.Table.SelectedItems;

        public ISingleShapeViewModel SingleShapeViewModel { get; private set; }

        private DataGridBase table;
        /// <summary>
        /// A null assignment is ignored and the previous grid stays. Each non-null grid gets the
        /// Ctrl+V binding before it is stored.
        /// </summary>
        public DataGridBase Table
        {
            get => this.table;
            set
            {
                if (value != null)
                {
                    this.AddInputBindingsToGridControls(value);

                    this.table = value;
                }
            }
        }

        public ITableItemShapeLineViewModel TableItemShapeLineViewModel { get; private set; }

        /// <summary>
        /// Detaches the three handlers attached by Update and the MultiStepNarrowingViewModel
        /// setter; the wrapper rows themselves are left in place.
        /// </summary>
        public void Cleanup()
        {
            this.MultiStepNarrowingItems.CollectionChanged -= this.OnItemsCollectionChanged;
            this.MultiStepNarrowingViewModel.MultiStepNarrowingItemCollection.RemoveCollectionChanged(this.OnSourceItemsCollectionChanged);

            if (this.multiStepNarrowingViewModel != null)
            {
                this.multiStepNarrowingViewModel.ItemChanged -= this.OnMultiStepNarrowingViewModelChanged;
            }
        }

        /// <summary>
        /// Switches the rows to another shape line. The wrapper-list handler is detached during the
        /// rebuild so row headers are not redone for every single add and remove. The old source's
        /// contents are replayed as a Remove to drop their wrappers, and the new source's contents
        /// are replayed as an Add to build wrappers. Example: 3 old items and 5 new ones remove 3
        /// wrappers and add 5, then the handler is reattached and the view refreshed once.
        /// </summary>
        public void Update(ITableItemShapeLineViewModel tableItemShapeLineVm)
        {
            this.MultiStepNarrowingItems.CollectionChanged -= this.OnItemsCollectionChanged;
            if (this.MultiStepNarrowingViewModel != null)
            {
                this.MultiStepNarrowingViewModel.MultiStepNarrowingItemCollection.RemoveCollectionChanged(this.OnSourceItemsCollectionChanged);

                this.OnSourceItemsCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, this.MultiStepNarrowingViewModel.MultiStepNarrowingItemCollection));
            }

            this.TableItemShapeLineViewModel = tableItemShapeLineVm;
            this.MultiStepNarrowingViewModel = TableItemShapeLineViewModel.MultiStepNarrowingViewModel;
            // Must run after the source is assigned, because it reads that source's
            // FillingUnionKeyOrId.
            UpdateKnittingElementInfoNarrowingViewModel();

            this.MultiStepNarrowingViewModel.MultiStepNarrowingItemCollection.AddCollectionChanged(this.OnSourceItemsCollectionChanged);
            this.OnSourceItemsCollectionChanged(null, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, this.MultiStepNarrowingViewModel.MultiStepNarrowingItemCollection));
            this.MultiStepNarrowingItems.CollectionChanged += this.OnItemsCollectionChanged;
            this.CollectionView?.Refresh();
        }

        /// <summary>
        /// Ctrl+V on the grid runs PasteCommand.
        /// </summary>
        internal void AddInputBindingsToGridControls(FrameworkElement grid)
        {
            grid.InputBindings.Add(new KeyBinding { Key = Key.V, Modifiers = ModifierKeys.Control, Command = this.PasteCommand });
        }

        /// <summary>
        /// Defines three editable columns, all with sorting off, so the order shown is always the
        /// view's sort. The distance column takes whole numbers with step 1, accepts an empty value
        /// and reads its bounds from each row's MinDistanceValue and MaxDistanceValue. The two
        /// combo columns display the selected-item properties of a row, while grid copy and paste
        /// go through the plain ShapeNarrowingLook and ShapeOverlapWidthNarrowing properties named
        /// in CopyPasteBindingPath.
        /// </summary>
        private void CreateColumns()
        {
            MultiStepNarrowingDistanceItemWrapperViewModel dummyItem = null;
            this.ColumnsSource = new ObservableCollection<NewColumnPropertyWrapper>();

            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
            {
                Binding = Property.NameOf(() => dummyItem.Item.Distance),
                DecimalPlaces = 0,
                CanBeNull = true,
                MaxValueBindingPath = Property.NameOf(() => dummyItem.Item.MaxDistanceValue),
                MinValueBindingPath = Property.NameOf(() => dummyItem.Item.MinDistanceValue),
                StepSize = 1.00,

                CellProperties = { CanUserEdit = true, HorizontalAlignment = HorizontalAlignment.Right },

                ColumnProperties =
                {
                    CanUserSort = false,
                    TranslationKey = "NarrowRibWidthLineEditTooltip",
                    TranslationToolTipKey = "NarrowDistanceLineEditTooltip"
                }
            });

            this.ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
            {
                Binding = Property.NameOf(() => dummyItem.ShapeNarrowingLookSelectedItem),
                ComboBoxItemTemplateSelector = "ShapeNarrowingLookTemplateSelector2",
                ItemsSourceBindingPathInVM = Property.NameOf(() => this.KnittingElementNarrowingInfoViewModel.PossibleShapeNarrowingLookItemViewModels),

                CellProperties = { CanUserEdit = true },

                ColumnProperties =
                {
                    CanUserSort = false,
                    TranslationKey = "NarrowLookWidthLineEditLabel",
                    TranslationToolTipKey = "NarrowLookWidthLineEditTooltip",
                    CopyPasteBindingPath = Property.NameOf(() => dummyItem.ShapeNarrowingLook)
                }
            });

            this.ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
            {
                Binding = Property.NameOf(() => dummyItem.ShapeOverlapWidthNarrowingSelectedItem),
                ComboBoxItemTemplateSelector = "ShapeOverlapWidthNarrowingTemplateSelector2",
                ItemsSourceBindingPathInVM = Property.NameOf(() => this.KnittingElementNarrowingInfoViewModel.PossibleShapeOverlapWidthNarrowingItemViewModels),

                CellProperties = { CanUserEdit = true },

                ColumnProperties =
                {
                    CanUserSort = false,
                    TranslationKey = "NarrowCoverWidthLineEditLabel",
                    TranslationToolTipKey = "NarrowCoverWidthLineEditTooltip",
                    CopyPasteBindingPath = Property.NameOf(() => dummyItem.ShapeOverlapWidthNarrowing)
                }
            });
        }

        /// <summary>
        /// Any add or remove makes every row redo its header, not only the changed row, so the cost
        /// grows with the number of rows.
        /// </summary>
        private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.MultiStepNarrowingItems.ForEach(c => { c.DoUpdateRowHeader(); });
        }

        /// <summary>
        /// Only a FillingUnionKeyOrId change triggers work: it re-resolves the narrowing info
        /// behind the combo options. The listed spike and pleat values are accepted and ignored.
        /// Any other value throws ArgumentOutOfRangeException, so a new member of
        /// MultiStepNarrowingRefProperties has to be listed here.
        /// </summary>
        private void OnMultiStepNarrowingViewModelChanged(object sender, EventArgs<MultiStepNarrowingRefProperties> eventArgs)
        {
            switch (eventArgs.Argument)
            {
                case MultiStepNarrowingRefProperties.FillingUnionKeyOrId:
                    this.UpdateKnittingElementInfoNarrowingViewModel();
                    return;
                case MultiStepNarrowingRefProperties.SpikeType:
                case MultiStepNarrowingRefProperties.SpikeRibWidth:
                case MultiStepNarrowingRefProperties.SpikeDistance:
                case MultiStepNarrowingRefProperties.SpikeDistanceToCenter:
                case MultiStepNarrowingRefProperties.PleatOverlap:
                case MultiStepNarrowingRefProperties.PleatDistance:
                case MultiStepNarrowingRefProperties.PleatNumber:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void OnSourceItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Events raised off the UI dispatcher thread are dropped, so the wrapper rows follow
            // only changes made on the UI thread.
            if (!ApplicationSettings.UIDispatcher.CheckAccess())
            {
                return;
            }
            // Add and Remove are handled; other actions such as Reset, Replace or Move change no
            // rows.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (IMultiStepNarrowingItemRefViewModel itemVM in e.NewItems.OfType<IMultiStepNarrowingItemRefViewModel>())
                    {
                        this.MultiStepNarrowingItems.Add(new MultiStepNarrowingDistanceItemWrapperViewModel(this, itemVM));
                    }
                    return;
                case NotifyCollectionChangedAction.Remove:
                    foreach (IMultiStepNarrowingItemRefViewModel oldItem in e.OldItems.OfType<IMultiStepNarrowingItemRefViewModel>())
                    {
                        // The wrapper is matched by reference to the source item, and the first
                        // match is removed.
                        var itemToRemoveVM = this.MultiStepNarrowingItems.FirstOrDefault(itm => itm.Item == oldItem);

                        if (itemToRemoveVM != null)
                        {
                            this.MultiStepNarrowingItems.Remove(itemToRemoveVM);
                        }
                    }
                    return;
            }
        }
        
        /// <summary>
        /// Uses the source's FillingUnionKeyOrId, or DefaultFillingUnionKeyOrId when that is null,
        /// to find the element with an equal KeyOrId. It then takes that element's region whose Id
        /// equals the element's ActiveRegionId, and stores the region's narrowing info. A miss at
        /// either step leaves the property null through the null-conditional operators, so the
        /// combo columns then have no options source.
        /// </summary>
        void UpdateKnittingElementInfoNarrowingViewModel()
        {
            var fillingUnionKeyOrId = MultiStepNarrowingViewModel.FillingUnionKeyOrId ?? MultiStepNarrowingViewModel.DefaultFillingUnionKeyOrId;
            IKnittingElementItemViewModel knittingElementItemViewModel = this.KnittingElementViewModel.Elements.FirstOrDefault(c => c.KeyOrId.Equals(fillingUnionKeyOrId));
            IKnittingElementRegionItemViewModel knittingElementRegionItemViewModel = knittingElementItemViewModel?.KnittingElementRegionViewModels.FirstOrDefault(c => c.Id.Equals(knittingElementItemViewModel.ActiveRegionId));
            this.KnittingElementNarrowingInfoViewModel = knittingElementRegionItemViewModel?.KnittingElementNarrowingInfoViewModel;
        }
    }
}
