/*
 * Keeps a grid of plating color rows in step with the color items and with a plating color table
 * view model, and builds the column definitions that grid binds to. Each main plating color
 * becomes a PlatingColorElementItem in the base Items list plus a
 * PlatingColorSelectionContainerItem row in PlatingContainerItems, shown through a view sorted by
 * MainItem. Changes to the plating color items are routed through OnPlatingColorCollectionChanged
 * into OnItemAdded and OnItemRemoved. The three ribbon commands add or remove entries in the color
 * table and the plating color table together, each inside one transaction. A multi-value converter
 * packs a bound item and a slot number into a tuple.
 */
namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Media;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
    using Lanvemex.Components.UI.ComponentControls.ColorSelection.PlatingSelection;
    using Lanvemex.Components.ViewModelFactory;
    using ExtensionMethods;

    /// <summary>
    /// This is the viewmodel for the plating color selection control
    /// </summary>
    public class PlatingColorSelectionViewModel : ColorBaseViewModel<PlatingColorElementItem>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlatingColorSelectionViewModel"/> class.
        /// </summary>
        public PlatingColorSelectionViewModel()
        {
            // The delete command takes the grid's selected rows as an IList. Of the three
            // commands, only delete-unused is given a can-execute predicate, and that predicate
            // scans the whole color table.
            this.CreateNewPlaitingColorCommand = new ActionRibbonCommand(this.OnCreateNewPlaitingColorCommandExecute) { LabelTranslationKey = "ColorSelectionControl_CreateNewPlaitingColor" };
            this.DeletePlaitingColorCommand = new ActionRibbonCommand<IList>(this.OnDeletePlaitingColorCommandExecute) { LabelTranslationKey = "ColorSelectionControl_DeletePlaitingColor" };
            this.DeleteUnusedPlaitingColorsCommand = new ActionRibbonCommand(this.OnDeleteUnusedPlaitingColorsCommandExecute, this.OnDeleteUnusedPlaitingColorsCommandCanExecute) { LabelTranslationKey = "ColorSelectionControl_DeleteUnusedPlaitingColors" };
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the data grid control
        /// </summary>
        public DataGridBase DataGridControl { get; set; }

        /// <summary>
        /// Gets or sets the columns source.
        /// </summary>
        /// <value>The columns source.</value>
        public ObservableCollection<NewColumnPropertyWrapper> ColumnsSource { get; set; }

        /// <summary>
        /// Gets the create new plaiting color command.
        /// </summary>
        /// <value>The create new plaiting color command.</value>
        public ActionRibbonCommand CreateNewPlaitingColorCommand { get; private set; }

        /// <summary>
        /// Gets the delete plaiting color command.
        /// </summary>
        /// <value>The delete plaiting color command.</value>
        public ActionRibbonCommand<IList> DeletePlaitingColorCommand { get; private set; }

        /// <summary>
        /// Gets the delete unused plaiting colors command.
        /// </summary>
        /// <value>The delete unused plaiting colors command.</value>
        public ActionRibbonCommand DeleteUnusedPlaitingColorsCommand { get; private set; }

        /// <summary>
        /// Gets or sets the plating color view model.
        /// </summary>
        /// <value>The plating color view model.</value>
        public IPlatingColorViewModel PlatingColorViewModel { get; set; }

        /// <summary>
        /// Gets or sets the plating color selection container items for multicolumn colors
        /// </summary>
        public ObservableCollection<PlatingColorSelectionContainerItem> PlatingContainerItems { get; set; }

        /// <summary>
        /// Gets the plating container view.
        /// </summary>
        /// <value>
        /// The plating container view.
        /// </value>
        public ListCollectionView PlatingContainerView { get; private set; }

        /// <summary>
        /// Gets or sets the ypi view model
        /// </summary>
        public ITableYpiViewModel YpiViewModel { get; set; }

        /// <summary>
        /// Gets the Plating color table.
        /// </summary>
        /// <value>
        /// The Plating color table.
        /// </value>
        protected ITablePlatingColor PlatingColorTable
        {
            // The table is looked up from TableData on every access rather than cached, so callers
            // always see the current table. It can be null, which Init and the create command
            // check for.
            get { return TableData.TableOf<ITablePlatingColor>(TableKind.PlatingColor); }
        } 
        #endregion

        /// <summary>
        /// Clean up any registered events or viewmodels
        /// </summary>
        public override void Cleanup()
        {
            // PlatingColorViewModel is only assigned when Init found a plating color table, so
            // there may be no subscription to remove.
            if (this.PlatingColorViewModel != null)
            {
                this.PlatingColorViewModel.Items.RemoveCollectionChanged(this.OnPlatingColorCollectionChanged);
            }

            // Each row holds its own registrations, so every container is cleaned up before the
            // base class releases the shared items.
            this.PlatingContainerItems.ForEach(itm => itm.Cleanup());

            base.Cleanup();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected override void Init()
        {
            // The row collection has to exist before the subscription below and before
            // CreateColumns and the view, because OnItemAdded appends to it.
            this.PlatingContainerItems = new ObservableCollection<PlatingColorSelectionContainerItem>();

            if (this.PlatingColorTable != null)
            {
                // From here on, each add or remove on the plating color items reaches OnItemAdded
                // or OnItemRemoved through OnPlatingColorCollectionChanged. Cleanup removes this
                // handler again.
                this.PlatingColorViewModel = ViewModel.Factory.GetPlatingColorViewModel(this.PlatingColorTable);
                this.PlatingColorViewModel.Items.AddCollectionChanged(this.OnPlatingColorCollectionChanged);
            }

            this.CreateColumns();
            // The view wraps the same collection, so rows added to or removed from
            // PlatingContainerItems show up in the grid without being copied.
            this.PlatingContainerView = new ListCollectionView(this.PlatingContainerItems);
            // The null-typed local only supplies a typed expression from which Property.NameOf
            // takes the property name used for sorting.
            var dummyItem = (PlatingColorContainerItem)null;
            this.PlatingContainerView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => dummyItem.MainItem), ListSortDirection.Ascending));
        }

        /// <summary>
        /// Called when [item added].
        /// </summary>
        /// <param name="newItem">The new item.</param>
        protected override void OnItemAdded(IColorItemViewModel newItem)
        {
            // Items whose key is not a plating color type are ignored entirely, so this list only
            // ever holds plating colors.
            if (newItem.Key.GetTableColorType() == TableColorTypes.PlatingColor)
            {
                // A sub item does not get its own row. It is attached to the element whose main
                // item has the same MainIndex; for example, a sub item with MainIndex 3 goes to
                // the element whose MainItem.MainIndex is 3. If no such element exists yet, the
                // null-conditional call drops the sub item silently.
                if (newItem.IsSubItem)
                {
                    this.Items.FirstOrDefault(itm => itm.MainItem != null && itm.MainItem.MainIndex == newItem.MainIndex)
                        ?.AddSubItem(newItem);
                }
                else
                {
                    // When a plating color view model exists, an element is created only if a
                    // plating item with an equal key is already present. Otherwise nothing is
                    // added here.
                    if (this.PlatingColorViewModel != null)
                    {
                        var platingViewModel = this.PlatingColorViewModel.Items.FirstOrDefault(
                            itm => itm.Key.Equals(newItem.Key));

                        if (platingViewModel != null)
                        {
                            var plateItem = new PlatingColorElementItem(newItem, this.YpiViewModel, platingViewModel, 0);
                            this.Items.Add(plateItem);
                            // The container wraps the same element together with the plating item
                            // and the color view model. It is the object the grid columns bind to.
                            var container = new PlatingColorSelectionContainerItem(plateItem, platingViewModel, this.ColorViewModel);
                            this.PlatingContainerItems.Add(container);
                        }
                    }
                    else
                    {
                        // Without a plating color view model, the element and its row are built
                        // with no plating item.
                        var plateItem = new PlatingColorElementItem(newItem, this.YpiViewModel, null, 0);
                        this.Items.Add(plateItem);
                        var container = new PlatingColorSelectionContainerItem(plateItem, null, this.ColorViewModel);
                        this.PlatingContainerItems.Add(container);
                    }
                }
            }
        }

        /// <summary>
        /// Called when [item removed].
        /// </summary>
        /// <param name="colorItemToRemove">The color item to remove.</param>
        protected override void OnItemRemoved(IColorItemViewModel colorItemToRemove)
        {
            // Only main items own a container, so only they remove and clean up a row. Sub items
            // go straight to the base handling.
            if (!colorItemToRemove.IsSubItem)
            {
                var itemToRemove = this.PlatingContainerItems.FirstOrDefault(itm => itm.MainItem != null && itm.MainItem.Key.Equals(colorItemToRemove.Key));
                if (itemToRemove != null)
                {
                    itemToRemove.Cleanup();
                    this.PlatingContainerItems.Remove(itemToRemove);
                }
            }

            // Runs for main items and sub items alike, after any row has been cleaned up and
            // removed.
            base.OnItemRemoved(colorItemToRemove);
        }

        /// <summary>
        /// Creates the columns.
        /// </summary>
        private void CreateColumns()
        {
            // Columns appear in the order they are added here: key, brush popup, then slots A to
            // D. Every binding path is taken from the container item type.
            this.ColumnsSource = new ObservableCollection<NewColumnPropertyWrapper>();
            var dummyItem = (PlatingColorSelectionContainerItem)null;

            // The key column is read-only and cannot be resized, copied or pasted. It is shown
            // only when the current user holds the right to see parameter table keys.
            this.ColumnsSource.Add(
                new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.MainItem.Key),
                    CanBeNull = false,
                    CellProperties = { CanUserEdit = false },
                    ColumnProperties =
                        {
                            CanUserResize = false,
                            CanCopyContent = false,
                            CanPasteContent = false,
                            IsVisible = AccessSecurity.IsRightGranted(SecurityRights.ShowParameterTableKeys),
                            LocalizedName = "KEY",
                            TranslationToolTipKey = "Key"
                        }
                });

            // This column binds the main color's brush and shows it through a popup picker
            // template. Its tooltip comes from the row's ToolTip property.
            this.ColumnsSource.Add(
                new PopupButtonColumnPropertyWrapper(DataGridCellTemplate.PopupButtonTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.MainColorItem.Brush),
                    CustomDataTemplateRef = PlatingSelectionResource.PlatingColorSelectionDataTemplate,
                    PopupTemplateRef = PlatingSelectionResource.PlatingColorPickerPopupTemplate,
                    CanBeNull = false,
                    PopupContentBindingPath = string.Empty,
                    CellProperties = { ToolTipBindingPath = Property.NameOf(() => dummyItem.ToolTip) },
                    ColumnProperties =
                        {
                            CanUserResize = false,
                            CanCopyContent = false,
                            CanPasteContent = false,
                        }
                });

            // Each slot column binds the slot object itself but copies and pastes through the
            // slot's SelectedKey. Its choices come from a slot-specific source property on the
            // row, and its dropdown open state is bound to the slot's view model.
            this.ColumnsSource.Add(
                new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.SlotA),
                    ComboBoxIsDropDownOpenBindingPath = Property.NameOf(() => dummyItem.SlotA.ViewModel.IsDropDownOpen),
                    ComboBoxItemTemplateSelector = "PlatingColorTemplateSelector",
                    ItemsSourceBindingPath = Property.NameOf(() => dummyItem.SlotASource),
                    ShowComboBoxAsMultiline = true,
                    CanBeNull = false,
                    ColumnProperties =
                        {
                            LocalizedName = "Slot A",
                            CopyPasteBindingPath = Property.NameOf(() => dummyItem.SlotA.SelectedKey),
                        }
                });

            // Same shape as slot A, but bound to slot B's value, source, dropdown state and key.
            this.ColumnsSource.Add(
                new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.SlotB),
                    ComboBoxIsDropDownOpenBindingPath = Property.NameOf(() => dummyItem.SlotB.ViewModel.IsDropDownOpen),
                    ComboBoxItemTemplateSelector = "PlatingColorTemplateSelector",
                    ItemsSourceBindingPath = Property.NameOf(() => dummyItem.SlotBSource),
                    ShowComboBoxAsMultiline = true,
                    CanBeNull = false,
                    ColumnProperties =
                        {
                            LocalizedName = "Slot B",
                            CopyPasteBindingPath = Property.NameOf(() => dummyItem.SlotB.SelectedKey),
                        }
                });

            // Same shape as slot A, but bound to slot C's value, source, dropdown state and key.
            this.ColumnsSource.Add(
                new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.SlotC),
                    ComboBoxIsDropDownOpenBindingPath = Property.NameOf(() => dummyItem.SlotC.ViewModel.IsDropDownOpen),
                    ComboBoxItemTemplateSelector = "PlatingColorTemplateSelector",
                    ItemsSourceBindingPath = Property.NameOf(() => dummyItem.SlotCSource),
                    ShowComboBoxAsMultiline = true,
                    CanBeNull = false,
                    ColumnProperties =
                        {
                            LocalizedName = "Slot C",
                            CopyPasteBindingPath = Property.NameOf(() => dummyItem.SlotC.SelectedKey),
                        }
                });

            // Same shape as slot A, but bound to slot D's value, source, dropdown state and key.
            this.ColumnsSource.Add(
                new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
                {
                    Binding = Property.NameOf(() => dummyItem.SlotD),
                    ComboBoxIsDropDownOpenBindingPath = Property.NameOf(() => dummyItem.SlotD.ViewModel.IsDropDownOpen),
                    ComboBoxItemTemplateSelector = "PlatingColorTemplateSelector",
                    ItemsSourceBindingPath = Property.NameOf(() => dummyItem.SlotDSource),
                    ShowComboBoxAsMultiline = true,
                    CanBeNull = false,
                    ColumnProperties =
                        {
                            LocalizedName = "Slot D",
                            CopyPasteBindingPath = Property.NameOf(() => dummyItem.SlotD.SelectedKey),
                        }
                });
        }

        /// <summary>
        /// Called when [create new plaiting color command execute].
        /// </summary>
        private void OnCreateNewPlaitingColorCommandExecute()
        {
            // Without a plating color table there is nowhere to store the paired plating entry, so
            // nothing is created.
            if (this.PlatingColorTable == null)
            {
                return;
            }

            var newPlatingTableItem = this.PlatingColorTable.CreateItem();
            var newColorTableItem = this.ColorTable.CreateItem();
            // The next free plating color key is computed against the color table. The plating
            // entry is then given the very same key, because rows, removal and lookups all link
            // the two tables by key.
            newColorTableItem.Key = newColorTableItem.Key.GetNextFreePlatingColorKey(this.ColorTable);
            newPlatingTableItem.Key = newColorTableItem.Key;

            var transactionMgr = DependencyInjectionFactory.GetInstance<ITransactionManager>();

            // Both inserts are recorded between StartTransaction and CloseTransaction under a
            // single transaction id, so they form one transaction instead of two separate changes.
            transactionMgr.StartTransaction(TransactionId.Table_PlatingColor_ItemAdd);
            transactionMgr.StartTask();
            this.ColorTable.Set(newColorTableItem);
            this.PlatingColorTable.Set(newPlatingTableItem);
            transactionMgr.CloseTransaction();
        }

        /// <summary>
        /// Called when [delete plaiting color command execute].
        /// </summary>
        /// <param name="platingColors">The plaiting colors.</param>
        private void OnDeletePlaitingColorCommandExecute(IList platingColors)
        {
            var transactionMgr = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            // All selected rows are removed under one transaction id.
            transactionMgr.StartTransaction(TransactionId.Table_PlatingColor_ItemRemoved);
            transactionMgr.StartTask();

            // Entries in the list that are not container rows are skipped by OfType. Containers
            // without a main item are skipped as well.
            foreach (var itm in platingColors.OfType<PlatingColorSelectionContainerItem>())
            {
                if (itm.MainItem != null)
                {
                    // The plating entry and the color entry share the same key, so both are
                    // removed by that key, with the plating table first.
                    this.PlatingColorTable.Remove(itm.MainItem.Key);
                    this.ColorTable.Remove(itm.MainItem.Key);
                }
            }

            transactionMgr.CloseTransaction();
        }

        /// <summary>
        /// Called when [delete unused plaiting colors command can execute].
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>True if there are any unused plaiting colors</returns>
        private bool OnDeleteUnusedPlaitingColorsCommandCanExecute(object obj)
        {
            // Returns true as soon as any color entry is unused and has a plating color key. On an
            // empty color table it returns false, which disables the command.
            return this.ColorTable.Any(
                itm => itm.IsUsed == false && itm.Key.GetTableColorType() == TableColorTypes.PlatingColor);
        }

        /// <summary>
        /// Called when [delete unused plaiting colors command execute].
        /// </summary>
        private void OnDeleteUnusedPlaitingColorsCommandExecute()
        {
            // The filter matches the can-execute check, so the command acts on the same set of
            // entries that enabled it.
            var unusedColors = this.ColorTable.Where(
                itm => itm.IsUsed == false && itm.Key.GetTableColorType() == TableColorTypes.PlatingColor);

            var transactionMgr = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            transactionMgr.StartTransaction(TransactionId.Table_PlatingColor_DeleteUnusedItem);
            transactionMgr.StartTask();

            foreach (var color in unusedColors)
            {
                // The null-conditional allows for a missing plating color table. In that case the
                // color entry is still removed.
                this.PlatingColorTable?.Remove(color.Key);
                this.ColorTable.Remove(color.Key);
            }

            transactionMgr.CloseTransaction();
        }

        /// <summary>
        /// Called when [plating color collection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs" /> instance containing the event data.</param>
        private void OnPlatingColorCollectionChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
        {
            // Only Add and Remove are handled; Replace, Move and Reset leave the rows untouched.
            // Each changed plating item is mapped back to its color item by key before being
            // forwarded, because OnItemAdded and OnItemRemoved work on color items.
            switch (eventArgs.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (IPlatingColorItemViewModel item in eventArgs.NewItems.OfType<IPlatingColorItemViewModel>())
                    {
                        var colorItem = this.GetColorItemViewModelByKey(item.Key);
                        this.OnItemAdded(colorItem);
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (IPlatingColorItemViewModel item in eventArgs.OldItems.OfType<IPlatingColorItemViewModel>())
                    {
                        var colorItem = this.GetColorItemViewModelByKey(item.Key);
                        this.OnItemRemoved(colorItem);
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Plating color converter
    /// </summary>
    class PlatingColorConverter : IMultiValueConverter
    {
        #region Public Methods

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>A tuple with the current item and the current slot</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The result stays null unless exactly two values are bound.
            Tuple<object, int> result = null;

            if (values.Length == 2)
            {
                var item = values[0];
                // The second value is parsed from its string form. For example, values {row, "2"}
                // give Tuple(row, 2). A value that is not an integer string makes int.Parse throw
                // a FormatException, and a null second value throws at the ToString call.
                int slot = int.Parse(values[1].ToString());
                result = new Tuple<object, int>(item, slot);
            }

            return result;
        }

        /// <summary>Converts a value. </summary>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetTypes">The types to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returning null means no value is written from the target back to the bound sources.
            return null;
        }
        #endregion
    }
}
