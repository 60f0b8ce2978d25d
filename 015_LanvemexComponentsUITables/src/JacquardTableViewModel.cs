using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.BasicControls.Controls;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.CommonResources;
using Lanvemex.Components.UI.Tables.Resources;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Table for the designt data.
    /// </summary>
    [HelpTopic(HelpTopicId.TableControl_Jacquard)]
    public sealed class JacquardTableViewModel : TableDataBaseViewModel<JacquardItemVM>, IJacquardTableViewModel
    {
        #region Internals

        /// <summary>
        /// View over InternalItems, created once in Init. It sorts by MainIndex, then SubIndex, and
        /// hides rows whose IsVisible is false. Later Inits reuse it, which works because
        /// InternalItems is also kept and only refilled.
        /// </summary>
        private Lanvemex.Components.UI.ExtendedListCollectionView items;

        /// <summary>
        /// Rebuilt from DataSource and StateData on every complete Init. Its Items collection feeds
        /// InternalItems through OnJacquardCollectionChanged.
        /// </summary>
        private IJacquardViewModel jacquardViewModel;

        /// <summary>
        /// Last selected item before startup or before selection was deleted
        /// </summary>
        private Key16? lastSelectedKey;

        /// <summary>
        /// Backing field of SelectedItem. The setter only stores null or an item whose Key16 is
        /// contained in DataSource.
        /// </summary>
        private JacquardItemVM selectedItem;

        private Data.PatternData.State.IStateDataBase stateData;

        private TableDataGridBase table;


        /// <summary>
        /// The jacquard columns
        /// </summary>
        private enum JacquardColumns
        {
            IsShownSubItems = 0,
            Key = 1,
            MainIndex = 2,
            ColorPicker = 3,
            KnittingElement = 4,
            ColorSequence = 5,
            StitchLength = 6,
            OffsetX = 7,
            OffsetY = 8,
            NetBackNarrowerWidth = 9,
            PictureSide = 10
        }

        #endregion Internals

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="JacquardTableViewModel"/> class.
        /// </summary>
        public JacquardTableViewModel()
        {
            Lanvemex.Components.Infrastructure.EventAggregator.Unsubscribe(this);

            // The columns only take property paths from DummyItem and need no data. So they can be
            // built before DataSource and StateData are set.
            this.CreateColumns();

            this.IsSupportingGs = false;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the data grid.
        /// </summary>
        /// <value>
        /// The data grid.
        /// </value>
        public TableDataGridBase DataGrid
        {
            get
            {
                return this.table;
            }

            set
            {
                // A null grid is ignored, and the previously assigned grid stays attached.
                if (value != null)
                {
                    this.table = value;
                    this.AddInputBindingsToGridControls(value);
                    this.SetGridControl(value);
                    // Removing before adding means a grid assigned twice still calls each handler
                    // only once per event.
                    value.SelectedCellsChanged -= this.OnSelectedCellsChanged;
                    value.SelectedCellsChanged += this.OnSelectedCellsChanged;
                    value.SelectionChanged -= this.OnSelectionChanged;
                    value.SelectionChanged += this.OnSelectionChanged;
                }
            }
        }

        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        /// <value>
        /// The data source.
        /// </value>
        public Data.PatternData.Tables.ITableJacquard DataSource
        {
            get
            {
                // Null when no source is set, or when the base source is not an ITableJacquard.
                return this.DataSourceInternal as Data.PatternData.Tables.ITableJacquard;
            }

            set
            {
                this.DataSourceInternal = value;

                // Init does nothing until both DataSource and StateData are non-null, so the two
                // can be set in either order. Whichever is set last builds the table, and setting
                // either again rebuilds it.
                this.Init();
            }
        }


        /// <summary>
        /// Gets or sets the first color sequence controller.
        /// </summary>
        /// <value>
        /// The first color sequence controller.
        /// </value>
        public Lanvemex.Components.UI.UserControls.IJacquardColorSequenceController FirstColorSequenceController { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled add direct item.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled add direct item; otherwise, <c>false</c>.</value>
        public override bool IsEnabledAddDirectItem
        {
            get
            {
                return this.CanAddDirectItem;
            }
        }


        /// <summary>
        /// Gets a value indicating whether this instance is enabled add main item.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled add main item; otherwise, <c>false</c>.</value>
        public override bool IsEnabledAddMainItem
        {
            get
            {
                return this.CanAddMainItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled add specific sub item.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled add specific sub item; otherwise, <c>false</c>.</value>
        public override bool IsEnabledAddSpecificSubItem
        {
            get
            {
                return this.CanAddSubItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled add sub item.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled add sub item; otherwise, <c>false</c>.</value>
        public override bool IsEnabledAddSubItem
        {
            get
            {
                return this.CanAddSubItem;
            }
        }


        /// <summary>
        /// Gets a value indicating whether this instance is enabled add yarn carrier.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled add yarn carrier; otherwise, <c>false</c>.</value>
        public override bool IsEnabledAddYarnCarrier
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled copy item.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled copy item; otherwise, <c>false</c>.</value>
        public override bool IsEnabledCopyItem
        {
            get
            {
                return this.CanCopyItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled cut item.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled cut item; otherwise, <c>false</c>.</value>
        public override bool IsEnabledCutItem
        {
            get
            {
                return this.CanCutItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled delete item.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled delete item; otherwise, <c>false</c>.</value>
        public override bool IsEnabledDeleteItem
        {
            get
            {
                return this.CanDeleteItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled delete yarn carrier.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled delete yarn carrier; otherwise, <c>false</c>.</value>
        public override bool IsEnabledDeleteYarnCarrier
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled paste item as new direct item.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled paste item as new direct item; otherwise, <c>false</c>.
        /// </value>
        public override bool IsEnabledPasteAsNewDirectItem
        {
            get
            {
                return this.CanPasteAsNewDirectItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled paste item as new main item.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled paste item as new main item; otherwise, <c>false</c>.
        /// </value>
        public override bool IsEnabledPasteAsNewMainItem
        {
            get
            {
                return this.CanPasteAsNewMainItem;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled paste item as new sub item.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled paste item as new sub item; otherwise, <c>false</c>.
        /// </value>
        public override bool IsEnabledPasteAsNewSubItem
        {
            get
            {
                return this.CanPasteAsNewSubItem;
            }
        }


        /// <summary>
        /// Gets a value indicating whether this instance is enabled paste item as new yarn carrier.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled paste item as new yarn carrier; otherwise, <c>false</c>.
        /// </value>
        public override bool IsEnabledPasteAsNewYarnCarrier
        {
            get
            {
                return this.CanPasteAsNewYarnCarrier;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled paste content of item.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is enabled paste content of item; otherwise, <c>false</c>.
        /// </value>
        public override bool IsEnabledPasteContentOfItem
        {
            get
            {
                return this.CanPasteContentOfItem;
            }
        }

        /// <summary>
        /// Gets a collection of items which can be entered
        /// (filter only the visible itmes).
        /// </summary>
        public override Lanvemex.Components.UI.ExtendedListCollectionView Items
        {
            get
            {
                return this.items;
            }
        }

        /// <summary>
        /// Gets the remove pattern command.
        /// </summary>
        /// <value>
        /// The remove pattern command.
        /// </value>
        public ActionCommand RemoveJacquardCommand { get; private set; }

        /// <summary>
        /// Gets or sets the second color sequence controller.
        /// </summary>
        /// <value>
        /// The second color sequence controller.
        /// </value>
        public Lanvemex.Components.UI.UserControls.IJacquardColorSequenceController SecondColorSequenceController { get; set; }

        /// <summary>
        /// Gets or sets the selected items.
        /// </summary>
        /// <value>
        /// The selected items.
        /// </value>
        public IEnumerable<JacquardItemVM> SelectedItems
        {
            get
            {
                // DataGrid must be assigned before this is read or written.
                return this.DataGrid.SelectedItems.OfType<JacquardItemVM>();
            }

            set
            {
                // UpdateSelectedItem writes the grid's own selection back here. The
                // order-sensitive comparison turns that into a no-op instead of clearing and
                // refilling the grid. The value must not be null.
                if (!this.SelectedItems.SequenceEqual(value))
                {
                    this.DataGrid.SelectedItems.Clear();
                    value.ForEach(a => this.DataGrid.SelectedItems.Add(a));
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        /// <value>
        /// The selected item.
        /// </value>
        public JacquardItemVM SelectedItem
        {
            get
            {
                return this.selectedItem;
            }

            set
            {
                // Reference comparison. Re-assigning the current item does nothing, so the
                // controllers and the grid are not updated again.
                if (this.SelectedItem != value)
                {
                    // An item whose key is not in DataSource is dropped silently, and the previous
                    // selection stays. DataSource must be set for any non-null value.
                    if ((value != null) && !this.DataSource.ContainsKey(value.Key16))
                    {
                        return;
                    }

                    this.selectedItem = value;
                    if (value != null)
                    {
                        // Both colour-sequence controllers follow the selected row. Null clears
                        // them. They exist only after a complete Init.
                        this.FirstColorSequenceController.Update(value.JacquardItemViewModel);
                        this.SecondColorSequenceController.Update(value.JacquardItemViewModel);
                  
                    }
                    else
                    {
                        this.FirstColorSequenceController.Update(null);
                        this.SecondColorSequenceController.Update(null);
                    }

                    this.DataGrid.SelectedItem = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the selected pattern command.
        /// </summary>
        /// <value>
        /// The selected pattern command.
        /// </value>
        public ActionCommand SelectedJacquardCommand { get; private set; }

        /// <summary>
        /// Gets or sets the state data.
        /// </summary>
        /// <value>
        /// The state data.
        /// </value>
        public Data.PatternData.State.IStateDataBase StateData
        {
            get
            {
                return this.stateData;
            }

            set
            {
                this.stateData = value;
                this.Init();
            }
        }


        /// <summary>
        /// Gets the table stitch length view model.
        /// </summary>
        /// <value>The table stitch length view model.</value>
        public ITableStitchLengthViewModel TableStitchLengthViewModel { get; private set; }

        /// <summary>
        /// Gets the type of the table.
        /// </summary>
        /// <value>
        /// The type of the table.
        /// </value>
        public override TableKind TableKind
        {
            get
            {
                return Data.PatternData.Tables.TableKind.Jacquard;
            }
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            // With a null DataSource, Init does nothing, so items and controllers are left as they
            // are. jacquardViewModel is non-null only after Init ran with both DataSource and
            // StateData set.
            this.DataSource = null;
            if (this.jacquardViewModel != null)
            {
                this.jacquardViewModel.Items.RemoveCollectionChanged(this.OnJacquardCollectionChanged);
            }
            base.Cleanup();
        }

        /// <summary>
        /// Handles the specified multi message.
        /// </summary>
        /// <param name="multiMessage">The multi message.</param>
        public override void Handle(Data.PatternData.Tables.TableDataChangedMessage multiMessage)
        {
        }

        #endregion Public methods

        #region Protected methods

        /// <summary>
        /// Creates the columns.
        /// </summary>
        protected override void CreateColumns()
        {
            // Each Add appends, so the order of the Adds below is the column order in the grid.
            this.ColumnsSource = new ObservableCollection<NewColumnPropertyWrapper>();

            #region 0 IsSubItemVisible

            this.ColumnsSource.Add(GetShowSubItemsColumn());

            #endregion 0 IsSubItemVisible

            #region 1 Key

            this.ColumnsSource.Add(
                new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
                    {
                        Binding = Infrastructure.Property.NameOf<ushort>(() => DummyItem.Key),
                        CellProperties =
                        {
                            CanUserEdit = false
                        },
                        ColumnProperties =
                        {
                            IsVisible = IsKeyColumnShown,
                            LocalizedName = "KEY",
                            TranslationToolTipKey = "Key",
                            IsAvailableInHeaderContextMenu = false
                        }
                     });

            #endregion

            #region 2 IsGlobalState GLOBAL_STATE

            CheckBoxColumnPropertyWrapper globalStateColumn = GetGlobalStateColumn();
            globalStateColumn.ColumnProperties.TranslationToolTipKey = LanguageKeys.Tables_Jacquards_GlobalStateTooltip;
            this.ColumnsSource.Add(globalStateColumn);
                                        
            #endregion 2 IsGlobalState GLOBAL_STATE

            #region 3 MainIndex Read_Only

            // Sorting by this column uses the Key property, not the displayed MainIndex.
            this.ColumnsSource.Add(new TextColumnPropertyWrapper(DataGridCellTemplate.TextCellTemplate)
            {
                Binding = Infrastructure.Property.NameOf<ushort>(() => DummyItem.MainIndex),
                CellProperties =
                {
                    CanUserEdit = false
                },
                ColumnProperties =
                {
                    SortMemberPath = "Key",
                    TranslationKey = LanguageKeys.JacquardTable_MainIndex,
                    TranslationToolTipKey = LanguageKeys.JacquardTable_MainIndex_ToolTip,
                    IsAvailableInHeaderContextMenu = false
                }
            });

            #endregion 3 MainIndex Read_Only

            #region 4 COLOR_PICKER

            this.ColumnsSource.Add(GetColorPickerColumn());
            #endregion COLOR_PICKER

            #region 5 KnittingElement

            // Only serves to name KeyOrId as the combo box's selected-value path.
            IKnittingElementSelectionItemViewModel dummy2 = null;
            // Editable only on main rows; sub rows show the value disabled. Copy and paste use the
            // helper's CopyPasteWrapper rather than the bound key.
            this.ColumnsSource.Add(
                new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
                    {
                        Binding = Infrastructure.Property.NameOf<UnionKeyOrId>(
                            () => DummyItem.JacquardItemViewModel.IdJacquardKe),
                        ComboBoxItemContainerStyleSelectorRef =
                            KnittingElementComboBoxSelectorResource.KnittingElementContainerTemplateSelector,
                        ComboBoxItemTemplateSelectorRef =
                            KnittingElementComboBoxSelectorResource
                            .KnittingElementComboBoxWithSelectedInfoDataTemplateSelector,
                        ItemsSourceBindingPath =
                            Infrastructure.Property.NameOf<ListCollectionView>(
                                () => DummyItem.JacquardKeHelper.KnittingElementView),
                        SelectedValuePath =
                            Infrastructure.Property.NameOf<UnionKeyOrId?>(() => dummy2.KeyOrId),
                        CellProperties =
                        {
                            IsEnabledBindingPath =
                                Infrastructure.Property.NameOf<bool>(() => DummyItem.IsMainItem),
                        },
                        ColumnProperties =
                        {
                            // header
                            TranslationKey =
                                LanguageKeys.JacquardTable_KnittingElement,
                            TranslationToolTipKey =
                                LanguageKeys.JacquardTable_KnittingElement_ToolTip,

                            // copy paste
                            CopyPasteBindingPath =
                                Lanvemex.Components.Infrastructure.Property.NameOf<Tuple<string, bool>>(
                                    () => DummyItem.JacquardKeHelper.CopyPasteWrapper)
                        }
                    });

            #endregion 5 KnittingElement

            #region 6 COLORSEQUENCE
            // The two colour-sequence columns share one cell template kind. They differ only in
            // the data template, which selects the first or second sequence.
            this.ColumnsSource.Add(new CustomTemplateColumnPropertyWrapper(DataGridCellTemplate.CustomTemplate)
            {
                CustomDataTemplate = "JacquardColorSequenceDataTemplate",
                ColumnProperties =
                {
                    TranslationKey = LanguageKeys.JacquardTable_ColorSequence,
                    TranslationToolTipKey = LanguageKeys.JacquardTable_ColorSequence_ToolTip,
                }
            });
            #endregion 6 COLORSEQUENCE


            #region 7 COLORSEQUENCE
            this.ColumnsSource.Add(new CustomTemplateColumnPropertyWrapper(DataGridCellTemplate.CustomTemplate)
            {
                CustomDataTemplate = "JacquardColorSequence2DataTemplate",
                ColumnProperties =
                {
                    TranslationKey = LanguageKeys.JacquardTable_ColorSequence2,
                    TranslationToolTipKey = LanguageKeys.JacquardTable_ColorSequence2_ToolTip,
                }
            });
            #endregion 7 COLORSEQUENCE

          

            #region 8 StitchLengthUsage
            // Editable only on main rows. The items come from each row's own StitchLengthUsage
            // list.
            this.ColumnsSource.Add(
                new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
                {
                    Binding = Infrastructure.Property.NameOf<IJacquardUseOfStitchLengthItemViewModel>(() => DummyItem.SelectedStitchLengthUsageItem),
                    ComboBoxItemTemplateSelector = "JacquardStitchLengthUsageTemplateSelector",
                    ItemsSourceBindingPath =
                        Infrastructure.Property.NameOf<IList<IJacquardUseOfStitchLengthItemViewModel>>(() => DummyItem.StitchLengthUsage),
                    CellProperties =
                    {
                        IsEnabledBindingPath =
                            Infrastructure.Property.NameOf<bool>(() => DummyItem.IsMainItem),
                    },
                    ColumnProperties =
                    {
                        // header
                        TranslationKey =
                            LanguageKeys.JacquardTable_StitchLength,
                        TranslationToolTipKey =
                            LanguageKeys.JacquardTable_StitchLength_ToolTip,
                    }
                }
            );
            #endregion 8 StitchLengthUsage

            #region 9 OffsetX
            // Whole numbers from 0 to 99 in steps of 1. Empty input is not accepted. Editable only
            // on main rows.
            this.ColumnsSource.Add(new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
            {
                Binding = Infrastructure.Property.NameOf<int>(() => DummyItem.JacquardItemViewModel.OffsetX),
                DecimalPlaces = 0,
                CanBeNull = false,
                MaxValue = 99,
                MinValue = 0,
                StepSize = 1,
                CellProperties =
                {
                    IsEnabledBindingPath =
                        Infrastructure.Property.NameOf<bool>(() => DummyItem.IsMainItem),
                },
                ColumnProperties =
                {
                    // header
                    TranslationKey =
                        LanguageKeys.JacquardTable_Offset_X,
                    TranslationToolTipKey =
                        LanguageKeys.JacquardTable_Offset_X_ToolTip
                }
            });

            #endregion 9 OffsetX

            #region 10 NetBackNarrowerWidth

            // Same limits as OffsetX: 0 to 99, whole numbers, never empty, main rows only.
            this.ColumnsSource.Add(
                new NumberColumnPropertyWrapper(DataGridCellTemplate.NumberCellTemplate)
                {
                    Binding = Infrastructure.Property.NameOf<int>(() => DummyItem.JacquardItemViewModel.NetBackNarrowerWidth),
                    DecimalPlaces = 0,
                    CanBeNull = false,
                    MaxValue = 99,
                    MinValue = 0,
                    StepSize = 1,
                    CellProperties =
                    {
                        IsEnabledBindingPath =
                            Infrastructure.Property.NameOf<bool>(() => DummyItem.IsMainItem),
                    },
                    ColumnProperties =
                        {
                            // header
                            TranslationKey =
                                LanguageKeys.JacquardTable_NetBackNarrowerWidth,
                            TranslationToolTipKey =
                                LanguageKeys.JacquardTable_NetBackNarrowerWidth_ToolTip

                        }
                });
            #endregion 10 NetBackNarrowerWidth

            #region 11 PictureSide
            // The grid edits the selected picture-side item. Copy and paste go through the plain
            // PictureSide value of the jacquard view model instead.
            this.ColumnsSource.Add(
                new ComboBoxColumnPropertyWrapper(DataGridCellTemplate.ComboBoxCellTemplate)
                    {
                        Binding = Infrastructure.Property.NameOf<IJacquardPictureSideItemViewModel>(() => DummyItem.SelectedPictureSideItem),
                        ComboBoxItemTemplateSelector = "JacquardPictureSideTemplateSelector",
                        ItemsSourceBindingPath =
                             Infrastructure.Property.NameOf<IList<IJacquardPictureSideItemViewModel>>(() => DummyItem.PictureSideItems),
                        CellProperties =
                        {
                            IsEnabledBindingPath =
                                Infrastructure.Property.NameOf<bool>(() => DummyItem.IsMainItem),
                        },
                        ColumnProperties =
                        {
                            // header
                            TranslationKey =
                                LanguageKeys.JacquardTable_PictureSide,
                            TranslationToolTipKey =
                                LanguageKeys.JacquardTable_PictureSide_ToolTip,
                            
                            // copy paste
                            CopyPasteBindingPath =
                               Infrastructure.Property.NameOf<Data.PatternData.Tables.JacquardPictureSide>(
                                    () => DummyItem.JacquardItemViewModel.PictureSide)
                        }
                    }
            );
            #endregion 11 PictureSide

        }

        /// <summary>
        /// Items the apply to source.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <param name="source">The source.</param>
        protected override void ItemApplyToSource(Data.PatternData.Tables.ITableItemBaseRw sender, EventArgs<Data.Key16> e, Data.PatternData.Tables.ITable source)
        {
        }

        /// <summary>
        /// Called when [item added].
        /// </summary>
        /// <param name="key">The key.</param>
        protected override void OnItemAdded(Data.Key16 key)
        {
        }

        #endregion Protected methods

        #region Private methods

        private void Init()
        {
            // Either value alone is not enough: the controllers and the jacquard view model need
            // both.
            if (this.DataSource != null && this.stateData != null)
            {
                // The commands are replaced on every complete Init. The notifications at the end
                // rebind them.
                this.SelectedJacquardCommand = new ActionCommand(
                    this.OnSelectedJacquardCommandExecute,
                    this.OnSelectedJacquardCommandCanExecute);

                this.RemoveJacquardCommand = new ActionCommand(
                    this.OnRemoveJacquardCommandExecute,
                    this.OnRemoveJacquardCommandCanExecute);

                

                // New controller instances replace the old ones on each Init. The second one works
                // in Second mode, matching the second colour-sequence column.
                this.FirstColorSequenceController = DependencyInjectionFactory.GetInstance<Lanvemex.Components.UI.UserControls.IJacquardColorSequenceController>();
                this.FirstColorSequenceController.Init(this.StateData.FindTableData(), null, UserControls.JacquardColorSequenceControlMode.FirstColorSequence);

                this.SecondColorSequenceController = DependencyInjectionFactory.GetInstance<Lanvemex.Components.UI.UserControls.IJacquardColorSequenceController>();
                this.SecondColorSequenceController.Init(this.StateData.FindTableData(), null, UserControls.JacquardColorSequenceControlMode.SecondColorSequence);

                if (this.jacquardViewModel != null)
                {
                    this.jacquardViewModel.Items.RemoveCollectionChanged(this.OnJacquardCollectionChanged);
                }

                this.jacquardViewModel = ViewModel.Factory.GetJacquardViewModel(this.DataSource, this.StateData);

                // The collection and TableStitchLengthViewModel are created only on the first
                // complete Init. Later Inits reuse the collection so that the view built over it
                // stays valid.
                if (this.InternalItems == null)
                {
                    this.InternalItems = new ObservableCollection<JacquardItemVM>();

                    ITableData tableData = this.stateData.FindTableData();
                    ITablePresenterViewModel tablePresenterViewModel = ViewModel.Factory.GetTablePresenterViewModel(tableData.Presenter);

                    this.TableStitchLengthViewModel = tablePresenterViewModel.TableStitchLengthViewModel;
                }

                // Every row is rebuilt as a fresh wrapper around the current jacquard view model's
                // items.
                this.InternalItems.Clear();
                foreach (var item in this.jacquardViewModel.Items)
                {
                    var transport = new JacquardItemVM(item);
                    transport.ChangeSubItemsVisibility += ChangeSubItemsVisibility;
                    transport.ApplyGlobalStatus += ApplyGlobalStatusHandler;
                    this.InternalItems.Add(transport);
                }

                this.jacquardViewModel.Items.AddCollectionChanged(
                    this.OnJacquardCollectionChanged);

                // new views
                if (this.items == null)
                {
                    // Rows sharing a MainIndex are ordered by SubIndex. For example, MainIndex 2
                    // with SubIndex 1 sorts before MainIndex 2 with SubIndex 3.
                    this.items = new Lanvemex.Components.UI.ExtendedListCollectionView(this.InternalItems);
                    this.items.SortDescriptions.Add(
                        new SortDescription(
                            Infrastructure.Property.NameOf<ushort>(() => DummyItem.MainIndex),
                            ListSortDirection.Ascending));
                    this.items.SortDescriptions.Add(
                        new SortDescription(
                            Infrastructure.Property.NameOf<ushort?>(() => DummyItem.SubIndex),
                            ListSortDirection.Ascending));
                    // The shared filter hides rows through their IsVisible value.
                    this.items.Filter = TableBaseViewModel<ColorItemVM>.CollectionViewFilter;

                    // With live filtering, a change of IsVisible, such as hiding a row's sub
                    // items, re-filters without a refresh. Without support, the filter only
                    // applies when the view refreshes.
                    if (this.items.CanChangeLiveFiltering)
                    {
                        this.items.LiveFilteringProperties.Add(Infrastructure.Property.NameOf<bool>(() => DummyItem.IsVisible));
                        this.items.IsLiveFiltering = true;
                    }
                }

                this.UpdateShowAblePropertiesOfItems(this.InternalItems);

                // The previous selection points at a wrapper that is no longer in InternalItems.
                // Clearing it also resets both colour-sequence controllers.
                this.SelectedItem = null;

                this.OnPropertyChanged(() => this.Items);
                this.OnPropertyChanged(() => this.FirstColorSequenceController);
                this.OnPropertyChanged(() => this.SecondColorSequenceController);
                this.OnPropertyChanged(() => this.SelectedJacquardCommand);
                this.OnPropertyChanged(() => this.RemoveJacquardCommand);
            }
        }

        private void OnJacquardCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are mirrored. Replace, Move and Reset leave InternalItems
            // unchanged.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // New rows get the same wrapper and handlers as those built in Init.
                    foreach (var item in e.NewItems.OfType<IJacquardItemViewModel>())
                    {
                        var transport = new JacquardItemVM(item);
                        transport.ChangeSubItemsVisibility += ChangeSubItemsVisibility;
                        transport.ApplyGlobalStatus += ApplyGlobalStatusHandler;
                        this.InternalItems.Add(transport);

                        // lastSelectedKey is set when the selected row was removed. If a row with
                        // that key comes back, it is selected again. The key is not reset here, so
                        // any later Add selects that row again while it exists.
                        if (this.lastSelectedKey.HasValue)
                        {
                            JacquardItemVM tmp = this.InternalItems.FirstOrDefault(itm => itm.Key16.Equals(this.lastSelectedKey.Value));
                            if (tmp != null)
                            {
                                SelectedItem = tmp;
                            }
                        }
                    }

                    // Recomputed over the whole list, not only the added rows.
                    this.UpdateShowAblePropertiesOfItems(this.InternalItems);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var removedJacquard in e.OldItems.OfType<IJacquardItemViewModel>())
                    {
                        // The selection is dropped and its key remembered before the row leaves
                        // InternalItems. This way the grid never keeps a row that is gone.
                        if (this.SelectedItem != null)
                        {
                            if (this.SelectedItem.Key16.Equals(removedJacquard.Key))
                            {
                                this.lastSelectedKey = removedJacquard.Key;
                                SelectedItem = null;
                            }
                        }

                        var removeItem = this.InternalItems.FirstOrDefault(itm => itm.JacquardItemViewModel.Key.Equals(removedJacquard.Key));

                        if (removeItem != null)
                        {
                            // Detaching keeps a removed wrapper from still calling into this
                            // table.
                            removeItem.ChangeSubItemsVisibility -= ChangeSubItemsVisibility;
                            removeItem.ApplyGlobalStatus -= ApplyGlobalStatusHandler;
                            this.InternalItems.Remove(removeItem);
                        }
                    }

                    this.UpdateShowAblePropertiesOfItems(this.InternalItems);
                    break;
            }
        }

        private bool OnRemoveJacquardCommandCanExecute(object obj)
        {
            // Only main rows can be removed. A selection holding only sub rows disables the
            // command.
            return this.SelectedItems.Any(a => a.IsMainItem);
        }

        private void OnRemoveJacquardCommandExecute()
        {
            // Sub rows in the selection are skipped. For example, selecting main row 3 and one of
            // its sub rows passes only the key of row 3. The set also drops duplicate keys.
            this.jacquardViewModel.RemoveJacquards(
                EnumerableTExtension.ToHashSet(this.SelectedItems.Where(a => a.IsMainItem).Select(a => a.Key16)));
        }

        private void OnSelectedCellsChanged(object sender, System.Windows.Controls.SelectedCellsChangedEventArgs e)
        {
            // Selection changes while the view is adding a new item are ignored, so the pending
            // new row never becomes SelectedItem.
            if (!this.Items.IsAddingNew)
            {
                this.UpdateSelectedItem();
            }
        }

        private bool OnSelectedJacquardCommandCanExecute(object obj)
        {
            // Any selected row enables selection in the pattern, whether it is a main row or a sub
            // row.
            return this.SelectedItems.Any();
        }

        private void OnSelectedJacquardCommandExecute()
        {
            this.jacquardViewModel.SelectJacquardsInPattern(EnumerableTExtension.ToHashSet(this.SelectedItems.Select(a => a.Key16)));
        }

        private void OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (!this.Items.IsAddingNew)
            {
                this.UpdateSelectedItem();
            }
        }

        /// <summary>
        /// Maps the grid state onto SelectedItem and SelectedItems.
        /// </summary>
        private void UpdateSelectedItem()
        {
            // Several rows are mirrored into SelectedItems and leave SelectedItem as it was.
            if (this.DataGrid != null)
            {
                // Nothing selected clears it. Nothing happens while no grid is attached.
                if (this.DataGrid.SelectedItem != null)
                {
                    if (this.DataGrid.SelectedItems.Count == 1)
                    {
                        var item = this.DataGrid.SelectedItem as JacquardItemVM;
                        if (item != null)
                        {
                            this.SelectedItem = item;
                        }
                    }
                    else if (this.DataGrid.SelectedItems.Count == 0)
                    {
                        var item = this.DataGrid.SelectedItem as JacquardItemVM;
                        if (item != null)
                        {
                            this.SelectedItem = item;
                        }
                    }
                    else
                    {
                        this.SelectedItems = this.DataGrid.SelectedItems.OfType<JacquardItemVM>();
                    }
                }
                else if (this.DataGrid.SelectedCells.Count > 0)
                {
                    // Cells are reduced to their distinct rows. For example, three cells on two
                    // rows give a count of 2, and SelectedItem becomes null.
                    var currentRowList = this.DataGrid.SelectedCells.GroupBy(cell => cell.Item).Select(res => res.Key).ToList();

                    if (currentRowList.Count == 1)
                    {
                        // A row that is not a JacquardItemVM leaves the current selection
                        // unchanged.
                        var item = currentRowList.First() as JacquardItemVM;
                        if (item != null)
                        {
                            this.SelectedItem = item;
                        }
                    }
                    else
                    {
                        this.SelectedItem = null;
                    }
                }
                else
                {
                    this.SelectedItem = null;
                }
            }
        }

        #endregion Private methods
    }
}
