/*
 * Presents a yarn carrier table as rows in a data grid and writes row edits back to a yarn carrier
 * data source. Assigning DataSource rebuilds the rows from every non-zero key, wraps them in a
 * collection view sorted by Order and filtered live on IsVisible, and only then listens for
 * collection changes. A row later added to the collection with key 0 gets a fresh key and a new
 * record in the source before the base handler runs. The Set methods push rows back to the source,
 * each inside its own transaction, and remember the key last written. Most edit commands report
 * disabled, and the column set is fixed when the object is constructed.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.ExtensionMethods;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Ties this table view model to its help topic id.
    /// </summary>
    [HelpTopic(HelpTopicId.TableControl_YarnCarrier)]
    public class YarnCarrierTableViewModel : TableDataBaseViewModel<YarnCarrierItemVM>, IYarnCarrierTableViewModel

    {
        /// <summary>
        /// Rebuilt on each non-null DataSource assignment; until the first one it is null, so Items
        /// returns null as well.
        /// </summary>
        private ExtendedListCollectionView items;
        /// <summary>
        /// Not copied into rows: GetTable returns this field at call time, so rows see whatever
        /// Tables holds when they ask, not what it held when they were created.
        /// </summary>
        private ITableData tableData;
        /// <summary>
        /// Starts as key 0 and is overwritten only by the two Set methods.
        /// </summary>
        private Key16 lastTransactedItemKey = new Key16(0);

        /// <summary>
        /// Initializes a new instance of the <see cref="YarnCarrierTableViewModel"/> class.
        /// </summary>
        public YarnCarrierTableViewModel()
        {
            // CreateColumns is sealed in this class, so the column set built during construction
            // cannot be replaced by a further override.
            CreateColumns();
        }

        /// <summary>
        /// Each read calls ImageLibrary.LoadVectorGraphic again; this class keeps no copy of the
        /// brush, and the same holds for the other symbol properties.
        /// </summary>
        public DrawingBrush ClampOpenSymbol => ImageLibrary.LoadVectorGraphic("ClampOpen");

        public DrawingBrush ClampSymbol => ImageLibrary.LoadVectorGraphic("Clamp");

        /// <summary>
        /// Hides the base DataSource with a typed version; the getter yields null whenever the
        /// stored source is not an ITableYarnCarrier.
        /// </summary>
        public new ITableYarnCarrier DataSource
        {
            get => DataSourceInternal as ITableYarnCarrier;

            set
            {
                // The source is stored before the null check, so assigning null replaces the
                // source but leaves the current rows and collection view as they were.
                DataSourceInternal = value;

                if (value == null)
                    return;

                // The row collection is created lazily on the first non-null assignment and reused
                // afterwards.
                if (InternalItems == null)
                    InternalItems = new ObservableCollection<YarnCarrierItemVM>();

                // Old rows lose their Apply handler before removal, so edits on a row that is no
                // longer shown are not written back through ItemApplyToSourceHandler.
                if (InternalItems.Any())
                {
                    InternalItems.ForEach(item => item.Apply -= this.ItemApplyToSourceHandler);
                    InternalItems.Clear();
                }

                // Detaching first also keeps the handler from being attached twice, since it is
                // added again at the end of this setter; removing a handler that is not attached
                // has no effect.
                this.InternalItems.CollectionChanged -= this.OnItemsCollectionChanged;

                // Records with key 0 are skipped and each other key becomes a row through
                // OnItemAdded; for source keys 0, 3 and 5, rows are built for 3 and 5 only.
                value.Where(
                     item => item.Key.Key != 0).Select(
                     item1 => item1.Key).ForEach(
                     this.OnItemAdded);

                this.ShowSubLines();

                // A new view is created on each assignment, sorted ascending by Order and filtered
                // by CollectionViewFilter, so bindings must be told that Items changed.
                this.items = new ExtendedListCollectionView(InternalItems)
                {
                    SortDescriptions =
                    { new SortDescription(
                            Property.NameOf(() => DummyItem.Order),
                            ListSortDirection.Ascending) },
                    Filter = CollectionViewFilter
                };

                // Live filtering re-evaluates a row when its IsVisible changes, so rows hide and
                // show without a manual refresh; this is turned on only if the view supports it.
                if (this.items.CanChangeLiveFiltering)
                {
                    this.items.LiveFilteringProperties.Add(Property.NameOf(() => DummyItem.IsVisible));
                    this.items.IsLiveFiltering = true;
                }

                this.UpdateShowAblePropertiesOfItems(InternalItems);
                // The handler is attached after the fill. That way the
                // loaded rows never go through OnItemsCollectionChanged and its new-key logic.
                this.InternalItems.CollectionChanged += this.OnItemsCollectionChanged;

                // These notifications make bound controls pick up the new view, the add command
                // state and the row label.
                this.OnPropertyChanged(() => this.Items);
                this.OnPropertyChanged(() => this.CanAddNewMainItem);
                this.OnPropertyChanged(() => this.RowString);
            }
        }

        public DrawingBrush DeleteSymbol => ImageLibrary.LoadVectorGraphic("Delete");

        public DrawingBrush FabricSensor => ImageLibrary.LoadVectorGraphic("FabricSensor");

        public override bool IsEnabledAddDirectItem => false;

        public override bool IsEnabledAddMainItem => false;

        public override bool IsEnabledAddSpecificSubItem => false;

        public override bool IsEnabledAddSubItem => false;

        // When adding a new yarn carrier row, there must be yarn carriers available.
        // If the table kind is prefeeder, then adding is always possible.
        // If the table values are direct values a row must have been selected to add a row.
        // If the selected row is composed of index values it will only be possible to add a new row, if there's still at least one sub item available.
        public override bool IsEnabledAddYarnCarrier
        {
            get
            {
                // With no source or an empty source nothing can be added.
                if (DataSourceInternal == null || DataSourceInternal.Count == 0)
                    return false;

                bool isEnabled = false;

                // Tables that do not support sub items never allow adding, whatever their kind.
                if (IsSupportingSubItems == false)
                    return false;

                // A prefeeder table allows adding before any selection or value-mode check is
                // made.
                if (DataSourceInternal.Kind == TableKind.Prefeeder)
                    return true;

                // For any other kind, a table that does not hold direct values stays disabled;
                // with direct values a selected row is required.
                if (IsDirectValues)
                {
                    if (this.CurrentGridControl?.SelectedItem != null)
                        isEnabled = true;

                    // A selected row holding index values disables adding again when no addable
                    // sub item is left; for example, a selected index row with
                    // AddableSubItems.Count of 0 returns false.
                    if (this.CurrentGridControl?.SelectedItem != null &&
                        ((TableDataBaseItemVM)this.CurrentGridControl.SelectedItem).Item.IsDirectValue == false &&
                        AddableSubItems.Count == 0)
                        isEnabled = false;
                }

                return isEnabled;
            }
        }

        public override bool IsEnabledCopyItem => false;

        public override bool IsEnabledCutItem => false;

        public override bool IsEnabledDeleteItem => false;

        public override bool IsEnabledDeleteYarnCarrier => false;

        public override bool IsEnabledPasteAsNewDirectItem => false;

        public override bool IsEnabledPasteAsNewMainItem => false;

        public override bool IsEnabledPasteAsNewSubItem => false;

        /// <summary>
        /// The only paste command that can be enabled, and it follows the base
        /// CanPasteAsNewYarnCarrier value.
        /// </summary>
        public override bool IsEnabledPasteAsNewYarnCarrier => this.CanPasteAsNewYarnCarrier;

        public override bool IsEnabledPasteContentOfItem => false;

        /// <summary>
        /// The view built in the DataSource setter; null before the first non-null source is
        /// assigned.
        /// </summary>
        public override ExtendedListCollectionView Items => this.items;

        /// <summary>
        /// Gets the keys.
        /// </summary>
        /// <value>
        /// The keys.
        /// </value>
        public Key16[] Keys
        {
            get
            {
                // Read straight from DataSource, so reading Keys while DataSource is null throws a
                // NullReferenceException.
                return this.DataSource.Keys;
            }
        }

        /// <summary>
        /// Gets or sets the Key of the last Item which was added to a table.
        /// </summary>
        public Key16 LastTransactedItemKey { get => this.lastTransactedItemKey; set => this.lastTransactedItemKey = value; }

        public DrawingBrush NotSwingCarrierBrush => ImageLibrary.LoadVectorGraphic("YarnCarrierSwingDisabled");

        /// <summary>
        /// Looked up in Translation on every read, so the label follows the current translation.
        /// </summary>
        public string RowString => Translation["Row"].ToString();

        public DrawingBrush SwingCarrierBrush => ImageLibrary.LoadVectorGraphic("YarnCarrierSwingToLeftAndRight");

        /// <summary>
        /// Write-only; a null grid is ignored, and input bindings are added before the grid is
        /// registered with SetGridControl.
        /// </summary>
        public TableDataGridBase Table
        {
            set
            {
                if (value != null)
                {
                    AddInputBindingsToGridControls(value);
                    SetGridControl(value);
                }
            }
        }

        /// <summary>
        /// Fixed to YarnCarrier regardless of the assigned source.
        /// </summary>
        public override TableKind TableKind { get => TableKind.YarnCarrier; }

        /// <summary>
        /// Gets or sets the tables.
        /// </summary>
        /// <value>
        /// The tables.
        /// </value>
        public ITableData Tables { get => this.tableData; set => this.tableData = value; }

        public DrawingBrush ToSenBorder => ImageLibrary.LoadVectorGraphic("ToSenBorder");

        /// <summary>
        /// Writes back only the first row whose key matches; with no match nothing is written, no
        /// transaction is started and LastTransactedItemKey keeps its value.
        /// </summary>
        public void Set(Key16 key)
        {
            foreach (YarnCarrierItemVM itemVM in this.InternalItems)
            {
                if (itemVM.Item.Key.Key == key.Key)
                {
                    // The transaction manager is resolved from the dependency injection container
                    // on each call rather than held by this class.
                    var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();

                    // The order is start transaction, start task, write, close transaction; if
                    // DataSource.Set throws, CloseTransaction is not reached and the exception
                    // passes to the caller.
                    transactionManager.StartTransaction(TransactionId.ApplyTableChange);
                    transactionManager.StartTask();

                    this.DataSource.Set(itemVM.ItemRw);

                    transactionManager.CloseTransaction();

                    // Recorded only after the transaction is closed, so it names the row whose
                    // write completed.
                    this.lastTransactedItemKey = new Key16(itemVM.Key);
                    break;
                }
            }
        }

        /// <summary>
        /// Sets this instance.
        /// </summary>
        public void Set()
        {
            // Writes every row, each in its own transaction rather than one for all; afterwards
            // LastTransactedItemKey holds the key of the last row in collection order, which need
            // not be the last row shown in the sorted view. An empty row list writes nothing.
            foreach (var itemVM in InternalItems)
            {
                var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();

                transactionManager.StartTransaction(TransactionId.ApplyTableChange);
                transactionManager.StartTask();

                this.DataSource.Set(itemVM.ItemRw);

                transactionManager.CloseTransaction();

                this.lastTransactedItemKey = new Key16(itemVM.Key);
            }
        }

        /// <summary>
        /// Gives the first row with the matching key the key of the current color drawing attribute
        /// as its replacement color id; the loop stops at that row even if no color attribute is
        /// set, leaving the row unchanged.
        /// </summary>
        public void SetReplacementColor(ushort key)
        {
            foreach (var itemVM in InternalItems)
            {
                if (itemVM.Key == key)
                {
                    object color;
                    if (GlobalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.Color, out color) &&
                        color is ITableItemColor item)
                    {
                        // The color key is cast to byte, so in an unchecked context a key of 300
                        // is stored as 44.
                        itemVM.ReplacementColorId = (byte)item.Key.Key;
                    }
                    break;
                }
            }
        }

        #region Protected Methods

        /// <summary>
        /// Intentionally empty: switching between index and direct values needs no extra work in
        /// this table.
        /// </summary>
        protected override void ChangeIndexDirectValues()
        {
        }

        /// <summary>
        /// Column order here is the display order; Property.NameOf turns each lambda into its
        /// property name, so bindings follow a renamed property. Key and Order are read-only,
        /// numeric columns take their limits from ValueRanges, the two correction columns show one
        /// decimal place, and the IsPlatingAutarc checkbox is enabled only while
        /// IsTechnicProcessingDone is true.
        /// </summary>
        protected sealed override void CreateColumns()
        {
            this.ColumnsSource = new ObservableCollection<NewColumnPropertyWrapper>
             {
                new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                     {
                         Binding = Property.NameOf(() => DummyItem.Key),
                         CellProperties =
                         {
                             CanUserEdit = false,
                             HorizontalAlignment = HorizontalAlignment.Right
                         },
                         ColumnProperties =
                         {
                             LocalizedName = "KEY",
                             TranslationToolTipKey = "Key",
                             IsAvailableInHeaderContextMenu = false
                         }
                     },

                  new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                     {
                         Binding = Property.NameOf(() => DummyItem.Order),
                         CellProperties =
                         {
                             CanUserEdit = false,
                             HorizontalAlignment = HorizontalAlignment.Right
                         },
                         ColumnProperties =
                         {
                             TranslationKey = "NumberHeaderTables",
                             TranslationToolTipKey = "NumberTooltipHeaderTables",
                             IsAvailableInHeaderContextMenu = false
                         }
                     },
                new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                     {
                         Binding = Property.NameOf(() => DummyItem.YarnCarrierInfo),
                         CellProperties = { CanUserEdit = false },
                         ColumnProperties =
                         {
                             TranslationKey = "YcHeaderTables",
                             TranslationToolTipKey = "YcTooltipHeaderTables"
                         }
                     },

                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                     Binding = Property.NameOf(() => DummyItem.LeftHomePosition),
                     MaxValue = ValueRanges.Table_YarnCarrier_HomeLeftPosition_MaxValue,
                     MinValue = ValueRanges.Table_YarnCarrier_HomeLeftPosition_MinValue,
                     CellProperties =
                         {
                             HorizontalAlignment = HorizontalAlignment.Right
                         },
                     ColumnProperties =
                     {
                         TranslationKey = "HomeLeftHeaderTables",
                         TranslationToolTipKey = "HomeLeftTooltipHeaderTables"
                     }
                },
                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                    Binding = Property.NameOf(() => DummyItem.RightHomePosition),
                    MaxValue = ValueRanges.Table_YarnCarrier_HomeRightPosition_MaxValue,
                    MinValue = ValueRanges.Table_YarnCarrier_HomeRightPosition_MinValue,
                    CellProperties =
                         {
                             HorizontalAlignment = HorizontalAlignment.Right
                         },
                    ColumnProperties =
                    {
                        TranslationKey = "HomeRightHeaderTables",
                        TranslationToolTipKey = "HomeRightTooltipHeaderTables"
                    }
                },
                new CheckBoxColumnPropertyWrapper(DataGridCellTemplate.CheckBoxCellTemplate)
                     {
                         Binding = Property.NameOf(() => DummyItem.IsSwing),
                         ColumnProperties =
                         {
                             CanUserSort = false,
                             HeaderIconResource = "YarnCarrierSwivelEnabled16",
                             TranslationToolTipKey = "SwivelTooltipHeaderTables"
                         }
                     },
            new CheckBoxColumnPropertyWrapper(DataGridCellTemplate.CheckBoxCellTemplate)
                      {
                          Binding = Property.NameOf(() =>DummyItem.IsPlatingAutarc),
                          CellProperties = { IsEnabledBindingPath = Property.NameOf(() => DummyItem.IsTechnicProcessingDone) },
                      ColumnProperties =
                      {
                          CanUserSort = false,
                          HeaderIconResource = "PlatingYarnCarrierAutarc16",
                          TranslationToolTipKey = "PlatingAutarcTooltipHeaderTables"
                      }
                      },
                    new CheckBoxColumnPropertyWrapper(DataGridCellTemplate.CheckBoxCellTemplate)
                      {
                          Binding = Property.NameOf(() => DummyItem.IsNotSwing),
                      ColumnProperties =
                      {
                          CanUserSort = false,
                          HeaderIconResource = "YarnCarrierSwivelToLeftAndRight16",
                          TranslationToolTipKey = "SwivelNotTooltipHeaderTables"
                      }
                      },
                      new CheckBoxColumnPropertyWrapper(DataGridCellTemplate.CheckBoxCellTemplate)
                      {
                          Binding = Property.NameOf(() => DummyItem.IsClamp),
                          ColumnProperties =
                      {
                          CanUserSort = false,
                          HeaderIconResource = "ClampTableHeader16",
                          TranslationToolTipKey = "ClampAtOnceTooltipHeaderTables"
                      }
                      },
                      new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                      {
                          Binding = Property.NameOf(() => DummyItem.IsClampAfterRowsText),
                          ColumnProperties =
                      {
                          CanUserSort = false,
                          HeaderIconResource = "ClampTableHeader16",
                          TranslationKey = "ClampAfterHeaderTables",
                          TranslationToolTipKey = "ClampAfterTooltipHeaderTables"
                      }
                      },
                      new CheckBoxColumnPropertyWrapper(DataGridCellTemplate.CheckBoxCellTemplate)
                      {
                          Binding = Property.NameOf(() => DummyItem.IsClampOpen),
                          ColumnProperties =
                      {
                          CanUserSort = false,
                          HeaderIconResource = "ClampOpenTableHeader16",
                          TranslationToolTipKey = "OpenClampAtOnceTooltipHeaderTables"
                      }
                      },
                      new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                      {
                          Binding = Property.NameOf(() =>DummyItem.IsClampOpenAfterRowsText),
                          ColumnProperties =
                      {
                          CanUserSort = false,
                          HeaderIconResource = "ClampOpenTableHeader16",
                          TranslationKey = "OpenClampAfterHeaderTables",
                          TranslationToolTipKey = "OpenClampAfterTooltipHeaderTables"
                      }
                      },
                      new CheckBoxColumnPropertyWrapper(DataGridCellTemplate.CheckBoxCellTemplate)
                      {
                          Binding = Property.NameOf(() => DummyItem.IsClampDoNotOpen),
                          ColumnProperties =
                      {
                          CanUserSort = false,
                          TranslationKey = "OpenClampNotHeaderTables",
                          TranslationToolTipKey = "OpenClampNotTooltipHeaderTables"
                      }
                      },
                      new CheckBoxColumnPropertyWrapper(DataGridCellTemplate.CheckBoxCellTemplate)
                      {
                          Binding = Property.NameOf(() => DummyItem.IsSenEdge),
                          ColumnProperties =
                      {
                          CanUserSort = false,
                          HeaderIconResource = "ToSenBorder16",
                          TranslationToolTipKey = "SenEdgeTooltipHeaderTables"
                      }
                      },
                      new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                      {
                          Binding = Property.NameOf(() =>DummyItem.IsWPosText),
                          ColumnProperties =
                          {
                              CanUserSort = false,
                              TranslationKey = "WaitPositionHeaderTables",
                              TranslationToolTipKey = "WaitPositionTooltipHeaderTables"
                          }
                      },
                      new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                      {
                          Binding = Property.NameOf(() => DummyItem.CorrectionLeft),
                          MaxValue = ValueRanges.Table_YarnCarrier_CorrectionLeft_MaxValue,
                          MinValue = ValueRanges.Table_YarnCarrier_CorrectionLeft_MinValue,
                          DecimalPlaces = 1,
                          CellProperties =
                         {
                             HorizontalAlignment = HorizontalAlignment.Right
                         },
                          ColumnProperties =
                              {
                                  TranslationKey = "PlusMinusLeftHeaderTables",
                                  TranslationToolTipKey = "PlusMinusLeftTooltipHeaderTables"
                              }
                      },
                      new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                      {
                          Binding = Property.NameOf(() => DummyItem.CorrectionRight),
                          MaxValue = ValueRanges.Table_YarnCarrier_CorrectionRight_MaxValue,
                          MinValue = ValueRanges.Table_YarnCarrier_CorrectionRight_MinValue,
                          DecimalPlaces = 1,
                          CellProperties =
                         {
                             HorizontalAlignment = HorizontalAlignment.Right
                         },
                          ColumnProperties =
                              {
                                  TranslationKey = "PlusMinusRightHeaderTables",
                                  TranslationToolTipKey = "PlusMinusRightTooltipHeaderTables"
                              }
                      },
                      new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                      {
                          Binding = Property.NameOf(() => DummyItem.YdLeft),
                          MaxValue = ValueRanges.Table_YarnCarrier_YdLeft_MaxValue,
                          MinValue = ValueRanges.Table_YarnCarrier_YdLeft_MinValue,
                          CellProperties =
                         {
                             HorizontalAlignment = HorizontalAlignment.Right
                         },
                          ColumnProperties =
                              {
                                  TranslationKey = "YdLeftHeaderTables",
                                  TranslationToolTipKey = "YdLeftTooltipHeaderTables"
                              }
                      },
                      new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                      {
                          Binding = Property.NameOf(() => DummyItem.YdRight),
                          MaxValue = ValueRanges.Table_YarnCarrier_YdRight_MaxValue,
                          MinValue = ValueRanges.Table_YarnCarrier_YdRight_MinValue,
                          CellProperties =
                         {
                             HorizontalAlignment = HorizontalAlignment.Right
                         },
                          ColumnProperties =
                              {
                                  TranslationKey = "YdRightHeaderTables",
                                  TranslationToolTipKey = "YdRightTooltipHeaderTables"
                              }
                      },

             };
        }

        /// <summary>
        /// Builds a row around the stored record for the key and wires its write-back, global
        /// status and table lookup before adding it; during a DataSource assignment the collection
        /// handler is detached, so this Add skips the new-key logic.
        /// </summary>
        protected override void OnItemAdded(Key16 key)
        {
            var itemVM = new YarnCarrierItemVM(this.DataSource.Get(key));

            itemVM.Apply += this.ItemApplyToSourceHandler;
            itemVM.ApplyGlobalStatus += this.ApplyGlobalStatusHandler;
            itemVM.GetTableDelegate = this.GetTable;

            this.InternalItems.Add(itemVM);
        }

        /// <summary>
        /// Only Add is handled here; every action, including Add, is still passed to the base
        /// handler afterwards.
        /// </summary>
        protected override void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:

                    foreach (var item in e.NewItems.OfType<YarnCarrierItemVM>())
                    {
                        // Key 0 marks a row created in the grid without a record in the source;
                        // rows arriving with a non-zero key are left as they are.
                        if (item.Key == 0)
                        {
                            Key16 nextKey;

                            // Index-value tables get a new main key, direct-value tables the next
                            // free direct key from the source.
                            if (IsIndexValues)
                            {
                                nextKey = CreateNewMainKey(Key16.Empty);
                            }
                            else
                            {
                                nextKey = GetNextFreeDirectKey(this.DataSource);
                            }

                            // The new record is stored before being read back, so the row's Item
                            // becomes the record held by the source rather than the one just
                            // created.
                            var itemRw = this.DataSource.CreateItem();

                            itemRw.Key = nextKey;

                            this.DataSource.Set(itemRw);

                            item.Item = this.DataSource.Get(itemRw.Key);

                            // Unlike rows built by OnItemAdded, a row created here also reports
                            // sub-item visibility changes to this view model.
                            item.Apply += this.ItemApplyToSourceHandler;
                            item.ApplyGlobalStatus += this.ApplyGlobalStatusHandler;
                            item.GetTableDelegate = this.GetTable;
                            item.ChangeSubItemsVisibility += this.ChangeSubItemsVisibility;
                        }
                    }

                    break;
            }

            base.OnItemsCollectionChanged(sender, e);
        }

        /// <summary>
        /// Handed to every row as GetTableDelegate so a row can reach the table data assigned
        /// through Tables.
        /// </summary>
        private ITableData GetTable()
        {
            return this.tableData;
        }

        #endregion
    }
}
