/*
 * Presents the yarn-to-color assignment table of the top-level presenter as a sorted, filtered
 * grid of YarnToColorAssignmentItemVM rows. Setting DataSource does the wiring: it subscribes to
 * the assignment view model's items, builds the yarn choice list, and seeds the rows by replaying
 * the current items as one Add event. It then wraps the rows in a collection view sorted by
 * MainIndex and SubIndex and filtered on visibility. After that, add and remove notifications keep
 * InternalItems and YarnItems in step with their sources. Adding the first sub-item to a main row
 * moves that row's yarn onto a new sub-item.
 */
namespace Lanvemex.Components.UI.Tables
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Data;
    using Lanvemex.Components.Business;
    using Lanvemex.ExtensionMethods;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
    using Lanvemex.Components.UI.Tables.Resources;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using Lanvemex.Vision;

    [HelpTopic(HelpTopicId.TableControl_YarnToPatternColor)]
    public sealed class YarnToColorAssignmentTableViewModel : TableDataBaseViewModel<YarnToColorAssignmentItemVM>
    {
        private ExtendedListCollectionView items;
        private IYarnToColorAssignmentViewModel yarnToColorAssignmentViewModel;

        /// <summary>
        /// The grid allows up to 200 main rows with up to 63 sub-items each. Users may add
        /// sub-items but not main rows. Columns are built before any data source is set, so they
        /// exist even when no table is found.
        /// </summary>
        public YarnToColorAssignmentTableViewModel()
        {
            this.MaxNumberOfSubItems = 63;
            this.MaxCountOfMainItems = 200;

            this.IsAllowedToAddMainItems = false;
            this.IsAllowedToAddSubItems = true;

            this.IsSupportingSubItems = true;
            this.IsSupportingGs = false;

            this.CreateColumns();

            var locteur = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            var tableDataPresenter = locteur.TopLevelDataPresenter as ITableDataPresenter;

            // Without a table presenter or an existing assignment table, DataSource is never set
            // and Items stays null.
            if (tableDataPresenter != null && tableDataPresenter.Tables.IsExisting(TableKind.YarnToColorAssignment))
            {
                this.DataSource = tableDataPresenter.Tables.TableOf<ITableYarnToColorAssignment>(TableKind.YarnToColorAssignment);
            }
        }

        public ITableYarnToColorAssignment DataSource
        {
            get
            {
                return this.DataSourceInternal as ITableYarnToColorAssignment;
            }

            set
            {
                // Assigning the same table again does nothing, while a different table rebuilds
                // everything below. The value is dereferenced at once, so null must not be
                // assigned.
                if (this.DataSourceInternal != value)
                {
                    this.DataSourceInternal = value;

                    var tablePresenterViewModel = ViewModelFactory.ViewModel.Factory.GetTablePresenterViewModel(value.Presenter);
                    // Detach from the previous assignment view model first, otherwise its
                    // collection would keep adding rows to this table.
                    this.yarnToColorAssignmentViewModel?.Items.RemoveCollectionChanged(this.OnYarnToColorAssignmentCollectionChanged);
                    this.yarnToColorAssignmentViewModel = ViewModelFactory.ViewModel.Factory.GetYarnToColorAssignmentViewModel(value, value.Presenter.Tables);
                    this.yarnToColorAssignmentViewModel.AddInfo(tablePresenterViewModel.TableYarnViewModel);
                    this.yarnToColorAssignmentViewModel.Items.AddCollectionChanged(this.OnYarnToColorAssignmentCollectionChanged);
                    // TableYarnViewModel must be set before InitYarnItems, which subscribes to its
                    // Items.
                    this.TableYarnViewModel = ViewModelFactory.ViewModel.Factory.GetTablePresenterViewModel(value.Presenter).TableYarnViewModel;
                    this.InitYarnItems();

                    // A fresh row collection is filled by the replay below.
                    // OnItemsCollectionChanged is attached only after seeding, so the initial rows
                    // do not reach it.
                    this.InternalItems = new ObservableCollection<YarnToColorAssignmentItemVM>();

                    this.ShowSubLines();

                    // Replays every current assignment item as a single Add, so the handler that
                    // tracks later additions also builds the initial rows, skipping comment
                    // entries.
                    this.OnYarnToColorAssignmentCollectionChanged(this.yarnToColorAssignmentViewModel, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, this.yarnToColorAssignmentViewModel.Items));

                    this.items = new ExtendedListCollectionView(this.InternalItems);
                    // Rows are ordered by MainIndex, with ties broken by SubIndex.
                    this.items.SortDescriptions.Add(new SortDescription(Property.NameOf<ushort>(() => DummyItem.MainIndex), ListSortDirection.Ascending));
                    this.items.SortDescriptions.Add(new SortDescription(Property.NameOf<ushort?>(() => DummyItem.SubIndex), ListSortDirection.Ascending));
                    this.items.Filter = CollectionViewFilter;
                    // Where the view supports it, live filtering re-runs the filter when a row's
                    // IsVisible changes. This lets collapsing sub-items hide rows without a manual
                    // refresh.
                    if (this.items.CanChangeLiveFiltering)
                    {
                        this.items.LiveFilteringProperties.Add(Property.NameOf<bool>(() => DummyItem.IsVisible));
                        this.items.IsLiveFiltering = true;
                    }

                    this.UpdateShowAblePropertiesOfItems(this.InternalItems);

                    this.InternalItems.CollectionChanged += this.OnItemsCollectionChanged;
                    // Items now returns a new view, so bindings to Items and CanAddNewMainItem are
                    // told to re-read.
                    this.OnPropertyChanged(() => this.Items);
                    this.OnPropertyChanged(() => this.CanAddNewMainItem);
                }
            }
        }

        /// <summary>
        /// The enable flags forward to the base Can* properties. Adding and deleting yarn carriers
        /// is always disabled in this table.
        /// </summary>
        public override bool IsEnabledAddDirectItem => this.CanAddDirectItem;

        public override bool IsEnabledAddMainItem => this.CanAddMainItem;

        public override bool IsEnabledAddSpecificSubItem => this.CanAddSubItem;

        public override bool IsEnabledAddSubItem => this.CanAddSubItem;

        public override bool IsEnabledAddYarnCarrier => false;

        public override bool IsEnabledCopyItem => this.CanCopyItem;

        public override bool IsEnabledCutItem => this.CanCutItem;

        public override bool IsEnabledDeleteItem => this.CanDeleteItem;

        public override bool IsEnabledDeleteYarnCarrier => false;

        public override bool IsEnabledPasteAsNewDirectItem => this.CanPasteAsNewDirectItem;

        public override bool IsEnabledPasteAsNewMainItem => this.CanPasteAsNewMainItem;

        public override bool IsEnabledPasteAsNewSubItem => this.CanPasteAsNewSubItem;

        public override bool IsEnabledPasteAsNewYarnCarrier => this.CanPasteAsNewYarnCarrier;

        public override bool IsEnabledPasteContentOfItem => this.CanPasteContentOfItem;

        public override ExtendedListCollectionView Items => this.items;

        public override TableKind TableKind => TableKind.YarnToColorAssignment;

        /// <summary>
        /// Write-only setter that receives the control's grid after InitializeComponent. Null is
        /// ignored, and input bindings are attached before the grid is registered.
        /// </summary>
        public TableDataGridBase YarnDefinitionTable
        {
            set
            {
                if (value != null)
                {
                    this.AddInputBindingsToGridControls(value);
                    this.SetGridControl(value);
                }
            }
        }

        /// <summary>
        /// Choices for the yarn combo box: a blank entry keyed Key16.Empty comes first, followed by
        /// the yarn table's items in the order their notifications arrive.
        /// </summary>
        public ObservableCollection<ITableItemYarnViewModel> YarnItems { get; set; }

        public ListCollectionView YarnListCollectionView { get; set; }

        public ITableYarnViewModel TableYarnViewModel { get; set; }

        /// <summary>
        /// Stops routing assignment changes into this table before the base cleanup runs.
        /// </summary>
        public override void Cleanup()
        {
            this.yarnToColorAssignmentViewModel?.Items.RemoveCollectionChanged(this.OnYarnToColorAssignmentCollectionChanged);
            base.Cleanup();
        }

        /// <summary>
        /// Source-table change messages are ignored, because rows follow the assignment view
        /// model's collection instead.
        /// </summary>
        public override void Handle(TableDataChangedMessage multiChangeMessage)
        {
            // nothing to do when source table changes in this table
        }

        /// <summary>
        /// When the main row has no showable sub-items, this performs two base adds instead of one.
        /// The first new sub-item takes over the main row's yarn and thread count, and the main
        /// row's yarn is then cleared. If the main yarn key is 0, both adds still happen but
        /// nothing is copied. Every other case, including an unknown key, defers to a single base
        /// add.
        /// </summary>
        protected override void AddNextFreeSubItem(ITable source, Key16 mainItemKey)
        {
            var yarnToColorViewModel = this.InternalItems.FirstOrDefault(itm => itm.YarnToColorAssignmentItemViewModel.Key.Key == mainItemKey.Key);
            if (yarnToColorViewModel != null && yarnToColorViewModel.IsMainItem && !yarnToColorViewModel.HasShowAbleSubItems)
            {
                // when adding a new normal yarn -> move the preselected yarn to the new normal yarn
                using (new MergedTransaction())
                {
                    // The main row's yarn and thread count are captured here so they can be copied
                    // onto the first added sub-item.
                    var selectedYarnKey = yarnToColorViewModel.YarnToColorAssignmentItemViewModel.YarnKey;
                    var selectedThreadCount = yarnToColorViewModel.YarnToColorAssignmentItemViewModel.ThreadCount;

                    base.AddNextFreeSubItem(source, mainItemKey);

                    if (selectedYarnKey.Key != 0)
                    {
                        // Looks up the item at the key that CreateNewSubKey builds from the main
                        // key with 1. If that item is not writable as an assignment item, nothing
                        // is copied and the main row keeps its yarn.
                        var key = this.CreateNewSubKey(mainItemKey, source, 1);
                        var subItm = source.Get(key).GetWriteable() as ITableItemYarnToColorAssignmentRw;
                        if (subItm != null)
                        {
                            subItm.YarnKey = selectedYarnKey;
                            subItm.ThreadCount = selectedThreadCount;
                            source.Set(subItm);

                            // Clearing the main row's yarn after the write completes the move. All
                            // steps run inside one MergedTransaction scope.
                            yarnToColorViewModel.YarnToColorAssignmentItemViewModel.YarnKey = Key16.Empty;  //-> Move the selected Yarn to the new normal yarn
                        }
                    }

                    base.AddNextFreeSubItem(source, mainItemKey);
                }

                // Returning here keeps the single base add at the end from running a third time.
                return;
            }

            base.AddNextFreeSubItem(source, mainItemKey);
        }

        /// <summary>
        /// Builds five columns: the sub-item expander, a read-only key, a color template, a yarn
        /// combo box and a thread count. The yarn and thread count cells are enabled and visible
        /// only while the row's CanEdit is true, that is, for rows without showable sub-items.
        /// </summary>
        protected override void CreateColumns()
        {
            var columns = new ObservableCollection<NewColumnPropertyWrapper>();

            columns.Add(this.GetShowSubItemsColumn());

            columns.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
            {
                Binding = Property.NameOf<ushort>(() => DummyItem.Key),
                CellProperties =
                    {
                        CanUserEdit = false
                    },
                ColumnProperties =
                    {
                        IsVisible = IsKeyColumnShown,
                        CanUserResize = false,

                        LocalizedName = "KEY",
                        TranslationToolTipKey = "Key",
                        IsAvailableInHeaderContextMenu = false
                    }
            });

            columns.Add(new CustomTemplateColumnPropertyWrapper(DataGridCellTemplate.CustomTemplate)
                        {
                            CustomDataTemplate = "DataGridColorSelectedItemDataTemplate",
                            CellProperties =
                                        {
                                            CanUserEdit = false,
                                        },
                            ColumnProperties =
                                        {
                                            CanUserResize = false,
                                            CanCopyContent = false,
                                            TranslationKey = "Tables_YarnToColorAssignment_Column_Color",
                                            TranslationToolTipKey = "Tables_YarnToColorAssignment_Column_Color_ToolTip",
                                            IsAvailableInHeaderContextMenu = false
                                        }
                        });

            // Never assigned; it only gives the path expression a typed target. The combo box
            // therefore stores the chosen yarn's Key into YarnKey.
            ITableItemYarnViewModel dummyItem = null;
            columns.Add(new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
            {
                Binding = Property.NameOf<Key16>(() => DummyItem.YarnToColorAssignmentItemViewModel.YarnKey),
                ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.YarnTemplateSelector,
                ItemsSourceBindingPath = Property.NameOf<ObservableCollection<ITableItemYarnViewModel>>(() => DummyItem.YarnToColorAssignmentTableViewModel.YarnItems),
                SelectedValuePath = Property.NameOf<Key16>(() => dummyItem.Key),
                CellProperties =
                    {
                        IsEnabledBindingPath = Property.NameOf<bool>(() => DummyItem.CanEdit),
                        IsVisibleBindingPath = Property.NameOf<bool>(() => DummyItem.CanEdit),
                    },
                ColumnProperties =
                    {
                        TranslationKey = "Tables_YarnToColorAssignment_Column_Yarn",
                        TranslationToolTipKey = "Tables_YarnToColorAssignment_Column_Yarn_ToolTip",
                    }
            });

            // The thread count cannot be empty and must lie between 1 and 32.
            columns.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                        {
                            Binding = Property.NameOf<ushort>(() => DummyItem.YarnToColorAssignmentItemViewModel.ThreadCount),
                            CanBeNull = false,
                            MaxValue = 32,
                            MinValue = 1,
                            CellProperties =
                                        {
                                            IsEnabledBindingPath = Property.NameOf<bool>(() => DummyItem.CanEdit),
                                            IsVisibleBindingPath = Property.NameOf<bool>(() => DummyItem.CanEdit),
                                            HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                                        },
                            ColumnProperties =
                                        {
                                            TranslationKey = "Tables_YarnToColorAssignment_Column_ThreadCount",
                                            TranslationToolTipKey = "Tables_YarnToColorAssignment_Column_ThreadCount_ToolTip",
                                        }
                        });

            this.ColumnsSource = columns;
        }

        /// <summary>
        /// Nothing extra happens when an item is added.
        /// </summary>
        protected override void OnItemAdded(Key16 key)
        {
        }

        /// <summary>
        /// The blank entry is added before the subscription and the replay of the current yarn
        /// items, so it always stays at index 0. The list view is created over the already filled
        /// collection.
        /// </summary>
        private void InitYarnItems()
        {
            this.YarnItems = new ObservableCollection<ITableItemYarnViewModel>();

            var emptyYarnItm = new DefaultTableItemYarnViewModel();
            emptyYarnItm.Key = Key16.Empty;
            emptyYarnItm.Description = string.Empty;
            this.YarnItems.Add(emptyYarnItm);

            this.TableYarnViewModel.Items.AddCollectionChanged(this.OnYarnItemsChanged);
            this.OnYarnItemsChanged(this.TableYarnViewModel, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, this.TableYarnViewModel.Items));
            this.YarnListCollectionView = new ListCollectionView(this.YarnItems);
        }

        /// <summary>
        /// Mirrors adds and removes from the yarn table into YarnItems.
        /// </summary>
        private void OnYarnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SyncCollection(this.YarnItems, e);
        }

        /// <summary>
        /// Only Add and Remove are handled; Replace, Move and Reset notifications are ignored.
        /// </summary>
        private void OnYarnToColorAssignmentCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                {
                    foreach (var newItem in e.NewItems.OfType<IYarnToColorAssignmentItemViewModel>())
                    {
                        var yarnToColorViewModel = new YarnToColorAssignmentItemVM(this, newItem);
                        yarnToColorViewModel.ChangeSubItemsVisibility += this.ChangeSubItemsVisibility;

                        // Entries whose key has the Comment color type get no row in the grid.
                        if (yarnToColorViewModel.Key16.GetTableColorType() != TableColorTypes.Comment)
                        {
                            this.InternalItems.Add(yarnToColorViewModel);
                        }
                    }

                    // Für ShowAble Eigenschaften
                    this.UpdateShowAblePropertiesOfItems(this.InternalItems);
                    // CanEdit depends on HasShowAbleSubItems, so every row re-raises it after the
                    // showable flags are recomputed.
                    this.InternalItems.ForEach(itm => itm.UpdateCanEdit());

                    break;
                }

                case NotifyCollectionChangedAction.Remove:
                {
                    foreach (var oldItem in e.OldItems.OfType<IYarnToColorAssignmentItemViewModel>())
                    {
                        // Rows are matched by Key equality. An old item with no row, such as a
                        // comment entry, is skipped.
                        var yarnToColorViewModel = this.InternalItems.FirstOrDefault(itm => itm.YarnToColorAssignmentItemViewModel.Key.Equals(oldItem.Key));
                        if (yarnToColorViewModel != null)
                        {
                            // Unhook the row before removing it, so it no longer drives visibility
                            // changes.
                            yarnToColorViewModel.ChangeSubItemsVisibility -= this.ChangeSubItemsVisibility;
                            this.InternalItems.Remove(yarnToColorViewModel);
                        }
                    }

                    // Für ShowAble Eigenschaften
                    this.UpdateShowAblePropertiesOfItems(this.InternalItems);
                    this.InternalItems.ForEach(itm => itm.UpdateCanEdit());
                    break;
                }
            }
        }

        /// <summary>
        /// Applies Add and Remove notifications to the target collection. Each old item removes
        /// only the first element equal to it, so duplicates are removed one per notification item.
        /// Null elements are never matched.
        /// </summary>
        private static void SyncCollection<T>(ICollection<T> observableCollection, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                {
                    foreach (T item in e.NewItems.OfType<T>())
                    {
                        observableCollection.Add(item);
                    }

                    break;
                }

                case NotifyCollectionChangedAction.Remove:
                {
                    foreach (T item in e.OldItems.OfType<T>())
                    {
                        var remove = observableCollection.FirstOrDefault(itm => itm != null && itm.Equals(item));
                        if (remove != null)
                        {
                            observableCollection.Remove(remove);
                        }
                    }

                    break;
                }
            }
        }
    }
}
