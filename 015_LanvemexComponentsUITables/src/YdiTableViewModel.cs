/*
 * Wraps an ITableYdi data source in YdiItemVM rows and shows them through a collection view that
 * is sorted by RunningNumber and filtered by IsVisible. The IsYC switch moves between two views of
 * the same rows: rows with MainIndex 0 in the yarn carrier view, all other rows in the direct
 * view. Adding and deleting yarn carriers writes to the data source inside a transaction. The data
 * source callbacks (OnItemAdded, OnItemKeyChanged, OnItemRemoved) keep InternalItems in step and
 * renumber every row with ItemComparer, so the live-sorted view reorders itself. A data source
 * must be assigned before Items is non-null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ActiproSoftware.Windows.Extensions;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.BasicControls;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    ///     YDI-Tabelle
    /// </summary>
    [HelpTopic(HelpTopicId.TableControl_Ydi)]
    public class YdiTableViewModel : TableDataBaseViewModel<YdiItemVM>, IYdiTableViewModel, ICleanup
    {
        /// <summary>
        /// Set while UpdateRunningNumbers runs, so a nested call made during the renumbering
        /// returns at once instead of sorting again.
        /// </summary>
        private bool isRunningUpdateRunningNumbers;

        /// <summary>
        /// True, wenn die Yarn Carrier umschalter angezeigt werden
        /// </summary>
        private bool isYC = true;

        /// <summary>
        /// Grid position in the direct view. It is saved when IsYC is set to true and restored when
        /// IsYC is set back to false.
        /// </summary>
        private int selectedIndexDirectValues;

        /// <summary>
        /// Grid position in the yarn carrier view. It is saved when IsYC is set to false and
        /// restored when IsYC is set back to true.
        /// </summary>
        private int selectedIndexIndexValues;

        /// <summary>
        /// Collection view built anew on each non-null data source assignment; it is null until the
        /// first one.
        /// </summary>
        private ExtendedListCollectionView items;

        /// <summary>
        ///     Cache der YC Namen
        /// </summary>
        private string[] ycsNamesCache;

        #region Construction and Destruction

        /// <summary>
        ///     Initializes a new instance of the <see cref="YdiTableViewModel" /> class.
        /// </summary>
        public YdiTableViewModel()
        {
            // Columns are built once per instance, before any data source exists. They do not
            // depend on the loaded data.
            CreateColumns();
        }

        #endregion Construction and Destruction

        /// <summary>
        ///     Liste der hinzufügbaren Sekundärelemente
        /// </summary>
        /// <value></value>
        public override IDictionary AddableSubItems
        {
            get
            {
                // Maps each yarn carrier name to its 1-based sub index; with MaxNumberOfSubItems 3
                // this starts as {"1":1, "2":2, "3":3}.
                Dictionary<string, int> dict = new Dictionary<string, int>();
                int max = MaxNumberOfSubItems;

                for (int i = 1; i <= max; i++)
                {
                    // ReSharper disable once AssignNullToNotNullAttribute
                    dict.Add(YarnCarrierNames[i - 1], i);
                }

                //  vorhandenen Elemente aus addable sub items entfernen
                IEnumerable<YdiItemVM> subItems = null;

                // In the yarn carrier view, every sub item in the table counts as taken. In the
                // direct view, only the sub items under the selected row's MainIndex count; with
                // no selected row nothing is removed and all names stay addable.
                if (IsYC)
                {
                    subItems = InternalItems.Where(item => !item.IsMainItem);
                }
                else
                {
                    TableDataGridBase dataGrid = CurrentGridControl;
                    YdiItemVM currentItemVM = dataGrid?.SelectedItem as YdiItemVM;
                    if (currentItemVM != null)
                    {
                        subItems =
                            InternalItems.Where(item => !item.IsMainItem && item.MainIndex == currentItemVM.MainIndex);
                    }
                }

                if (subItems != null)
                {
                    foreach (YdiItemVM subItem in subItems)
                    {
                        // A sub item with SubIndex 2 removes the name "2". A SubIndex above the
                        // number of names empties the dictionary, so nothing is offered.
                        if (subItem.Item.SubIndex <= YarnCarrierNames.Length)
                        {
                            // ReSharper disable once AssignNullToNotNullAttribute
                            dict.Remove(YarnCarrierNames[subItem.Item.SubIndex - 1]);
                        }
                        else
                        {
                            dict.Clear();
                        }
                    }
                }

                return dict;
            }
        }

        public new ITableYdi DataSource
        {
            get { return DataSourceInternal as ITableYdi; }

            set
            {
                // Assigning the same instance again does nothing, so items and the view are not
                // rebuilt.
                if (!ReferenceEquals(
                        DataSourceInternal, value))
                {
                    DataSourceInternal = value;

                    // On null only the stored source is cleared; the existing items and view stay
                    // as they were.
                    if (value == null)
                    {
                        return;
                    }

                    // Both counts are read before any row is built, because YarnCarrierNames and
                    // AddableSubItems depend on MaxNumberOfSubItems.
                    MaxCountOfMainItems = value.GetNumberOfMainKeys();

                    MaxNumberOfSubItems = value.GetNumberOfSubKeys();

                    // A fresh collection is filled from the source. Its CollectionChanged handler
                    // is attached only later, so these initial rows never reach the Key 0 branch
                    // of OnItemsCollectionChanged.
                    InternalItems = new ObservableCollection<YdiItemVM>();
                    foreach (ITableItemYdi sourceItem in value)
                    {
                        InternalItems.Add(InitItem(sourceItem));
                    }

                    UpdateShowAblePropertiesOfItems(InternalItems);
                    // Running numbers are assigned before the view exists. The first sort of the
                    // new view therefore already follows ItemComparer order.
                    UpdateRunningNumbers();

                    // IndexDirect-Werte setzen
                    ChangeIndexDirectValues();

                    // The visibility pass above calls Items?.Refresh, which at this point still
                    // refers to the previous view, or to null on the first assignment.
                    ShowSubLines();

                    // The view sorts by RunningNumber, so the row order on screen is the order
                    // that UpdateRunningNumbers computes.
                    items = new ExtendedListCollectionView(InternalItems);
                    items.SortDescriptions.Add(
                        new SortDescription(
                            Property.NameOf(
                                () => DummyItem.RunningNumber),
                            ListSortDirection.Ascending));

                    items.Filter = CollectionViewFilter;

                    // With live filtering on IsVisible, switching IsYC changes which rows pass the
                    // filter without the view being rebuilt.
                    if (items.CanChangeLiveFiltering)
                    {
                        items.LiveFilteringProperties.Add(
                            Property.NameOf(
                                () => DummyItem.IsVisible));
                        items.IsLiveFiltering = true;
                    }

                    // With live sorting on RunningNumber, each renumbering after an add, key
                    // change or removal moves rows to their new place.
                    if (items.CanChangeLiveSorting)
                    {
                        items.LiveSortingProperties.Add(
                            Property.NameOf(
                                () => DummyItem.RunningNumber));
                        items.IsLiveSorting = true;
                    }

                    // Event verknüpfen
                    InternalItems.CollectionChanged += OnItemsCollectionChanged;

                    // Brings the global state flag in line with the YDI kind for the newly loaded
                    // data.
                    SyncGlobalStateFlag(DrawingAttributeKind.Ydi);

                    // Properties informieren (Löschmöglichkeit)
                    OnPropertyChanged(
                        () => Items);
                    OnPropertyChanged(
                        () => CanAddNewMainItem);
                }
            }
        }

        public override ImageSource GlobalStateDeleteSmall
        {
            // The small delete icon for the global state column is taken from the image library by
            // this name.
            get { return GetImageSourceFromLibrary("DeleteYarnCarrierStaggeringYDI16"); }
        }

        /// <summary>
        /// This and the following IsEnabled overrides forward to the matching Can property, so a
        /// command's enabled state follows that value.
        /// </summary>
        public override bool IsEnabledAddDirectItem
        {
            get { return CanAddDirectItem; }
        }

        public override bool IsEnabledAddMainItem
        {
            get { return CanAddMainItem; }
        }

        public override bool IsEnabledAddSpecificSubItem
        {
            get { return CanAddSubItem; }
        }

        public override bool IsEnabledAddSubItem
        {
            get { return CanAddSubItem; }
        }

        public override bool IsEnabledAddYarnCarrier
        {
            get { return CanAddYarnCarrier; }
        }

        public override bool IsEnabledCopyItem
        {
            get { return CanCopyItem; }
        }

        public override bool IsEnabledCutItem
        {
            get { return CanCutItem; }
        }

        public override bool IsEnabledDeleteItem
        {
            get { return CanDeleteItem; }
        }

        public override bool IsEnabledDeleteYarnCarrier
        {
            get { return CanDeleteYarnCarrier; }
        }

        public override bool IsEnabledPasteAsNewDirectItem
        {
            get { return CanPasteAsNewDirectItem; }
        }

        public override bool IsEnabledPasteAsNewMainItem
        {
            get { return CanPasteAsNewMainItem; }
        }

        public override bool IsEnabledPasteAsNewSubItem
        {
            get { return CanPasteAsNewSubItem; }
        }

        public override bool IsEnabledPasteAsNewYarnCarrier
        {
            get { return CanPasteAsNewYarnCarrier; }
        }

        public override bool IsEnabledPasteContentOfItem
        {
            get { return CanPasteContentOfItem; }
        }

        /// <summary>
        ///     true, wenn die Yarn carrier angezeigt werden
        /// </summary>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public bool IsYC
        {
            get { return isYC; }
            set
            {
                // The field is set first, so ChangeIndexDirectValues below already filters for the
                // new mode.
                isYC = value;

                // The position is read before the visibility changes. It belongs to the view that
                // is being left.
                if (Items != null)
                {
                    if (value)
                    {
                        selectedIndexDirectValues = Items.IndexOf(Items.CurrentItem);
                    }
                    else
                    {
                        selectedIndexIndexValues = Items.IndexOf(Items.CurrentItem);
                    }
                }

                // Indexdirect-Werte setzen und anzeigen
                ChangeIndexDirectValues();

                OnPropertyChanged(
                    () => CanAddNewMainItem);
                base.OnAutoPropertyChanged();

                if (Items != null)
                {
                    // After the refresh the view holds the rows of the new mode. The cursor goes
                    // back to the position saved the last time this mode was left, which is 0 if
                    // it was never saved.
                    Items.Refresh();

                    Items.MoveCurrentToPosition(value ? selectedIndexIndexValues : selectedIndexDirectValues);

                    // The restored current row is scrolled into the grid's visible area when a
                    // grid is attached.
                    if (CurrentGridControl != null &&
                        Items.CurrentItem != null)
                    {
                        CurrentGridControl.ScrollIntoView(Items.CurrentItem);
                    }
                }
            }
        }

        public override ExtendedListCollectionView Items
        {
            get { return items; }
        }

        public override TableKind TableKind
        {
            get { return TableKind.Ydi; }
        }

        /// <summary>
        ///     Namen der YCs
        /// </summary>
        public string[] YarnCarrierNames
        {
            get
            {
                // The cache is dropped when its length no longer matches MaxNumberOfSubItems, for
                // example after a data source with a different sub key count is loaded.
                if (ycsNamesCache != null &&
                    ycsNamesCache.Length != MaxNumberOfSubItems)
                {
                    ycsNamesCache = null;
                }

                if (ycsNamesCache == null)
                {
                    List<string> yarnNames = new List<string>();

                    // Names are the numbers as text; for 4 sub keys this yields ["1","2","3","4"],
                    // so the name at position i-1 belongs to SubIndex i.
                    for (int i = 1, max = MaxNumberOfSubItems; i <= max; i++)
                    {
                        yarnNames.Add(i.ToString());
                    }

                    ycsNamesCache = yarnNames.ToArray();
                }

                return ycsNamesCache;
            }
        }

        /// <summary>
        ///     Wird vom View-first-Ansatz benötiogt
        /// </summary>
        public TableDataGridBase YdiTable
        {
            // Write-only property set by the view. A null grid is ignored; otherwise input
            // bindings are added before the grid becomes the current grid.
            set
            {
                if (value != null)
                {
                    AddInputBindingsToGridControls(value);
                    SetGridControl(value);
                }
            }
        }

        public override void Cleanup()
        {
            // Goes through the DataSource setter, so the source reference is cleared before the
            // base cleanup runs.
            DataSource = null;

            base.Cleanup();
        }

        /// <summary>
        ///     Fügt neue Yarn Carrier hinzu
        /// </summary>
        /// <param name="newSubItemsNames">Namen der neuzuhinzufügenden Yarn Carrier-Namen</param>
        /// <param name="tableItemParamBaseViewModel">das Hauptelement, welchem die neuen Unterelemente angehängt werden sollen</param>
        public override void AddSpecificSubItems(IList newSubItemsNames, TableDataBaseItemVM tableItemParamBaseViewModel)
        {
            // Es wird nix getan, wenn wir in DirectView sind und kein Hauptelement ausgewählt wurde.
            TableDataGridBase gridControl = CurrentGridControl;
            // In the direct view with an attached grid and no selected row, nothing is added.
            // Without a grid the method continues.
            if (gridControl != null && IsYC == false && gridControl.SelectedItem == null)
            {
                return;
            }

            TableDataBaseItemVM tableItemVM = tableItemParamBaseViewModel;

            // All rows added by this call are written inside one transaction that starts here and
            // closes at the end.
            ITransactionManager transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();

            transactionManager.StartTransaction(TransactionId.TablesAddYarnCarrier);
            transactionManager.StartTask();

            // Each requested name is compared with the known yarn carrier names by Equals. A name
            // that matches none of them is skipped.
            foreach (object newItem in newSubItemsNames)
            {
                foreach (string ycName in YarnCarrierNames)
                {
                    // ReSharper disable once AssignNullToNotNullAttribute
                    if (!newItem.Equals(ycName))
                    {
                        // ReSharper disable once AssignNullToNotNullAttribute
                        continue;
                    }

                    ITableItemYdiRw newTableRow = DataSource.CreateItem();
                    newTableRow.Name = ycName;

                    // The sub index is the name's position plus one, so "3" gives 3. The main
                    // index is 0 in the yarn carrier view and the given item's MainIndex in the
                    // direct view.
                    if (IsYC == true)
                    {
                        newTableRow.Key = newTableRow.Key.CreateYdiKey(
                            0,
                            (ushort)(Array.IndexOf(
                                YarnCarrierNames, ycName) + 1));
                    }
                    else
                    {
                        newTableRow.Key = newTableRow.Key.CreateYdiKey(
                            tableItemVM.MainIndex,
                            (ushort)(Array.IndexOf(
                                YarnCarrierNames, ycName) + 1));
                    }


                    // Falls der YC bereits existiert, wird er mit dem gewünschten neuen Namen überschrieben
                    if (DataSource.ContainsKey(newTableRow.Key))
                    {
                        TableDataBaseItemVM newItemInTable =
                            InternalItems.OfType<TableDataBaseItemVM>().FirstOrDefault(
                                item1 => item1.Item.Key.Key == newTableRow.Key.Key);

                        if (newItemInTable == null)
                        {
                            break;
                        }

                        ITableItemBaseRw newTableRow1 = newItemInTable.ItemRw;
                        newTableRow1.IsFavorite = true;

                        DataSource.Set(newTableRow1);
                    }
                    else
                    {
                        newTableRow.IsFavorite = true;

                        DataSource.Set(newTableRow);
                    }

                    // Stops the name scan after the first match, so each requested name adds or
                    // updates at most one row.
                    break;
                }
            }

            transactionManager.CloseTransaction();
        }

        /// <summary>
        ///     Einzelne Elemente löschen
        /// </summary>
        /// <param name="removeItems">Liste der Elemente, die gelöscht werden sollen</param>
        internal override bool DeleteItemsCommand_Execute(IList<YdiItemVM> removeItems)
        {
            // Liste löschen falls keine Elemente enthalten oder null
            if (removeItems == null || !removeItems.Any())
            {
                // False is returned only for a null or empty list. Every other call returns true,
                // even if nothing ends up removed.
                return false;
            }

            // Löschen soll ausgeführt werden; Mögliche Über-/ Unterelemente in Liste aufnehmen
            removeItems = PreviewDeleteItems(removeItems.ToList(), true) as List<YdiItemVM>;

            if (removeItems != null && removeItems.Count > 0)
            {
                IEnumerable<YdiItemVM> usedItems;

                // In the yarn carrier view only sub items whose row is not in use are candidates,
                // so main rows are never removed there. In the direct view every row in the
                // widened list is a candidate.
                if (IsYC)
                {
                    usedItems = removeItems.Where(item => !item.IsMainItem && !item.Item.IsUsed);
                }
                else
                {
                    usedItems = removeItems.Where(item => true);
                }

                ITransactionManager transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
                transactionManager.StartTransaction(TransactionId.TablesDeleteItem);
                transactionManager.StartTask();
                foreach (YdiItemVM removeItem in usedItems)
                {
                    // Only rows whose view model is not in use are removed. The removal goes to
                    // the data source only; InternalItems is not changed in this method.
                    if (!removeItem.IsUsed)
                    {
                        DataSourceInternal.Remove(removeItem.Item.Key);
                    }
                }

                transactionManager.CloseTransaction();
            }

            return true;
        }


        protected override void ChangeIndexDirectValues()
        {
            foreach (YdiItemVM item in InternalItems)
            {
                // Rows with MainIndex 0 are visible in the yarn carrier view, and all other rows
                // in the direct view. Rows that become hidden keep their IsShownSubItems value.
                if (IsYC)
                {
                    item.IsVisible = item.MainIndex == 0;
                }
                else
                {
                    item.IsVisible = item.MainIndex != 0;
                }

                // Every visible row is also set to show its sub items, so switching modes always
                // opens the shown groups.
                if (item.IsVisible)
                {
                    item.IsShownSubItems = true;
                }
            }

            Items?.Refresh();

            // The main index column is shown only in the direct view, because in the yarn carrier
            // view every visible row has MainIndex 0.
            GetColumnByBindingName(
                Property.NameOf(
                    () => DummyItem.MainIndex),
                ColumnsSource).ColumnProperties.IsVisible = !IsYC;
        }

        /// <summary>
        ///     Spalteninformationen anlegen
        /// </summary>
        protected sealed override void CreateColumns()
        {
            // The order of the Add calls is the column order in the grid: expand toggle, running
            // number, key, global state, main index, color, description, the three sub line
            // columns, then the soft columns.
            ColumnsSource = new ObservableCollection<NewColumnPropertyWrapper>();

            // Auf/Zu-Spalte
            ColumnsSource.Add(GetShowSubItemsColumn());
            ColumnsSource.Add(
                //  DIRECT Index 
                new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                {
                    Binding = Property.NameOf(
                        () => DummyItem.RunningNumber),
                    CellProperties =
                    {
                        CanUserEdit = false,
                        HorizontalAlignment = HorizontalAlignment.Right,
                    },
                    ColumnProperties =
                    {
                        SortMemberPath = Property.NameOf(
                            () => DummyItem.RunningNumber),
                        LocalizedName = "#",
                        TranslationToolTipKey = "Tables_ColumnHeaderProperties_RunningNumberTooltip",
                        // Nummer der Zeile (fortlaufend), nicht für Anzeige in der Dropdown-Liste geeignet
                        IsAvailableInHeaderContextMenu = false,
                    },
                });

            //  DIRECT Index 
            ColumnsSource.Add(
                new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                {
                    Binding = Property.NameOf(
                        () => DummyItem.Key),
                    CellProperties =
                    {
                        CanUserEdit = false,
                        HorizontalAlignment = HorizontalAlignment.Right,
                    },
                    ColumnProperties =
                    {
                        IsVisible = TableDataBaseViewModel<YdiItemVM>.IsKeyColumnShown,
                        LocalizedName = "KEY",
                        TranslationToolTipKey = "Key",
                        IsAvailableInHeaderContextMenu = false,
                    },
                });

            //  globaler Status 
            ColumnsSource.Add(
                GetGlobalStateColumn(
                    true));

            // Yarn Index
            ColumnsSource.Add(
                //  Yarn Index 
                new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                {
                    Binding = Property.NameOf(
                        () => DummyItem.MainIndex),
                    CellProperties =
                    {
                        CanUserEdit = false,
                        HorizontalAlignment = HorizontalAlignment.Right,
                    },
                    ColumnProperties =
                    {
                        SortMemberPath = Property.NameOf(
                            () => DummyItem.RunningNumber),
                        TranslationKey = "YDIIndexHeaderTables",
                        TranslationToolTipKey = "YDIIndexTooltipTables",
                        IsAvailableInHeaderContextMenu = false,
                    },
                });

            //  Farbe
            ColumnsSource.Add(GetColorPickerColumn());

            // The description column follows the color column and comes before the sub line
            // columns.
            ColumnsSource.Add(GetDescriptionColumn());

            // Sublines
            ColumnsSource.AddRange(CreateColumnsForSubLines());

            // Soft columns always come last, after the columns for sub lines.
            ColumnsSource.AddRange(GetSoftColumns());
        }

        protected override void OnItemAdded(Key16 key)
        {
            // Called for a key that was added to the data source; the stored row is read first so
            // the view model wraps its current values.
            ITableItemYdi newItem = DataSource.Get(key);

            // Nur hinzufügen, falls noch kein Element mit diesem Key vorhanden
            if (!InternalItems.Select(itm => itm.Key).Contains(key.Key))
            {
                // Index wird neuberechnet
                YdiItemVM newItemVM = InitItem(newItem);
                // Adding to InternalItems raises OnItemsCollectionChanged. A row that already has
                // a non-zero key does not create another row there.
                InternalItems.Add(newItemVM);

                // Renumbering lets the live-sorted view put the new row in its place.
                UpdateRunningNumbers();

                // show subitems
                if (!newItemVM.IsMainItem)
                {
                    // A new sub row is shown at once, and its main row's HasShowAbleSubItems is
                    // updated to include it.
                    newItemVM.IsShownSubItems = true;
                    YdiItemVM mainItemVM = GetMainItemOfItem(newItemVM, InternalItems);
                    UpdateHasShowAbleSubItems(mainItemVM, InternalItems);
                }
            }
        }

        protected override void OnItemKeyChanged(Key16 key, Key16? oldKey)
        {
            // The base handles the key change first; the rows are renumbered afterwards because
            // the sort order depends on the key.
            base.OnItemKeyChanged(key, oldKey);
            UpdateRunningNumbers();
        }

        protected override void OnItemRemoved(Key16 key)
        {
            // The base removes the row; renumbering then closes the gap left in RunningNumber.
            base.OnItemRemoved(key);

            UpdateRunningNumbers();
        }


        protected override void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions are handled here; every action is also passed on to the base at the
            // end.
            switch (e.Action)
            {
                // Neues Element mit Key = 0 (empty) hinzugefügt
                // wird beim Hinzufügen eines neuen Vollzyklus (Mainkey-Items) erzeugt
                case NotifyCollectionChangedAction.Add:
                    // A view model with Key 0 is a blank row added from the grid. For such a row a
                    // real row is created in the data source, and the view model is bound to that
                    // stored row.
                    foreach (YdiItemVM newItemVM in e.NewItems.OfType<YdiItemVM>())
                    {
                        // wenn es sich um ein mit + addiertes Beispiel handelt
                        if (newItemVM.Key == 0)
                        {
                            Key16 newKey;

                            // With IsIndexValues a new main key is created; otherwise the next
                            // free direct key in the data source is used.
                            if (IsIndexValues)
                            {
                                newKey = CreateNewMainKey(Key16.Empty);
                            }
                            else
                            {
                                newKey = GetNextFreeDirectKey(DataSource);
                            }

                            // Die neue Zeile anlegen
                            ITableItemYdiRw newTableRow = DataSource.CreateItem();
                            newTableRow.Key = newKey;
                            DataSource.Set(newTableRow);

                            // ViewModel mit den neuen Werten aktualisieren
                            newItemVM.Item = DataSource.Get(newTableRow.Key);

                            // Event verknüpfen
                            newItemVM.Apply += ItemApplyToSourceHandler;
                            // These rows are not built by InitItem, so the same three handlers are
                            // attached here by hand.
                            newItemVM.ApplyGlobalStatus += ApplyGlobalStatusHandler;
                            newItemVM.ChangeSubItemsVisibility += ChangeSubItemsVisibility;

                            // Renumbers once the row has its real key, because ItemComparer orders
                            // rows by key.
                            UpdateRunningNumbers();
                        }
                    }

                    break;
            }

            base.OnItemsCollectionChanged(sender, e);
        }

        protected override void SetYarnCarrierName(ITableItemBaseRw item)
        {
            // Only a SubIndex from 1 to the number of names sets a name, so SubIndex 2 gets "2"; 0
            // or any larger value leaves the name unchanged.
            if (item.SubIndex <= YarnCarrierNames.Length && item.SubIndex > 0)
            {
                ((ITableItemYdiRw)item).Name = YarnCarrierNames[item.SubIndex - 1];
            }
        }

        /// <summary>
        ///     Spalteninformationen anlegen
        /// </summary>
        private IEnumerable<NewColumnPropertyWrapper> CreateColumnsForSubLines()
        {
            // The three sub line columns are the read-only yarn carrier, then Left and Right with
            // one decimal place and limits from ValueRanges. Their cells are enabled only for sub
            // items, through IsEnabledBindingPath.
            return new ObservableCollection<NewColumnPropertyWrapper>
            {
                // YC 
                new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                {
                    Binding = Property.NameOf(
                        () => DummyItem.YarnCarrier),
                    CellProperties =
                    {
                        CanUserEdit = false,
                        HorizontalAlignment = HorizontalAlignment.Right,
                        IsEnabledBindingPath = Property.NameOf(
                            () => DummyItem.IsSubItem),
                    },
                    ColumnProperties =
                    {
                        TranslationKey = "YHeaderSubtables",
                        TranslationToolTipKey = "YCTrackTooltipSubtables",
                    },
                },

                // Left 
                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                    Binding = Property.NameOf(
                        () => DummyItem.PositionLeft),
                    DecimalPlaces = 1,
                    MaxValue = ValueRanges.Table_Ydi_PositionLeft_MaxValue,
                    MinValue = ValueRanges.Table_Ydi_PositionLeft_MinValue,
                    CellProperties =
                    {
                        HorizontalAlignment = HorizontalAlignment.Right,
                        IsEnabledBindingPath = Property.NameOf(
                            () => DummyItem.IsSubItem),
                    },
                    ColumnProperties =
                    {
                        TranslationKey = "LeftHeaderSubtables",
                        TranslationToolTipKey = "LeftYDTooltipSubtables",
                    },
                },

                // Right
                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                    Binding = Property.NameOf(
                        () => DummyItem.PositionRight),
                    DecimalPlaces = 1,
                    MaxValue = ValueRanges.Table_Ydi_PositionRight_MaxValue,
                    MinValue = ValueRanges.Table_Ydi_PositionRight_MinValue,
                    CellProperties =
                    {
                        HorizontalAlignment = HorizontalAlignment.Right,
                        IsEnabledBindingPath = Property.NameOf(
                            () => DummyItem.IsSubItem),
                    },
                    ColumnProperties =
                    {
                        TranslationKey = "RightHeaderSubtables",
                        TranslationToolTipKey = "RightYDTooltipSubtables",
                    },
                },
            };
        }

        /// <summary>
        ///     Initialisiert ein einzelnes YDI-Item
        /// </summary>
        /// <param name="item">YDI-Item Datenquelle</param>
        /// <returns>ein initialisiertes YdiItemVM</returns>
        private YdiItemVM InitItem(ITableItemYdi item)
        {
            // Every view model built from source rows gets these three handlers, so edits, global
            // state changes and expand or collapse reach this view model.
            YdiItemVM itemVm = new YdiItemVM(item);

            itemVm.Apply += ItemApplyToSourceHandler;
            itemVm.ApplyGlobalStatus += ApplyGlobalStatusHandler;
            itemVm.ChangeSubItemsVisibility += ChangeSubItemsVisibility;

            return itemVm;
        }

        private void UpdateRunningNumbers()
        {
            // This does nothing before a data source has produced InternalItems, and also while a
            // renumbering is already running.
            if (!isRunningUpdateRunningNumbers && InternalItems != null)
            {
                isRunningUpdateRunningNumbers = true;
                // Sortieren und runningNumber für alle Items anpassen

                //ToArray um die Items danach in der Schleife mehrmals zu durchlaufen.
                YdiItemVM[] array = InternalItems.OrderBy(a => a, new ItemComparer()).ToArray();

                int length = array.Length;

                //RunningNumber befüllen
                for (int i = 0; i < length; i++)
                {
                    array[i].RunningNumber = i;
                }

                isRunningUpdateRunningNumbers = false;
            }
        }

        //Eigener IComparator, damit beim Sortieren nur in einer Schleife über alle Item iteriert werden muss. Schlussendlich wird so die Menge meherer Schleifen minimiert, effiziter im Bezug auf das Caching
        private class ItemComparer : IComparer<TableDataBaseItemVM>
        {
            /// <summary>
            /// Rows are ordered by ascending Key, except that two sub rows with the same MainIndex
            /// are ordered by descending Key. For a main row with key 10 and sub rows 11 and 12
            /// under the same MainIndex, this gives 10, 12, 11.
            /// </summary>
            public int Compare(TableDataBaseItemVM item1, TableDataBaseItemVM item2)
            {
                if (item1.MainIndex.CompareTo(item2.MainIndex) != 0 ||
                    item1.IsMainItem ||
                    item2.IsMainItem)
                {
                    return item1.Key.CompareTo(item2.Key);
                }

                if (!item1.IsMainItem && !item2.IsMainItem)
                {
                    return item1.Key.CompareTo(item2.Key)*-1;
                }

                return 0;
            }
        }
    }
}
