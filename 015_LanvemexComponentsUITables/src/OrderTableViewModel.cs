namespace Lanvemex.Components.UI.Tables
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Forms;

    using ActiproSoftware.Windows;

    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
    using Lanvemex.Components.UI.Services;
    using Lanvemex.Components.UI.Tables.Resources;
    using Lanvemex.Components.ViewModelFactory;
    using Lanvemex.ExtensionMethods;
    using Lanvemex.Translation;
    using Lanvemex.Vision;

    /// <summary>
    ///     The order table view model.
    /// </summary>
    public sealed class OrderTableViewModel : TableDataBaseViewModel<OrderItemVM>, IOrderTableViewModel
    {
        private readonly ObservableCollection<IDesignRegionViewModel> designRegions =
            new ObservableCollection<IDesignRegionViewModel>();

        private IPatternDataViewModel patternDataViewModel;

        private Lanvemex.Components.Data.PatternData.State.IDesignStateData designStateDate;

        private ExtendedListCollectionView items;

        private IOrderViewModel orderViewModel;

        /// <summary>
        ///     Initializes a new instance of the <see cref="OrderTableViewModel" /> class.
        /// </summary>
        public OrderTableViewModel()
        {
            // ReSharper disable once DoNotCallOverridableMethodsInConstructor
            CreateColumns();

            IsSupportingGs = false;

            // Columns already exist at this point, so the UpdateColumnVisibililty call at the end
            // of InitializeItems can find the master setup column. The direct cast throws
            // InvalidCastException if the presenter is not an IPatternData.
            var patternData = (IPatternData)DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter;
            // DesignStateDate is set before DataSource: its InitializeItems call returns early
            // while DataSource is still null, so the items are built once, by the DataSource
            // setter.
            this.DesignStateDate = patternData.DesignStateData;
            this.DataSource = patternData.Tables.TableOf<ITableOrder>(TableKind.Order);
        }

        /// <summary>
        ///     Gets or sets the data source.
        /// </summary>
        public ITableOrder DataSource
        {
            get
            {
                return this.DataSourceInternal as ITableOrder;
            }

            set
            {
                // Reassigning the same table does nothing; only a different instance rebuilds the
                // items. Assigning null stores null and InitializeItems returns early, so Items
                // keeps its last view.
                if (!ReferenceEquals(this.DataSourceInternal, value))
                {
                    this.DataSourceInternal = value;                    
                    this.InitializeItems();
                }
            }
        }

        /// <summary>
        ///     Gets or sets the design state date.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.IDesignStateData DesignStateDate
        {
            get
            {
                return designStateDate;
            }

            set
            {
                // Unlike DataSource there is no equality check; every assignment runs
                // InitializeItems.
                this.designStateDate = value;
                this.InitializeItems();
            }
        }

        /// <summary>
        /// Gets a value indicating whether is enabled add direct item.
        /// </summary>
        public override bool IsEnabledAddDirectItem
        {
            get
            {
                return this.CanAddDirectItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is enabled add main item.
        /// </summary>
        public override bool IsEnabledAddMainItem
        {
            get
            {
                return this.CanAddMainItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is enabled add specific sub item.
        /// </summary>
        public override bool IsEnabledAddSpecificSubItem
        {
            get
            {
                return this.CanAddSubItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is enabled add sub item.
        /// </summary>
        public override bool IsEnabledAddSubItem
        {
            get
            {
                return this.CanAddSubItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is enabled add yarn carrier.
        /// </summary>
        public override bool IsEnabledAddYarnCarrier
        {
            get
            {
                // This table never offers adding or deleting yarn carriers.
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is enabled copy item.
        /// </summary>
        public override bool IsEnabledCopyItem
        {
            get
            {
                return this.CanCopyItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is enabled cut item.
        /// </summary>
        public override bool IsEnabledCutItem
        {
            get
            {
                return this.CanCutItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is enabled delete item.
        /// </summary>
        public override bool IsEnabledDeleteItem
        {
            get
            {
                return this.CanDeleteItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is enabled delete yarn carrier.
        /// </summary>
        public override bool IsEnabledDeleteYarnCarrier
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is enabled paste as new direct item.
        /// </summary>
        public override bool IsEnabledPasteAsNewDirectItem
        {
            get
            {
                return this.CanPasteAsNewDirectItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is enabled paste as new main item.
        /// </summary>
        public override bool IsEnabledPasteAsNewMainItem
        {
            get
            {
                return this.CanPasteAsNewMainItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is enabled paste as new sub item.
        /// </summary>
        public override bool IsEnabledPasteAsNewSubItem
        {
            get
            {
                return this.CanPasteAsNewSubItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is enabled paste as new yarn carrier.
        /// </summary>
        public override bool IsEnabledPasteAsNewYarnCarrier
        {
            get
            {
                return this.CanPasteAsNewYarnCarrier;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is enabled paste content of item.
        /// </summary>
        public override bool IsEnabledPasteContentOfItem
        {
            get
            {
                return this.CanPasteContentOfItem;
            }
        }

        /// <summary>
        /// Gets the items.
        /// </summary>
        public override ExtendedListCollectionView Items
        {
            get
            {
                return this.items;
            }
        }

        /// <summary>
        ///     Gets or sets the machine view model.
        /// </summary>
        public IMachineViewModel MachineViewModel { get; set; }

        /// <summary>
        ///     Sets the order table.
        /// </summary>
        public TableDataGridBase OrderTable
        {
            set
            {
                // A null grid leaves the current setup unchanged.
                if (value == null)
                {
                    return;
                }

                // inputbindings auf das aktuelle grid setzen
                this.AddInputBindingsToGridControls(value);
                this.SetGridControl(value);
            }
        }

        /// <summary>
        ///     Gets or sets the region items view.
        /// </summary>
        public System.Windows.Data.ListCollectionView RegionItemsView { get; set; }

        /// <summary>
        /// Gets the Table Kind
        /// </summary>
        public override TableKind TableKind
        {
            get
            {
                return TableKind.Order;
            }
        }

        /// <summary>
        ///     The cleanup.
        /// </summary>
        public override void Cleanup()
        {
            // Cleared first; InitializeItems returns early on null, so nothing is rebuilt while
            // the handlers below are detached.
            this.DataSource = null;

            // These lines need InitializeItems to have run at least once, since MachineViewModel,
            // orderViewModel and patternDataViewModel are used without null checks.
            this.MachineViewModel.PropertyChanged -= this.OnMachineViewModelChanged;
            this.orderViewModel.Items.RemoveCollectionChanged(this.OnOrderItemsCollectionChanged);
            this.patternDataViewModel.DesignRegionViewModelCollection.RemoveCollectionChanged(this.OnDesignRegionItemsCollectionChanged);

            base.Cleanup();
        }

        /// <summary>
        /// Creates columns wrapper.
        /// </summary>
        protected override void CreateColumns()
        {
            this.ColumnsSource = new ObservableCollection<NewColumnPropertyWrapper>();

            this.ColumnsSource.Add(this.GetShowSubItemsColumn());

            NewColumnPropertyWrapper colorPickerColumn = this.GetColorPickerColumn();
            // The color picker is enabled and shown only on main rows.
            colorPickerColumn.CellProperties.IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem);
            colorPickerColumn.CellProperties.IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsMainItem);
            this.ColumnsSource.Add(colorPickerColumn);

            TextColumnPropertyWrapper descriptionColumn = GetDescriptionColumn();
            descriptionColumn.Binding = Property.NameOf(() => DummyItem.OrderItemViewModel.Name);
            descriptionColumn.ValidationBindingPath = Property.NameOf(() => DummyItem.OrderItemViewModel.OrderNameValidation);
            descriptionColumn.ValidationErrorTextBindingPath = Property.NameOf(() => DummyItem.NameValidationTextError);
            this.ColumnsSource.Add(descriptionColumn);

            // Factor takes whole numbers from 1 to 100 and is enabled and shown only on sub rows.
            this.ColumnsSource.Add(
                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                    {
                        Binding = Property.NameOf(() => DummyItem.OrderItemViewModel.Factor), 
                        DecimalPlaces = 0, 
                        MaxValue = 100, 
                        MinValue = 1, 
                        StepSize = 1, 
                        CellProperties =
                            {
                                IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsSubItem), 
                                IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsSubItem), 
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Right, 
                            }, 
                        ColumnProperties =
                            {
                                ContextMenu = "DataGridCellTestContextMenu", 
                                TranslationKey = "FactorHeaderTables"
                            }, 
                    });

            // IsSynchronizedWithCurrentItem is false because every row shares RegionItemsView;
            // synchronized combo boxes would move its CurrentItem and pull all rows to the same
            // selection. The column is editable only on main rows.
            this.ColumnsSource.Add(
                new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
                    {
                        Binding = Property.NameOf(() => DummyItem.OrderItemViewModel.SelectedMasterSetupRegionViewModel), 
                        ColumnProperties =
                            {
                                CanUserResize = false, 
                                CanUserSort = false, 
                                TranslationKey = "MastersetupHeaderTables"
                            }, 
                        ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.DesignRegionTemplateSelector, 
                        IsSynchronizedWithCurrentItem = false, 
                        ItemsSourceBindingPathInVM = Property.NameOf(() => this.RegionItemsView), 
                        CellProperties =
                            {
                                IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsMainItem)
                            },
                    });
        }

        /// <summary>
        /// Calls if the Method "Add Item" completed
        /// </summary>
        /// <param name="key">
        /// Key of the item added
        /// </param>
        protected override void OnItemAdded(Key16 key)
        {
        }

        /// <summary>
        /// The preview delete items.
        /// </summary>
        /// <param name="inputItemsToDelete">
        /// The input items to delete.
        /// </param>
        /// <param name="showDialog">
        /// The show dialog.
        /// </param>
        /// <returns>
        /// The <see cref="T:System.Collections.Generic.IList" />.
        /// </returns>
        protected override IList PreviewDeleteItems(IList inputItemsToDelete, bool showDialog)
        {
            // showDialog is passed as false whatever the caller asks, so the base never shows its
            // confirmation dialog from this table.
            return base.PreviewDeleteItems(inputItemsToDelete, false);
        }

        /// <summary>
        /// Initializes the items.
        /// </summary>
        private void InitializeItems()
        {
            // Both sources are required; with either missing, Items, RegionItemsView and the view
            // models stay as they were.
            if (this.DataSource == null || this.DesignStateDate == null)
            {
                return;
            }

            this.MachineViewModel = ViewModel.Factory.GetMachineViewModel(this.designStateDate.Presenter.MachineData);
            this.MachineViewModel.PropertyChanged += this.OnMachineViewModelChanged;

            this.orderViewModel = ViewModel.Factory.GetOrderViewModel(this.DataSource, this.DesignStateDate);

            this.orderViewModel.Items.AddCollectionChanged(this.OnOrderItemsCollectionChanged);

            IPatternData patternData = this.DesignStateDate.FindPatternData();
            this.patternDataViewModel = ViewModel.Factory.GetPatternDataViewModel(patternData);
            this.patternDataViewModel.DesignRegionViewModelCollection.AddCollectionChanged(this.OnDesignRegionItemsCollectionChanged);
            this.designRegions.Clear();
            // The existing regions are replayed as one Add so designRegions starts with them; the
            // handler then mirrors only later changes.
            this.OnDesignRegionItemsCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, this.patternDataViewModel.DesignRegionViewModelCollection));

            this.RegionItemsView = new System.Windows.Data.ListCollectionView(this.designRegions);

            IDesignRegionViewModel dummyItem = null;
            this.RegionItemsView.SortDescriptions.Add(
                new SortDescription(Property.NameOf(() => dummyItem.Index), ListSortDirection.Ascending));
            // Live sorting keeps the list ordered when a region's Index changes; without it, the
            // order is only applied on insert or refresh.
            if (this.RegionItemsView.CanChangeLiveSorting)
            {
                this.RegionItemsView.LiveSortingProperties.Add(Property.NameOf(() => dummyItem.Index));
                this.RegionItemsView.IsLiveSorting = true;
            }

            // A placeholder region with Index -1 sorts before any region with a non-negative index
            // in the master setup list, even though it is added after the replayed regions.
            DefaultDesignRegionViewModel defRegionViewModel = new DefaultDesignRegionViewModel
                                                                  {
                                                                      Index = -1, 
                                                                      Key = Key16.Empty
                                                                  };

            this.designRegions.Add(defRegionViewModel);
            

            this.InternalItems = new ObservableCollection<OrderItemVM>();

            foreach (IOrderItemViewModel orderItemViewModel in this.orderViewModel.Items)
            {
                OrderItemVM itemVM = new OrderItemVM(orderItemViewModel.Item, orderItemViewModel);

                itemVM.Apply += this.ItemApplyToSourceHandler;
                itemVM.ChangeSubItemsVisibility += this.ChangeSubItemsVisibility;
                this.InternalItems.Add(itemVM);
            }

            this.ShowSubLines();

            this.items = new ExtendedListCollectionView(this.InternalItems);

            // Rows are ordered by MainIndex first, so rows of the same order stay together,
            // ordered by SubIndex inside it.
            this.items.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.OrderItemViewModel.MainIndex), ListSortDirection.Ascending));
            this.items.SortDescriptions.Add(new SortDescription(Property.NameOf(() => DummyItem.OrderItemViewModel.SubIndex), ListSortDirection.Ascending));
            
            this.items.Filter = CollectionViewFilter;

            // Live filtering on IsVisible shows or hides rows as soon as the flag changes, without
            // a Refresh.
            if (this.items.CanChangeLiveFiltering)
            {
                this.items.LiveFilteringProperties.Add(Property.NameOf(() => DummyItem.IsVisible));
                this.items.IsLiveFiltering = true;
            }

            // Live sorting moves rows when MainIndex or SubIndex change, as after a drag and drop
            // swap.
            if (this.items.CanChangeLiveSorting)
            {
                this.items.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.OrderItemViewModel.MainIndex));
                this.items.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.OrderItemViewModel.SubIndex));
                this.items.IsLiveSorting = true;
            }

            this.UpdateShowAblePropertiesOfItems(this.InternalItems);
            // Hooked after the initial fill, so those adds do not reach OnItemsCollectionChanged.
            this.InternalItems.CollectionChanged += this.OnItemsCollectionChanged;

            // The items field was replaced and Items has no notifying setter, so bindings are told
            // here.
            this.OnPropertyChanged(() => this.Items);

            this.UpdateColumnVisibililty();
        }

        /// <summary>
        /// Called when the design region items collection changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The collection change event argument
        /// </param>
        private void OnDesignRegionItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Only Add and Remove are mirrored; other actions leave designRegions as it
                    // is.
                    e.NewItems.OfType<IDesignRegionViewModel>().ForEach(itm => designRegions.Add(itm));
                    break;

                case NotifyCollectionChangedAction.Remove:
                    e.OldItems.OfType<IDesignRegionViewModel>().ForEach(itm => designRegions.Remove(itm));
                    break;
            }
        }

        /// <summary>
        /// Called when on machine view model changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The property changed arguments
        /// </param>
        private void OnMachineViewModelChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            IMachineViewModel dummyItem = null;
            // Only a SetupType change affects column visibility; other properties are ignored.
            if (Property.ChangedValidation(e.PropertyName, Property.NameOf(() => dummyItem.SetupType)))
            {
                this.UpdateColumnVisibililty();
            }
        }

        /// <summary>
        /// Called when on order items collection changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The collection change event argument
        /// </param>
        private void OnOrderItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (IOrderItemViewModel itemViewModel in e.NewItems.OfType<IOrderItemViewModel>())
                    {
                        OrderItemVM itemVM = new OrderItemVM(itemViewModel.Item, itemViewModel);
                        itemVM.Apply += this.ItemApplyToSourceHandler;
                        itemVM.ChangeSubItemsVisibility += this.ChangeSubItemsVisibility;
                        this.InternalItems.Add(itemVM);
                    }

                    // Runs over all items after each batch, not only over the added ones.
                    this.UpdateShowAblePropertiesOfItems(this.InternalItems);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (IOrderItemViewModel orderItemViewModel in e.OldItems.OfType<IOrderItemViewModel>())
                    {
                        // Matched by Key rather than by reference, since InternalItems holds
                        // wrappers, not the removed view models; a key without a wrapper is
                        // skipped.
                        OrderItemVM itemVM = this.InternalItems.FirstOrDefault(itm => itm.OrderItemViewModel.Key.Equals(orderItemViewModel.Key));
                        if (itemVM != null)
                        {
                            itemVM.ChangeSubItemsVisibility -= this.ChangeSubItemsVisibility;
                            this.InternalItems.Remove(itemVM);    
                        }
                        
                    }

                    this.UpdateShowAblePropertiesOfItems(this.InternalItems);
                    break;
            }
        }

        /// <summary>
        /// Updates the column visibililty.
        /// </summary>
        private void UpdateColumnVisibililty()
        {
            // Looked up by binding path, so this must match the Binding set in CreateColumns; null
            // when no such column exists.
            NewColumnPropertyWrapper masterSetupColumn = this.GetColumnPropertyWrapper(Property.NameOf(() => TableBaseViewModel<OrderItemVM>.DummyItem.OrderItemViewModel.SelectedMasterSetupRegionViewModel));

            if (masterSetupColumn != null)
            {
                // The master setup column shows only for a machine of two setups (SetupType.Setup2).
                masterSetupColumn.ColumnProperties.IsVisible = this.MachineViewModel.SetupType == Data.PatternData.Machine.SetupType.Setup2;
            }
        }

        /// <summary>
        /// Determines whether the extract order command can execute.
        /// </summary>
        /// <param name="list">
        /// The list.
        /// </param>
        /// <returns>
        /// A value indicating whether can execute.
        /// </returns>
        private bool OnExtractOrderCommandCanExecute(IList list)
        {
            IEnumerable<OrderItemVM> items = list.OfType<OrderItemVM>();

            bool result = false;

            // The result is true only when the selection holds at least one main item and every
            // selected main item passes. An empty selection, or one of sub items alone, yields
            // false, and the first failing main item ends the loop.
            foreach (OrderItemVM mainItem in items.Where(itm => itm.IsMainItem))
            {
                // All is true on an empty sequence, so a main item without sub items counts as
                // ready.
                if (this.GetSubItemsOfItems(mainItem, this.InternalItems).All(itm => itm.OrderItemViewModel.DesignRegionViewModel.HasSintralData))
                {
                    result = true;
                }
                else
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Determines whether the delete order command can execute.
        /// </summary>
        /// <param name="list">
        /// The list.
        /// </param>
        /// <returns>
        /// A value indicating whether can execute.
        /// </returns>
        private bool OnDeleteOrderCommandCanExecute(IList list)
        {
            IList<OrderItemVM> items = list.OfType<OrderItemVM>().ToList();

            // With a mixed selection the main item label wins, because it is assigned last.
            if (items.Any(item => item.IsSubItem))
            {
                this.DeleteOrderCommand.Label = "Region aus Auftrag entfernen";
            }

            if (items.Any(item => item.IsMainItem))
            {
                this.DeleteOrderCommand.Label = this.Translation["DeleteOrderCommand"].ToString();
            }

            // Enablement depends only on IsSelected, not on the list; the checks above only set
            // the label.
            return this.IsSelected;
        }

        /// <summary>
        /// Called when on delete order command execute.
        /// </summary>
        /// <param name="list">
        /// The list.
        /// </param>
        private void OnDeleteOrderCommandExecute(IList list)
        {
            var items = list.OfType<OrderItemVM>().ToList();
            this.DeleteItemsCommand_Execute(items);
        }

        /// <summary>
        /// Called when on extract order command execute.
        /// </summary>
        /// <param name="list">
        /// The list.
        /// </param>
        private void OnExtractOrderCommandExecute(IList list)
        {
            var items = list.OfType<OrderItemVM>().ToList();

            IEnumerable<OrderItemVM> orderItemViewModels = this.GetOneItemPerMainItem(items);

            var svc = DependencyInjectionFactory.GetInstance<IApplicationService>();
            foreach (var itm in orderItemViewModels)
            {
                // A failed sequence creation shows the message and ends the whole loop, so orders
                // after it in the selection are not processed.
                if (!svc.TechnicService.CreateSequenceFromOrder(this.DesignStateDate, itm.OrderItemViewModel.Key))
                {
                    Lanvemex.Components.UI.LanvemexMessageBox.Show(
                                       this.Translation["OrderTable_MsgBox_MissingResources"].ToString(),
                                       this.Translation["OrderTable_MsgBox_CreateOrderTitle"].ToString(),
                                       MessageBoxButton.OK,
                                       MessageBoxImage.Exclamation);
                    return;
                }

                var fld = new FolderBrowserDialog
                {
                    ShowNewFolderButton = true,
                    SelectedPath = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastSequenceOutputFolder(),
                    Description = TranslationManager.Translation["SaveSintralSequenceDescription"].ToString(),
                };
                // Cancel skips only this order; the loop goes on with the next one.
                if (fld.ShowDialog() == DialogResult.Cancel)
                {
                    continue;
                }

                // Stored before extracting, so the next folder dialog starts at the folder chosen
                // here.
                DependencyInjectionFactory.GetInstance<IInterProcessData>().SetLastSequenceOutputFolder(fld.SelectedPath);
                string url;

                // The url returned here is the location then opened in Windows Explorer.
                svc.TechnicService.ExtractOrder(this.DesignStateDate, itm.OrderItemViewModel.Key, fld.SelectedPath, out url);
                ProcessStarter.StartWindowsExplorer(url);
            }
        }

        /// <summary>
        /// Gets or sets the delete order command.
        /// </summary>
        public ActionRibbonCommand<IList> DeleteOrderCommand { get; private set; }

        /// <summary>
        /// Gets or sets the extract order command.
        /// </summary>
        public ActionRibbonCommand<IList> ExtractOrderCommand { get; private set; }

        /// <summary>
        /// Gets or sets the drag drop row command.
        /// </summary>
        public ActionCommand<DropParameter> DragDropRowCommand { get; private set; }


        /// <summary>
        /// Initializes the commands.
        /// </summary>
        protected override void InitializeCommands()
        {
            base.InitializeCommands();

            this.DeleteOrderCommand = new ActionRibbonCommand<IList>(
                this.OnDeleteOrderCommandExecute, 
                this.OnDeleteOrderCommandCanExecute, 
                true) { Label = this.Translation["DeleteOrderCommand"].ToString(), ImageSourceSmall = ViewModelBase.Create16X16BitmapOfIconResource("DeleteOrder16") };

            this.ExtractOrderCommand = new ActionRibbonCommand<IList>(
                this.OnExtractOrderCommandExecute, 
                this.OnExtractOrderCommandCanExecute, 
                true) { LabelTranslationKey = "ExtractOrderCommand", ImageSourceSmall = ViewModelBase.Create16X16BitmapOfIconResource("ExtractOrder16") };

            this.DragDropRowCommand = new Lanvemex.Components.UI.ActionCommand<Lanvemex.Components.UI.DropParameter>(
                this.OnDragDropRowCommandExecute,
                null,
                true);
        }

        /// <summary>
        /// Called when [drag drop row command execute].
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void OnDragDropRowCommandExecute(DropParameter parameter)
        {
            if (parameter != null)
            {
                var sourceItem = parameter.SourceItem as OrderItemVM;
                var targetItem = parameter.TargetItem as OrderItemVM;

                if (sourceItem != null && targetItem != null)
                {
                    var source_main_index = sourceItem.MainIndex;
                    var source_sub_index = sourceItem.SubIndex;
                    var target_sub_index = targetItem.SubIndex;
                    var target_main_index = targetItem.MainIndex;

                    // Only a swap between two rows that both have a sub index is handled; if
                    // either row lacks one, the drop does nothing.
                    if (source_sub_index.HasValue && target_sub_index.HasValue)
                    {
                        var sourceSets = sourceItem.Item.GetWriteable();
                        var targetSets = targetItem.Item.GetWriteable();

                        Data.Key16 source = default(Data.Key16);
                        Data.Key16 target = default(Data.Key16);

                        // The two rows trade main and sub indices, so they swap places. Source
                        // main 2, sub 1 dropped on a target with main 2, sub 3 gives the source
                        // key 2/3 and the target key 2/1.
                        source = source.CreateOrderKey(target_main_index, target_sub_index.Value);
                        target = target.CreateOrderKey(source_main_index, source_sub_index.Value);

                        sourceSets.Key = source;
                        targetSets.Key = target;

                        // Both changed records are set first and UpdateTransactionClient runs
                        // once, after both keys have changed.
                        this.DataSource.Set(sourceSets);
                        this.DataSource.Set(targetSets);
                        this.DataSource.UpdateTransactionClient();
                    }
                }
            }
        }
    }
}
