/*
 * Manages the rows of a YCI table grid. It wraps an ITableYci data source in YciItemVM rows and
 * shows them through a collection view that is sorted by key and live-filtered on IsVisible.
 * Setting DataSource rebuilds the rows and wires their events. IsYC switches the grid between rows
 * with main index 0 and all other rows, and keeps a separate selected position for each mode. Sub
 * items are named from a cached list of generated carrier names, looked up by SubIndex - 1. Writes
 * to the data source run inside transactions, while OnItemAdded and OnItemsCollectionChanged keep
 * InternalItems in step with the data source.
 */
namespace Lanvemex.Components.UI.Tables
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Media;
    using ActiproSoftware.Windows.Extensions;
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
    using Lanvemex.Components.ViewModelFactory;
    using DependencyInjectionFactory = Lanvemex.DependencyInjectionFactory;

    /// <summary>
    ///   Represents the CollectionViewModel for the <see cref="YciItemVM" /> items.
    /// </summary>
    [HelpTopic(HelpTopicId.TableControl_Yci)]
    public sealed class YciTableViewModel : TableDataBaseViewModel<YciItemVM>, IYciTableViewModel
    {
        #region Fields

        /// <summary>
        ///   The <see cref="isYC" />.
        /// </summary>
        private bool isYC;

        /// <summary>
        ///   The <see cref="ExtendedListCollectionView" /> holding the filtered and sorted <see cref="YciItemVM" />s.
        /// </summary>
        private ExtendedListCollectionView items;

        /// <summary>
        /// Position of Items.CurrentItem while IsYC is false. It is saved when switching into YC
        /// mode and restored when switching back out.
        /// </summary>
        private int selectedIndexDirectValues;

        /// <summary>
        /// Position of Items.CurrentItem while IsYC is true. It is saved when leaving YC mode and
        /// restored when entering it again.
        /// </summary>
        private int selectedIndexIndexValues;

        /// <summary>
        /// Backing array for YarnCarrierNames. It is thrown away and rebuilt whenever its length no
        /// longer equals MaxNumberOfSubItems.
        /// </summary>
        private string[] ycsNamesCache;
        #endregion

        /// <summary>
        /// Columns are created before any data source exists. Both ribbon commands report
        /// CanExecute false while the view model is in template editor mode, whatever argument they
        /// get.
        /// </summary>
        public YciTableViewModel()
            : base()
        {
            this.CreateColumns();

            // Provisional size of the carrier name list. The DataSource setter replaces it with
            // the data source's sub key count.
            this.MaxNumberOfSubItems = 32;

            // The command parameter is the list of selected rows. The handler turns it into
            // YciItemVM rows with OfType.
            this.GenerateUsedYciItemsTableCommand = new ActionRibbonCommand<IList>(this.OnGenerateUsedYciItemsCommandExecute, _ => !this.IsTemplateEditor) { LabelTranslationKey = "YCI_GenerateUsedYciItemsCommand" };
            this.RemoveUnUsedYciItemsTableCommand = new ActionRibbonCommand<IList>(this.OnRemoveUnUsedYciItemsCommandExecute, _ => !this.IsTemplateEditor) { LabelTranslationKey = "YCI_RemoveUnUsedYciItemsCommand" };
        }

        #region Properties
        /// <summary>
        /// Gets anything what is allowed to be added.
        /// </summary>
        /// <value>The addable sub items.</value>
        public override IDictionary AddableSubItems
        {
            // Starts with every carrier name mapped to its 1-based sub index, then removes the
            // ones already taken. For 32 sub items the map runs from "Y-1A"->1 to "Y-8D"->32.
            get
            {
                var subItemsList = new Dictionary<string, int>();
                for (int i = 1; i <= this.MaxNumberOfSubItems; i++)
                {
                    // Indexing is safe here because the YarnCarrierNames getter rebuilds the array
                    // to exactly MaxNumberOfSubItems entries.
                    subItemsList.Add(this.YarnCarrierNames[i - 1], i);
                }

                // Stays null when no filter applies, so the full map is returned.
                IEnumerable<YciItemVM> subItemsInTable = null;

                // In YC mode only main index 0 rows are visible, so every sub item under main
                // index 0 counts as taken. In the other mode only the siblings of the selected row count.
                // With no selected row, or no grid, nothing is removed and every name is offered.
                if (this.IsYC)
                {
                    subItemsInTable = this.InternalItems.Where(item => !item.IsMainItem && item.MainIndex == 0);
                }
                else
                {
                    // With no grid, ?. gives null. A selection that is not a YciItemVM also gives
                    // null through the as cast.
                    var currentItemVm = ((Selector)this.CurrentGridControl)?.SelectedItem as YciItemVM;
                    if (currentItemVm != null)
                    {
                        subItemsInTable = this.InternalItems.Where(item => !item.IsMainItem && item.MainIndex == currentItemVm.MainIndex);
                    }
                }

                if (subItemsInTable != null)
                {
                    foreach (var item in subItemsInTable)
                    {
                        // A sub item inside the name range removes its own name. For example,
                        // SubIndex 5 removes "Y-2A".
                        if (item.Item.SubIndex <= this.YarnCarrierNames.Length)
                        {
                            subItemsList.Remove(this.YarnCarrierNames[item.Item.SubIndex - 1]);
                        }
                        else
                        {
                            // A sub item whose SubIndex lies past the end of the name list empties
                            // the whole map, so nothing is offered for adding.
                            subItemsList.Clear();
                        }
                    }
                }

                // The dictionary is returned as a non-generic IDictionary, with names as keys and
                // 1-based sub indices as values.
                return subItemsList;
            }
        }

        /// <summary>
        ///   Gets or sets the underlying <see cref="ITableYci">set of YarnCarrierInsertion entities</see>.
        /// </summary>
        public new ITableYci DataSource
        {
            // The as cast gives null when the base data source is not an ITableYci.
            get => this.DataSourceInternal as ITableYci;

            set
            {
                // Uses reference inequality, so assigning the same instance again does not rebuild
                // the rows.
                if (this.DataSourceInternal != value)
                {
                    this.DataSourceInternal = value;

                    // Assigning null, as Cleanup does, stores it and returns at once.
                    // InternalItems and Items keep their previous contents.
                    if (value == null)
                    {
                        return;
                    }

                    // The machine view model is fetched only while none is held. A later data
                    // source keeps the first one until Cleanup clears it.
                    var tempPatternData = this.DataSource.Presenter as IPatternData;

                    // get MachineViewModel for underlying set of machine entities and attach NotifyPropertyChangedHandler.
                    if (tempPatternData != null && this.MachineViewModel == null)
                    {
                        this.MachineViewModel = ViewModel.Factory.GetMachineViewModel(tempPatternData.MachineData);
                        this.MachineViewModel.PropertyChanged += this.OnMachineViewModelChanged;
                    }

                    // Setting MaxNumberOfSubItems here also invalidates the YarnCarrierNames cache
                    // on its next read if the count changed.
                    this.MaxCountOfMainItems = this.DataSource.GetNumberOfMainKeys();
                    this.MaxNumberOfSubItems = this.DataSource.GetNumberOfSubKeys();

                    // The collection is filled before CollectionChanged is hooked at the end of
                    // this block. Because of that, these initial adds do not go through
                    // OnItemsCollectionChanged and get no new keys.
                    this.InternalItems = new ObservableCollection<YciItemVM>();
                    foreach (var item in value)
                    {
                        this.InternalItems.Add(this.InitItem(item));
                    }

                    // IsVisible is set for the current mode before the view exists, so the first
                    // filter pass already shows the right rows.
                    this.ChangeIndexDirectValues();

                    this.ShowSubLines();

                    // A new view replaces the old one on every new data source, and
                    // PropertyChanged for Items below tells bindings to pick it up.
                    this.items = new ExtendedListCollectionView(this.InternalItems);

                    // Sorts by Key ascending. This keeps each main row next to its sub rows, as
                    // long as their keys order that way.
                    this.items.SortDescriptions.Add(
                        new SortDescription(Property.NameOf(() => DummyItem.Key), ListSortDirection.Ascending));
                    this.items.Filter = CollectionViewFilter;

                    // When live filtering is supported, changing a row's IsVisible re-filters that
                    // row without a full Refresh.
                    if (this.items.CanChangeLiveFiltering)
                    {
                        this.items.LiveFilteringProperties.Add(Property.NameOf(() => DummyItem.IsVisible));
                        this.items.IsLiveFiltering = true;
                    }

                    this.UpdateShowAblePropertiesOfItems(this.InternalItems);

                    // Hooked only now, so later adds from the grid or from OnItemAdded are seen by
                    // OnItemsCollectionChanged.
                    this.InternalItems.CollectionChanged += this.OnItemsCollectionChanged;

                    this.SyncGlobalStateFlag(DrawingAttributeKind.Yci);

                    this.UpdateColumnVisibililty();

                    // Bindings to Items and CanAddNewMainItem are told to re-read, because both
                    // depend on the new data source.
                    this.OnPropertyChanged(() => this.Items);
                    this.OnPropertyChanged(() => this.CanAddNewMainItem);
                }
            }
        }

        /// <summary>
        /// Creates a YCI row for every used carrier under each selected row. It is bound to
        /// OnGenerateUsedYciItemsCommandExecute.
        /// </summary>
        public ActionRibbonCommand<IList> GenerateUsedYciItemsTableCommand { get; set; }

        /// <summary>
        /// Gets the global state image.
        /// </summary>
        public override ImageSource GlobalStateDeleteSmall
        {
            // The icon is looked up in the image library under this key each time the property is
            // read.
            get
            {
                return GetImageSourceFromLibrary("DeleteYarnCarrierCorrectYCI16");
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is enabled add direct item].
        /// </summary>
        /// <value><c>true</c> if [is enabled add direct item]; otherwise, <c>false</c>.</value>
        public override bool IsEnabledAddDirectItem
        {
            // Like the other IsEnabled overrides, this only forwards the matching Can flag from
            // the base class.
            get
            {
                return this.CanAddDirectItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is enabled add main item].
        /// </summary>
        /// <value><c>true</c> if [is enabled add main item]; otherwise, <c>false</c>.</value>
        public override bool IsEnabledAddMainItem
        {
            get
            {
                return this.CanAddMainItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is enabled add specific sub item].
        /// </summary>
        /// <value><c>true</c> if [is enabled add specific sub item]; otherwise, <c>false</c>.</value>
        public override bool IsEnabledAddSpecificSubItem
        {
            get
            {
                return this.CanAddSubItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is enabled add sub item].
        /// </summary>
        /// <value><c>true</c> if [is enabled add sub item]; otherwise, <c>false</c>.</value>
        public override bool IsEnabledAddSubItem
        {
            get
            {
                return this.CanAddSubItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is enabled add yarn carrier].
        /// </summary>
        /// <value><c>true</c> if [is enabled add yarn carrier]; otherwise, <c>false</c>.</value>
        public override bool IsEnabledAddYarnCarrier
        {
            get
            {
                // Unlike the other add flags, this one is also false in template editor mode.
                return !this.IsTemplateEditor && this.CanAddYarnCarrier;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is enabled copy item].
        /// </summary>
        /// <value><c>true</c> if [is enabled copy item]; otherwise, <c>false</c>.</value>
        public override bool IsEnabledCopyItem
        {
            get
            {
                return this.CanCopyItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is enabled cut item].
        /// </summary>
        /// <value><c>true</c> if [is enabled cut item]; otherwise, <c>false</c>.</value>
        public override bool IsEnabledCutItem
        {
            get
            {
                return this.CanCutItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is enabled delete item].
        /// </summary>
        /// <value><c>true</c> if [is enabled delete item]; otherwise, <c>false</c>.</value>
        public override bool IsEnabledDeleteItem
        {
            get
            {
                return this.CanDeleteItem;
            }
        }

        /// <summary>
        /// Forwards CanDeleteYarnCarrier without any extra template editor check.
        /// </summary>
        public override bool IsEnabledDeleteYarnCarrier
        {
            get { return this.CanDeleteYarnCarrier; }
        }

        /// <summary>
        /// Gets a value indicating whether [is enabled paste as new direct item].
        /// </summary>
        /// <value><c>true</c> if [is enabled paste as new direct item]; otherwise, <c>false</c>.</value>
        public override bool IsEnabledPasteAsNewDirectItem
        {
            get
            {
                return this.CanPasteAsNewDirectItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is enabled paste as new main item].
        /// </summary>
        /// <value><c>true</c> if [is enabled paste as new main item]; otherwise, <c>false</c>.</value>
        public override bool IsEnabledPasteAsNewMainItem
        {
            get
            {
                return this.CanPasteAsNewMainItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is enabled paste as new sub item].
        /// </summary>
        /// <value><c>true</c> if [is enabled paste as new sub item]; otherwise, <c>false</c>.</value>
        public override bool IsEnabledPasteAsNewSubItem
        {
            get
            {
                return this.CanPasteAsNewSubItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is enabled paste as new yarn carrier]
        /// </summary>
        /// <value><c>true</c> if [is enabled paste as new yarn carrier]; otherwise, <c>false</c>.</value>
        public override bool IsEnabledPasteAsNewYarnCarrier
        {
            get
            {
                return this.CanPasteAsNewYarnCarrier;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is enabled paste content of item].
        /// </summary>
        /// <value><c>true</c> if [is enabled paste content of item]; otherwise, <c>false</c>.</value>
        public override bool IsEnabledPasteContentOfItem
        {
            get
            {
                return this.CanPasteContentOfItem;
            }
        }

        /// <summary>
        ///   Gets or sets <see cref="isYC" />.
        /// </summary>
        public bool IsYC
        {
            // True shows only rows with main index 0; false shows all other rows.
            get
            {
                return this.isYC;
            }

            // There is no equality check, so assigning the current value again still saves a
            // position, refreshes the view and raises change notifications.
            set
            {
                this.isYC = value;

                if (this.Items != null)
                {
                    if (value)
                    {
                        // Example: in non-YC mode with the current row at position 4, switching on
                        // saves 4 here. The view then moves to the saved YC position. Switching
                        // off later restores 4.
                        this.selectedIndexDirectValues = this.Items.IndexOf(this.Items.CurrentItem);
                    }
                    else
                    {
                        this.selectedIndexIndexValues = this.Items.IndexOf(this.Items.CurrentItem);
                    }
                }

                // Visibility flags must change before Refresh, otherwise the filter would still
                // see the old mode's rows.
                this.ChangeIndexDirectValues();

                this.OnAutoPropertyChanged();
                this.OnPropertyChanged(() => this.CanAddNewMainItem);

                if (this.Items != null)
                {
                    // Refresh re-applies the filter and sort, so positions now count only the rows
                    // visible in the new mode.
                    this.Items.Refresh();
                    // Picks the position saved for the mode being entered. A saved -1 from IndexOf
                    // leaves no current item.
                    this.Items.MoveCurrentToPosition(value ? this.selectedIndexIndexValues : this.selectedIndexDirectValues);

                    // Scrolls only when a grid is attached and the move landed on a row.
                    if (this.CurrentGridControl != null && this.Items.CurrentItem != null)
                    {
                        this.CurrentGridControl.ScrollIntoView(this.Items.CurrentItem);
                    }
                }
            }
        }

        /// <summary>
        ///   Gets the <see cref="ExtendedListCollectionView">Collection</see> of filtered and sorted
        ///   <see cref="YciItemVM">ViewModel items</see>.
        /// </summary>
        public override ExtendedListCollectionView Items
        {
            // Null until a non-null DataSource is first assigned.
            get { return this.items; }
        }

        /// <summary>
        ///   Gets or sets the <see cref="IMachineViewModel">MachineViewModel</see> providing information about
        ///   <see cref="ITableYci">YCI table</see> generation.
        /// </summary>
        public IMachineViewModel MachineViewModel { get; set; }

        /// <summary>
        /// Deletes YCI rows for carriers that are not used. It is bound to
        /// OnRemoveUnUsedYciItemsCommandExecute.
        /// </summary>
        public ActionRibbonCommand<IList> RemoveUnUsedYciItemsTableCommand { get; set; }

        /// <summary>
        ///   Gets <see cref="TableBaseViewModel{YciItemVM}.TableKind" />.
        /// </summary>
        public override TableKind TableKind
        {
            // Identifies this table as the YCI table to the base class.
            get { return TableKind.Yci; }
        }

        /// <summary>
        /// Builds one name per sub index in groups of four, and caches the result until
        /// MaxNumberOfSubItems changes.
        /// </summary>
        public string[] YarnCarrierNames
        {
            get
            {
                // For example, if MaxNumberOfSubItems drops from 32 to 16, the 32-entry cache is
                // dropped and rebuilt with 16 names.
                if (ycsNamesCache != null && ycsNamesCache.Length != this.MaxNumberOfSubItems)
                {
                    ycsNamesCache = null;
                }
                
                if (ycsNamesCache == null)
                {
                    var list = new List<string>();
                    var feeder = 0;
                    // Every four indices share one feeder number with suffixes A to D. i=0..3
                    // gives "Y-1A".."Y-1D", i=4 gives "Y-2A", and i=31 gives "Y-8D".
                    for (var i = 0; i < this.MaxNumberOfSubItems; i++)
                    {
                        string suffix;
                        switch (i % 4)
                        {
                            case 0:
                                // The feeder number goes up at the start of each group of four, so
                                // the first group is numbered 1, not 0.
                                feeder++;
                                suffix = "A";
                                break;
                            case 1:
                                suffix = "B";
                                break;
                            case 2:
                                suffix = "C";
                                break;
                            case 3:
                                suffix = "D";
                                break;
                            default:
                                suffix = "X";
                                break;
                        }

                        list.Add(string.Format("Y-{0}{1}", feeder, suffix));
                    }

                    // The cached array is returned as-is on every later read until the size
                    // changes.
                    ycsNamesCache = list.ToArray();
                }

                return ycsNamesCache;
            }
        }

        /// <summary>
        ///   Sets the internal <see cref="TableDataGridBase">DataGrid</see>. This also sets
        ///   <see cref="TableBaseViewModel{TItem}.CurrentGridControl" />.
        /// </summary>
        public TableDataGridBase YCTable
        {
            // Write-only. A null grid is ignored, and the grid's input bindings are added before
            // the grid is registered as the current grid control.
            set
            {
                if (value != null)
                {
                    this.AddInputBindingsToGridControls(value);
                    this.SetGridControl(value);
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Detaches from the event aggregator and from the machine view model before clearing the
        /// data source. The base cleanup runs last.
        /// </summary>
        public override void Cleanup()
        {
            EventAggregator.Unsubscribe(this);
            if (this.MachineViewModel != null)
            {
                this.MachineViewModel.PropertyChanged -= this.OnMachineViewModelChanged;
                this.MachineViewModel = null;
            }

            // Goes through the DataSource setter, which stores null and returns early without
            // touching InternalItems.
            this.DataSource = null;
            base.Cleanup();
        }

        /// <summary>
        /// Add the specific sub item.
        /// </summary>
        /// <param name="newSubItemsNames">The new sub items list.</param>
        /// <param name="tableItemParamBaseViewModel">The table item param base view model.</param>
        public override void AddSpecificSubItems(IList newSubItemsNames, TableDataBaseItemVM tableItemParamBaseViewModel)
        {
            // In non-YC mode this row supplies the main index for every new sub item. It is only
            // dereferenced in that mode.
            TableDataBaseItemVM tableItemParamVm = tableItemParamBaseViewModel;

            // All requested names are added in one transaction, which is closed after the loop.
            var manager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            manager.StartTransaction(TransactionId.AddYciItem);
            manager.StartTask();

            // Each requested name is matched against YarnCarrierNames. A name that is not in the
            // list adds nothing. For example, "Y-2B" matches index 5 and becomes sub index 6.
            foreach (var item in newSubItemsNames)
            {
                for (int nextYarnCarrierName = 0; nextYarnCarrierName < this.YarnCarrierNames.Length; nextYarnCarrierName++)
                {
                    if (!item.Equals(this.YarnCarrierNames[nextYarnCarrierName]))
                    {
                        continue;
                    }

                    var newItem = this.DataSource.CreateItem();

                    newItem.Name = this.YarnCarrierNames[nextYarnCarrierName];

                    // YC mode always puts new sub items under main index 0. Otherwise they go
                    // under the given row's main index.
                    if (this.IsYC)
                    {
                        newItem.Key = newItem.Key.CreateYciKey(0, (ushort) (nextYarnCarrierName + 1));
                    }
                    else
                    {
                        newItem.Key = newItem.Key.CreateYciKey(tableItemParamVm.MainIndex, (ushort) (nextYarnCarrierName + 1));
                    }
                    // If the key already exists, no duplicate is created. The existing row is
                    // marked favourite and written back instead. If no row holds that key, nothing
                    // changes.
                    if (this.DataSource.ContainsKey(newItem.Key))
                    {
                        var itemInTable = this.InternalItems.FirstOrDefault(item1 => item1.Item.Key.Key == newItem.Key.Key);
                        
                        if (itemInTable == null)
                        {
                            break;
                        }

                        var toSet = itemInTable.ItemRw;
                        toSet.IsFavorite = true;
                        this.DataSource.Set(toSet);
                        break;

                    }
                    
                    // New items are marked favourite before they are stored.
                    newItem.IsFavorite = true;
                    this.DataSource.Set(newItem);
                    break;
                }
            }

            // Closes the transaction even when none of the names matched.
            manager.CloseTransaction();
        }

        /// <summary>
        ///   Deletes <paramref name="removeItems">Items</paramref> from <see cref="ITableYci">DataSource</see>.
        /// </summary>
        /// <param name="removeItems"><see cref="IList">List</see> of <see cref="YciItemVM">YCI Items</see> to delete.</param>
        /// <returns>A value indicating whether <paramref name="removeItems" /> were successfully deleted.</returns>
        internal override bool DeleteItemsCommand_Execute(IList<YciItemVM> removeItems)
        {
            // Null or empty input returns false without opening a transaction.
            if (removeItems == null || !removeItems.Any())
            {
                return false;
            }

            // The list may be reduced by the preview step. If the result is not a List<YciItemVM>,
            // the as cast gives null and nothing is deleted.
            removeItems = this.PreviewDeleteItems(removeItems.ToList(), true) as List<YciItemVM>;

            if (removeItems != null && removeItems.Count > 0)
            {
                IEnumerable<TableDataBaseItemVM> itemsToDelete;
                // In YC mode, main rows and sub rows whose entity is used are filtered out. In the
                // other mode, every previewed row is kept.
                if (this.IsYC)
                {
                    itemsToDelete = removeItems.OfType<TableDataBaseItemVM>().Where(item => !item.IsMainItem && !item.Item.IsUsed); 
                }
                else
                {
                    itemsToDelete = removeItems.OfType<TableDataBaseItemVM>().Where(item => true); 
                }

                var manager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
                manager.StartTransaction(TransactionId.RemoveYciItem);
                manager.StartTask();

                foreach (var item in itemsToDelete)
                {
                    // This check on the row's IsUsed skips used rows in both modes.
                    if (!item.IsUsed)
                    {
                        this.DataSourceInternal.Remove(item.Item.Key);
                    }
                }
                
                // All removals share a single transaction.
                manager.CloseTransaction();
            }

            // Returns true whenever the input was non-empty, even if preview or the IsUsed checks
            // left nothing to delete.
            return true;
        }

        /// <summary>
        ///   Setter for <see cref="TableDataBaseViewModel{YciItemVM}.IndexDirectValues">IsYC</see>.
        /// </summary>
        protected override void ChangeIndexDirectValues()
        {
            // Recomputes IsVisible for every row from the current mode. Live filtering or a later
            // Refresh applies the change to the view.
            foreach (var item in this.InternalItems)
            {
                if (this.IsYC)
                {
                    item.IsVisible = item.MainIndex == 0;
                }
                else
                {
                    // Outside YC mode, every row whose main index is not 0 is shown, main rows and
                    // sub rows alike.
                    item.IsVisible = item.MainIndex != 0;
                }

                // Visible rows always get their sub items expanded. Hidden rows keep whatever
                // IsShownSubItems value they had.
                if (item.IsVisible)
                {
                    item.IsShownSubItems = true;
                }
            }
        }

        /// <summary>
        /// Creates the <see cref="TableDataGridBase">DataGrid</see> columns.
        /// </summary>
        protected override void CreateColumns()
        {
            // Replaces ColumnsSource with a fresh collection. Columns are appended in this
            // sequence: show-sub-items, key, global state, main index, colour, description,
            // sub-line columns, then soft columns.
            this.ColumnsSource = new ObservableCollection<NewColumnPropertyWrapper>();

            this.ColumnsSource.Add(this.GetShowSubItemsColumn());

            // The key column is read-only, its visibility follows IsKeyColumnShown, and it is left
            // out of the header context menu.
            this.ColumnsSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                {
                    Binding = Property.NameOf(() => DummyItem.Key),
                    CellProperties = { CanUserEdit = false },
                    ColumnProperties =
                        {
                            IsVisible = IsKeyColumnShown,
                            LocalizedName = "KEY",
                            TranslationToolTipKey = "Key",
                            IsAvailableInHeaderContextMenu = false
                        }
                });

            this.ColumnsSource.Add(this.GetGlobalStateColumn());

            // The main index column sorts by Key instead of by its own value, so a sort keeps sub
            // rows in key order under their main row.
            this.ColumnsSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                {
                    Binding = Property.NameOf(() => DummyItem.MainIndex),
                    CellProperties = { CanUserEdit = false, HorizontalAlignment = HorizontalAlignment.Right },
                    ColumnProperties =
                        {
                            SortMemberPath = Property.NameOf(() => DummyItem.Key), TranslationKey = "Tables_YCI_Column_MainIndex", TranslationToolTipKey = "Tables_YCI_Column_MainIndex_ToolTip", IsAvailableInHeaderContextMenu=false 
                        }
                });

            var colorPicker = this.GetColorPickerColumn();

            // The colour picker cell is shown and editable only on main rows.
            colorPicker.CellProperties.IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem);
            colorPicker.CellProperties.IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem);
            this.ColumnsSource.Add(colorPicker);

            this.ColumnsSource.Add(this.GetDescriptionColumn());

            this.ColumnsSource.AddRange(this.CreateColumnsForSubLines());

            this.ColumnsSource.AddRange(this.GetSoftColumns());
        }

        /// <summary>
        /// Called after something is successfully added to the DataSource.
        /// </summary>
        /// <param name="key">The new added items key.</param>
        protected override void OnItemAdded(Key16 key)
        {
            // Reads the stored entity and adds a row only if no row already has the same key
            // value, so a key never gets two rows.
            var addedItem = this.DataSource.Get(key);
            if (!this.InternalItems.Select(itm => itm.Key).Contains(key.Key))
            {
                var tableItem = this.InitItem(addedItem);
                this.InternalItems.Add(tableItem);

                // A new sub row is expanded, and its main row's flag for showable sub items is
                // recomputed over InternalItems.
                if (!tableItem.IsMainItem)
                {
                    tableItem.IsShownSubItems = true;

                    var mainItem = this.GetMainItemOfItem(tableItem, this.InternalItems);
                    this.UpdateHasShowAbleSubItems(mainItem, this.InternalItems);
                }
            }
        }

        protected override void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add actions get extra handling here. All actions are still passed on to the
            // base handler.
            var action = e.Action;

            if (action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems.OfType<YciItemVM>())
                {
                    // Key 0 marks a row added from the grid with no backing entity. It gets a
                    // fresh key, a new entity in the data source and the apply, global status
                    // and visibility handlers. Index mode takes a new main key; otherwise the next
                    // free direct key is used.
                    if (item.Key == 0)
                    {
                        Key16 freeKey;

                        if (this.IsIndexValues)
                        {
                            freeKey = this.CreateNewMainKey(Key16.Empty);
                        }
                        else
                        {
                            freeKey = this.GetNextFreeDirectKey(this.DataSource);
                        }

                        // The new entity is stored first and then read back with Get, so the row
                        // holds the instance kept by the data source.
                        var newItem = this.DataSource.CreateItem();
                        newItem.Key = freeKey;
                        this.DataSource.Set(newItem);

                        item.Item = this.DataSource.Get(newItem.Key);
                        // These rows were not created through InitItem, so the same three handlers
                        // are attached here.
                        item.Apply += this.ItemApplyToSourceHandler;
                        item.ApplyGlobalStatus += this.ApplyGlobalStatusHandler;
                        item.ChangeSubItemsVisibility += this.ChangeSubItemsVisibility;
                    }
                }
            }

            // The base handler runs after the new rows have their keys and entities.
            base.OnItemsCollectionChanged(sender, e);
        }

        /// <summary>
        /// Names the item from its SubIndex only when SubIndex is between 1 and the list length.
        /// For example, SubIndex 6 gives "Y-2B". Any other value leaves the name unchanged.
        /// </summary>
        protected override void SetYarnCarrierName(ITableItemBaseRw item)
        {
            if (item.SubIndex <= this.YarnCarrierNames.Length && item.SubIndex > 0)
            {
                ((ITableItemYciRw)item).Name = this.YarnCarrierNames[item.SubIndex - 1];
            }
        }

        /// <summary>
        /// Builds the per-carrier value columns. Each one except the carrier column binds a
        /// validation path. All are enabled only on sub item rows. Visibility of EngagingWidth,
        /// HeightOffset, KIa and KIb is later switched by UpdateColumnVisibililty.
        /// </summary>
        private IEnumerable<NewColumnPropertyWrapper> CreateColumnsForSubLines()
        {
            return
                new ObservableCollection<NewColumnPropertyWrapper>
                    {
                        new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                        {
                            // The carrier column is read-only; its header and tooltip come from
                            // translation keys.
                            Binding = Property.NameOf(() => DummyItem.YarnCarrier),
                            CellProperties =
                                { CanUserEdit = false, IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsSubItem) },
                            ColumnProperties =
                                {
                                    TranslationKey = "YHeaderYCISubtables",
                                    TranslationToolTipKey = "YTooltipYCISubtables"
                                }
                        },
                        new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                        {
                            Binding = Property.NameOf(() => DummyItem.Ka),
                            ValidationBindingPath = Property.NameOf(() => DummyItem.KaValidation),
                            CellProperties =
                                {
                                    HorizontalAlignment = HorizontalAlignment.Right,
                                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsSubItem)
                                },
                            ColumnProperties =
                                {
                                    TranslationKey = "KAHeaderSubtables",
                                    TranslationToolTipKey = "KATooltipSubtables"
                                }
                        },
                        new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                        {
                            Binding = Property.NameOf(() => DummyItem.Kb),
                            ValidationBindingPath = Property.NameOf(() => DummyItem.KbValidation),
                            CellProperties =
                                {
                                    HorizontalAlignment = HorizontalAlignment.Right,
                                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsSubItem)
                                },
                            ColumnProperties =
                                {
                                    TranslationKey = "KBHeaderSubtables",
                                    TranslationToolTipKey = "KBTooltipSubtables"
                                }
                        },
                        new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                        {
                            Binding = Property.NameOf(() => DummyItem.KIa),
                            ValidationBindingPath = Property.NameOf(() => DummyItem.KIaValidation),
                            CellProperties =
                                {
                                    HorizontalAlignment = HorizontalAlignment.Right,
                                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsSubItem)
                                },
                            ColumnProperties =
                                {
                                    TranslationKey = "KIAHeaderSubtables",
                                    TranslationToolTipKey = "KIATooltipSubtables"
                                }
                        },
                        new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                        {
                            Binding = Property.NameOf(() => DummyItem.KIb),
                            ValidationBindingPath = Property.NameOf(() => DummyItem.KIbValidation),
                            CellProperties =
                                {
                                    HorizontalAlignment = HorizontalAlignment.Right,
                                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsSubItem)
                                },
                            ColumnProperties =
                                {
                                    TranslationKey = "KIBHeaderSubtables",
                                    TranslationToolTipKey = "KIBTooltipSubtables"
                                }
                        },
                        new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                        {
                            Binding = Property.NameOf(() => DummyItem.EngagingWidth),
                            ValidationBindingPath = Property.NameOf(() => DummyItem.EngagingWidthValidation),
                            CellProperties =
                                {
                                    HorizontalAlignment = HorizontalAlignment.Right,
                                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsSubItem)
                                },
                            ColumnProperties =
                                {
                                    TranslationKey = "YCI_Column_EngagingWidth",
                                    TranslationToolTipKey="YCI_Column_EngagingWidth_ToolTip"
                                }
                        },
                        new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                        {
                            Binding = Property.NameOf(() => DummyItem.HeightOffset),
                            ValidationBindingPath = Property.NameOf(() => DummyItem.HeightOffsetValidation),
                            CellProperties =
                                {
                                    HorizontalAlignment = HorizontalAlignment.Right,
                                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsSubItem)
                                },
                            ColumnProperties =
                                {
                                    TranslationKey = "YCI_Column_HeightOffset",
                                    TranslationToolTipKey="YCI_Column_HeightOffset_ToolTip"
                                }
                        },
                        new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                        {
                            Binding = Property.NameOf(() => DummyItem.MSEC),
                            ValidationBindingPath = Property.NameOf(() => DummyItem.MSECValidation),
                            CellProperties =
                                {
                                    HorizontalAlignment = HorizontalAlignment.Right,
                                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsSubItem)
                                },
                            ColumnProperties =
                                {
                                    TranslationKey = "MSECHeaderSubtables",
                                    TranslationToolTipKey = "MSECTooltipSubtables"
                                }
                        },
                        new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                        {
                            Binding = Property.NameOf(() => DummyItem.V),
                            ValidationBindingPath = Property.NameOf(() => DummyItem.VValidation),
                            CellProperties =
                                {
                                    HorizontalAlignment = HorizontalAlignment.Right,
                                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsSubItem)
                                },
                            ColumnProperties =
                                {
                                    TranslationKey = "VHeaderSubtables",
                                    TranslationToolTipKey = "VTooltipSubtables"
                                }
                        }
                    };
        }

        /// <summary>
        /// Wraps an entity in a row view model and attaches the apply, global status and sub item
        /// visibility handlers. Every row built from the data source goes through here.
        /// </summary>
        private YciItemVM InitItem(ITableItemYci addedItem)
        {
            var subItemVM = new YciItemVM(addedItem);
            subItemVM.Apply += this.ItemApplyToSourceHandler;
            subItemVM.ApplyGlobalStatus += this.ApplyGlobalStatusHandler;
            subItemVM.ChangeSubItemsVisibility += this.ChangeSubItemsVisibility;
            return subItemVM;
        }

        /// <summary>
        /// For each used carrier and each selected row, builds a key from the carrier's key with
        /// the row's main index and the carrier number. Only keys not already present are stored,
        /// and the whole run is one transaction unit.
        /// </summary>
        private void OnGenerateUsedYciItemsCommandExecute(IList list)
        {
            var items = list.OfType<YciItemVM>().ToList();
            var ycs = ViewModel.Factory.GetYcViewModel(this.DataSource.Presenter.Tables.TableOf<ITableYc>(TableKind.Yc), this.DataSource.Presenter.Tables);

            // Receives each carrier's number through the out parameter of GetYarnCarrierName.
            var carrierName = 0;
            using (new TransactionUnit(TransactionId.GeneratedYciItem))
            {
                foreach (var yc in ycs.Items.Where(itm => itm.IsUsed))
                {
                    foreach (var item in items)
                    {
                        yc.GetYarnCarrierName(out carrierName);

                        var yciItem = this.DataSource.CreateItem();
                        // The carrier number is 1-based. For example, number 6 under a row with
                        // MainIndex 3 gives the name "Y-2B" and CreateYciKey(3, 6).
                        yciItem.Name = this.YarnCarrierNames[carrierName - 1];
                        yciItem.Key = yc.Key.CreateYciKey(item.MainIndex, (ushort)carrierName);

                        // Existing keys are skipped instead of overwritten, so running the command
                        // twice adds nothing new.
                        if (!this.DataSource.ContainsKey(yciItem.Key))
                        {
                            this.DataSource.Set(yciItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes column visibility when either the carrier type flag or the intarsia carrier
        /// drive type of the machine changes. All other property changes are ignored.
        /// </summary>
        private void OnMachineViewModelChanged(object sender, PropertyChangedEventArgs e)
        {
            // The null local is only used inside an expression to read a property name, so it is
            // never dereferenced.
            IMachineViewModel dummyItem = null;

            if (e.PropertyName.ChangedValidation(Property.NameOf(() => dummyItem.IsYcTypeAutarc)))
            {
                this.UpdateColumnVisibililty();
                return;
            }

            if (e.PropertyName.ChangedValidation(Property.NameOf(() => dummyItem.IntarsiaYarnCarrierDriveType)))
            {
                this.UpdateColumnVisibililty();
                return;
            }
        }

        /// <summary>
        /// For each selected row and each carrier that is not used, builds a key from the row's own
        /// key with the row's main index and the carrier number, then removes it if present.
        /// Everything runs in one transaction unit.
        /// </summary>
        private void OnRemoveUnUsedYciItemsCommandExecute(IList list)
        {
            var items = list.OfType<YciItemVM>().ToList();
            var ycs = ViewModel.Factory.GetYcViewModel(this.DataSource.Presenter.Tables.TableOf<ITableYc>(TableKind.Yc), this.DataSource.Presenter.Tables);

            var carrierName = 0;
            using (new TransactionUnit(TransactionId.RemovedUnUsedYciItem))
            {
                foreach (var yciItem in items)
                {
                    foreach (var yc in ycs.Items.Where(itm => !itm.IsUsed))
                    {
                        yc.GetYarnCarrierName(out carrierName);

                        // Carriers reporting a number of 0 or less are skipped, so no key is built
                        // for them.
                        if (carrierName > 0)
                        {
                            var key = yciItem.Key16.CreateYciKey(yciItem.MainIndex, (ushort) carrierName);

                            if (this.DataSource.ContainsKey(key))
                            {
                                this.DataSource.Remove(key);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies machine-dependent column visibility. It does nothing without a machine view
        /// model or in template editor mode.
        /// </summary>
        private void UpdateColumnVisibililty()
        {
            if (this.MachineViewModel != null && !this.IsTemplateEditor)
            {
                // EngagingWidth and HeightOffset are shown only when the machine's carrier type
                // flag IsYcTypeAutarc is set.
                this.UpdateColumnVisibility(this.MachineViewModel.IsYcTypeAutarc, Property.NameOf(() => DummyItem.EngagingWidth));
                this.UpdateColumnVisibility(this.MachineViewModel.IsYcTypeAutarc, Property.NameOf(() => DummyItem.HeightOffset));
                // KIa and KIb are shown when any possible carrier type is a three, four or zero
                // colour module, or when IsYcTypeAutarc is set.
                var isXYOrXYI = this.MachineViewModel.PossibleYcTypes.Any(yc => yc.YcType == YcType.ThreeColorModule || yc.YcType == YcType.FourColorModule || yc.YcType == YcType.ZeroColorModule)
                                || this.MachineViewModel.IsYcTypeAutarc;
                this.UpdateColumnVisibility(isXYOrXYI, Property.NameOf(() => DummyItem.KIa));
                this.UpdateColumnVisibility(isXYOrXYI, Property.NameOf(() => DummyItem.KIb));
            }
        }
        #endregion
    }
}
