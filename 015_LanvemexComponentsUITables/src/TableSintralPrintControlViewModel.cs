/*
 * View model for the Sintral print table. It builds the grid's column set, keeps a live view of
 * the row wrappers sorted by sort index, and runs a small edit workflow for the Sintral command of
 * one selected row. The constructor builds the sorted view over InternalItems, passes the existing
 * table items to the base as an Add change, and creates the columns last. Once DataGridControl is
 * assigned, selection changes in the grid run UpdateSelectedItem, which loads the single selected
 * row's Command into SelectedSintral or clears it. StartEditCommand enters edit mode, SaveCommand
 * writes SelectedSintral back to that row, CancelCommand reloads it from the selection, and a
 * selection change during editing first asks whether to save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.Tables.Resources;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    [HelpTopic(HelpTopicId.TableControl_SintralPrint)]
    public class TableSintralPrintControlViewModel : TableBaseControlViewModel<ITableRefSintralPrint, ITableItemRefSintralPrint, ITableItemSintralPrintViewModel, TableItemSintralPrintsWrapperViewModel>
    {
        #region SintralPrintColumns enum

        /// <summary>
        /// Identifies each column wrapper; CreateColumns adds them in a different order from this
        /// declaration, with Description after ExecutionDefinition.
        /// </summary>
        private enum SintralPrintColumns
        {
            SortIndex,
            IsInGlobalStatus,
            Key,
            ColorPicker,
            Description,
            Instruction,
            Command,
            ExecutionDefinition,
            IsFavorite,
            IsOverwritable
        }

        #endregion

        #region Class Members

        /// <summary>
        /// True when exactly one row is selected and no edit is running; false after StartEdit or
        /// when the selection is empty or spans several rows.
        /// </summary>
        private bool canStartSintralEdit;
        private TableDataGridBase dataGridControl;
        private bool isEditMode;
        /// <summary>
        /// Working copy of the selected row's Command; it is edited freely and only reaches the row
        /// when SaveCommand runs.
        /// </summary>
        private string selectedSintral;

        #endregion

        #region Constructor

        public TableSintralPrintControlViewModel(ITableSintralPrintViewModel tableBaseViewModel) : base(tableBaseViewModel)
        {
            ListCollectionView = new System.Windows.Data.ListCollectionView(InternalItems);
            // DummyItem is used only to obtain the property path for the sort, so rows appear in
            // ascending SortIndex order.
            ListCollectionView.SortDescriptions.Add(new System.ComponentModel.SortDescription(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex),
                                                                                              System.ComponentModel.ListSortDirection.Ascending));
            // Live sorting is turned on only where the view supports it; without it, a row whose
            // SortIndex changes keeps its position until the view is refreshed.
            if (ListCollectionView.CanChangeLiveSorting)
            {
                ListCollectionView.LiveSortingProperties.Add(Property.NameOf(() => DummyItem.ItemViewModel.SortIndex));
                ListCollectionView.IsLiveSorting = true;
            }

            StartEditCommand = new ActionCommand(OnStartEditCommandExecute);
            SaveCommand = new ActionCommand(OnSaveCommandExecute);
            CancelCommand = new ActionCommand(OnCancelCommandExecute);

            // Passing the items already in the table as one Add change lets the base handle them
            // the same way as items added later.
            OnTableBaseItemsChanged(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add, TableBaseViewModel.Items));

            CreateColumns();
        }

        #endregion

        #region Public Properties

        public ActionCommand CancelCommand { get; }

        /// <summary>
        /// Notifies on every assignment, even when the value is unchanged; IsEditMode does the
        /// same.
        /// </summary>
        public bool CanStartSintralEdit
        {
            get { return canStartSintralEdit; }
            set
            {
                canStartSintralEdit = value;
                OnAutoPropertyChanged();
            }
        }

        public TableDataGridBase DataGridControl
        {
            get { return dataGridControl; }
            set
            {
                if (!Equals(DataGridControl, value))
                {
                    // The descriptor lets the view model observe the grid's SelectedItem
                    // dependency property, alongside SelectedCellsChanged, so both full-row and
                    // cell selection trigger an update.
                    var selectedItemDescriptor = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(System.Windows.Controls.DataGrid.SelectedItemProperty, typeof(System.Windows.Controls.DataGrid));
                    // Handlers are removed from the previous grid first so it no longer drives
                    // this view model after being replaced.
                    if (dataGridControl != null)
                    {
                        dataGridControl.SelectedCellsChanged -= OnSelectedCellsChanged;
                        selectedItemDescriptor.RemoveValueChanged(dataGridControl, OnSelectedItemChanged);
                    }

                    dataGridControl = value;

                    dataGridControl.PreviewDeleteItems = PreviewDeleteItems;

                    // Removing before adding guarantees the handler is attached only once, even if
                    // the same grid was subscribed before.
                    value.SelectedCellsChanged -= OnSelectedCellsChanged;
                    value.SelectedCellsChanged += OnSelectedCellsChanged;
                    selectedItemDescriptor.AddValueChanged(value, OnSelectedItemChanged);
                }
            }
        }

        public bool IsEditMode
        {
            get { return isEditMode; }
            set
            {
                isEditMode = value;
                OnAutoPropertyChanged();
            }
        }

        public System.Windows.Data.ListCollectionView ListCollectionView { get; }

        public ActionCommand SaveCommand { get; }

        /// <summary>
        /// Set only by SetSelectedItem and ResetSelectedItem; this is the row SaveCommand writes
        /// into.
        /// </summary>
        public TableItemSintralPrintsWrapperViewModel SelectedItem { get; private set; }

        public string SelectedSintral
        {
            get { return selectedSintral; }
            set
            {
                // Unlike the edit flags, notifies only when the text actually changes.
                if (SelectedSintral != value)
                {
                    selectedSintral = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public ActionCommand StartEditCommand { get; }

        #endregion

        #region Internal Methods

        internal sealed override void CreateColumns()
        {
            // Sort index editor accepts whole numbers from 1 up to the row's MaxSortIndex and does
            // not allow an empty value.
            ColumnsSource.Add(new NumberColumnPropertyWrapper(SintralPrintColumns.SortIndex)
            {
                Binding = Property.NameOf(() => DummyItem.SortIndex),
                DecimalPlaces = 0,
                CanBeNull = false,
                MaxValueBindingPath = Property.NameOf(() => DummyItem.MaxSortIndex),
                MinValue = 1,
                StepSize = 1,
                CellProperties = { HorizontalAlignment = System.Windows.HorizontalAlignment.Right },
                ColumnProperties =
                {
                    HeaderIconResource = "Dummy16",
                    TranslationToolTipKey = "TableBaseControlViewModel_SortIndexColumn_ToolTip",
                    IsAvailableInHeaderContextMenu = false
                }
            });
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(SintralPrintColumns.IsInGlobalStatus)
            {
                Binding = Property.NameOf(() => DummyItem.IsInGlobalStatus),
                IconResource = "GsAttributeBoth16",
                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = false,
                    CanCopyContent = false,
                    HeaderIconResource = "GsAttributeBoth16",
                    TranslationToolTipKey = "GlobalStateFrontRearTooltipTables",
                    IsAvailableInHeaderContextMenu = false
                }
            });
            // Key is read-only and its visibility is taken from IsKeyColumnShown once, when the
            // columns are created.
            ColumnsSource.Add(new TextColumnPropertyWrapper(SintralPrintColumns.Key)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Key),
                CellProperties = { CanUserEdit = false },
                ColumnProperties =
                {
                    LocalizedName = "KEY",
                    TranslationToolTipKey = "Key",
                    IsAvailableInHeaderContextMenu = false,
                    IsVisible = IsKeyColumnShown
                }
            });
            ColumnsSource.Add(new PopupButtonColumnPropertyWrapper(SintralPrintColumns.ColorPicker)
            {
                Binding = string.Empty,
                CustomDataTemplateRef = PopupButtonResource.ColorMeasurementTableDataTemplate,
                PopupTemplateRef = PopupButtonResource.ColorPickerParameterPopupDataTemplate,
                PopupContentBindingPath = string.Empty,
                ColumnProperties =
                {
                    CanUserResize = false,
                    TranslationToolTipKey = "ColorTooltipTables",
                    Width = 34,
                    IsAvailableInHeaderContextMenu = false
                }
            });
            ColumnsSource.Add(new TextColumnPropertyWrapper(SintralPrintColumns.Instruction)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Instruction),
                ColumnProperties =
                {
                    TranslationKey = "PrintHeaderTables",
                    TranslationToolTipKey = "PrintTooltipTables"
                }
            });
            ColumnsSource.Add(new TextColumnPropertyWrapper(SintralPrintColumns.Command)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Command),
                ColumnProperties =
                {
                    TranslationKey = "SintralHeaderTables",
                    TranslationToolTipKey = "SintralTooltipTables"
                }
            });
            // This null local is only read inside the expression that names the Value property for
            // SelectedValuePath.
            ISintralExecutionDefinitionTypeItemViewModel dummyItem = null;
            // Each row offers its own ExecutionDefinitionItems as choices, and the chosen entry's
            // Value is what gets stored in ExecutionDefinition.
            ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(SintralPrintColumns.ExecutionDefinition)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.ExecutionDefinition),
                ItemsSourceBindingPath = Property.NameOf(() => DummyItem.ExecutionDefinitionItems),
                SelectedValuePath = Property.NameOf(() => dummyItem.Value),
                ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.SintralExecutionDefinitionTypeTemplateSelector,
                ColumnProperties =
                {
                    TranslationKey = "ExecuteFunctionHeaderTables",
                    TranslationToolTipKey = "ExecuteFunctionTooltipTables"
                }
            });
            ColumnsSource.Add(new TextColumnPropertyWrapper(SintralPrintColumns.Description)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Description),
                ColumnProperties =
                {
                    TranslationKey = "DescriptionHeaderTables",
                    TranslationToolTipKey = "DescriptionTooltipTables"
                }
            });
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(SintralPrintColumns.IsFavorite)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsFavorite),
                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = true,
                    TranslationKey = "FColHeaderTables",
                    TranslationToolTipKey = "FColTooltipTables"
                }
            });
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(SintralPrintColumns.IsOverwritable)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsOverwritable),
                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = true,
                    TranslationKey = "OColHeaderTables",
                    TranslationToolTipKey = "OColTooltipTables"
                }
            });
        }

        /// <summary>
        /// Only color, command, execution definition, description and instruction are pasted; sort
        /// index, key, favorite, overwritable and global status stay as they were on the target
        /// row.
        /// </summary>
        protected override void CopyDataItemToItem(ITableItemRefSintralPrint clipboardItem, TableItemSintralPrintsWrapperViewModel wrapperItem)
        {
            wrapperItem.ItemViewModel.ItemColor = clipboardItem.ItemColor;
            wrapperItem.ItemViewModel.Command = clipboardItem.Command;
            wrapperItem.ItemViewModel.ExecutionDefinition = clipboardItem.ExecutionDefinition;
            wrapperItem.ItemViewModel.Description = clipboardItem.Description;
            wrapperItem.ItemViewModel.Instruction = clipboardItem.Instruction;
        }

        /// <summary>
        /// Names the clipboard data format this table writes and reads for copy and paste.
        /// </summary>
        protected override string GetCopyPasteFormat()
        {
            return "TableSintralPrintIndex";
        }

        protected override IList<TableItemSintralPrintsWrapperViewModel> GetVisibleItems()
        {
            // All wrappers are returned in InternalItems order, not the sorted view order, as a
            // new list.
            return InternalItems.ToList();
        }

        /// <summary>
        /// Only the underlying item is created and added here; OnItemAdded is where the wrapper for
        /// a new item view model is built with this table as parent.
        /// </summary>
        protected override void OnAddItemCommandExecute()
        {
            var newItem = TableBaseViewModel.CreateItem();
            TableBaseViewModel.AddItem(newItem);
        }

        protected override TableItemSintralPrintsWrapperViewModel OnItemAdded(ITableItemSintralPrintViewModel newItem)
        {
            return new TableItemSintralPrintsWrapperViewModel(this, newItem);
        }

        protected override void SetParentToItem(TableItemSintralPrintsWrapperViewModel newWrapper)
        {
            newWrapper.SetParent(this);
        }

        #endregion

        #region Private Methods

        private void OnCancelCommandExecute()
        {
            // Discards the edit by reloading SelectedSintral from the row currently selected in
            // the grid.
            UpdateSelectedItem();
            IsEditMode = false;
        }

        private void OnSaveCommandExecute()
        {
            // With no single selected row the edited text is dropped, yet edit mode still ends and
            // CanStartSintralEdit becomes true.
            if (SelectedItem != null)
            {
                SelectedItem.ItemViewModel.Command = SelectedSintral;
            }
            IsEditMode = false;
            CanStartSintralEdit = true;
        }

        private void OnSelectedCellsChanged(object sender, System.Windows.Controls.SelectedCellsChangedEventArgs e)
        {
            OnSelectionChanged();
        }

        private void OnSelectedItemChanged(object sender, EventArgs e)
        {
            OnSelectionChanged();
        }

        /// <summary>
        /// Order matters: the save or discard prompt runs before UpdateSelectedItem, so a Yes still
        /// writes the edit into the row being left, not the newly selected one.
        /// </summary>
        private void OnSelectionChanged()
        {
            if (IsEditMode)
            {
                var msgBox = DependencyInjectionFactory.GetInstance<ILanvemexMessageBox>();
                // If no message box service is available, neither save nor cancel runs and
                // IsEditMode stays true while the selection is updated.
                if (msgBox != null)
                {
                    var title = Translation["Table_Sintral_MsgBox_ShouldSave_Title"].ToString();
                    var text = Translation["Table_Sintral_MsgBox_ShouldSave_Text"].ToString();
                    if (msgBox.Show(text, title, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
                    {
                        OnSaveCommandExecute();
                    }
                    else
                    {
                        OnCancelCommandExecute();
                    }
                }
            }
            UpdateSelectedItem();
        }

        private void OnStartEditCommandExecute()
        {
            IsEditMode = true;
            CanStartSintralEdit = false;
        }

        /// <summary>
        /// Every call here uses the default, so a reset also disables starting an edit.
        /// </summary>
        private void ResetSelectedItem(bool disable = true)
        {
            SelectedSintral = string.Empty;
            SelectedItem = null;
            CanStartSintralEdit = !disable;
        }

        private void SetSelectedItem(TableItemSintralPrintsWrapperViewModel item)
        {
            // A null item, such as a selected object that is not a wrapper, leaves the previous
            // selection state as it was.
            if (item != null)
            {
                SelectedSintral = item.ItemViewModel.Command;
                SelectedItem = item;
                CanStartSintralEdit = true;
            }
        }

        /// <summary>
        /// Chooses the edit target from the grid. One fully selected row becomes the target and
        /// several selected rows reset it. Without a selected row, the selected cells are grouped
        /// by row: three cells in the same row form one group and select that row, while cells from
        /// two rows reset it. Without a grid nothing changes.
        /// </summary>
        private void UpdateSelectedItem()
        {
            if (DataGridControl != null)
            {
                if (DataGridControl.SelectedItem != null)
                {
                    if (DataGridControl.SelectedItems.Count == 1)
                    {
                        SetSelectedItem(DataGridControl.SelectedItem as TableItemSintralPrintsWrapperViewModel);
                    }
                    else
                    {
                        ResetSelectedItem();
                    }
                }
                else
                {
                    if (DataGridControl.SelectedCells.Count > 0)
                    {
                        var itemList = DataGridControl.SelectedCells.GroupBy(cell => cell.Item).Select(res => res.Key).ToList();
                        if (itemList.Count == 1)
                        {
                            SetSelectedItem(itemList.First() as TableItemSintralPrintsWrapperViewModel);
                        }
                        else
                        {
                            ResetSelectedItem();
                        }
                    }
                    else
                    {
                        ResetSelectedItem();
                    }
                }
            }
        }

        #endregion
    }
}
