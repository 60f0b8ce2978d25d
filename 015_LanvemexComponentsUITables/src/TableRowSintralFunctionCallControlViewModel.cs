/*
 * Backs a table of function-call rows. It wraps the base view model's items in a view sorted by
 * SortIndex, defines the grid columns, and drives an editor for the Sintral text of the one
 * selected row. Selection changes from the attached grid go through OnSelectionChanged into
 * UpdateSelectedItem, which sets SelectedItem and SelectedSintral only when exactly one row is
 * chosen. Editing runs StartEdit, then Save or Cancel, with IsEditMode and CanStartSintralEdit
 * switched together. Loading a ".sin" file or saving the editor text writes the row inside a
 * ManageTables TransactionUnit and then calls UpdateSintralFunction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Animation;
using Microsoft.WindowsAPICodePack.Dialogs;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.Tables.Resources;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Rows are TableItemRowSintralFunctionCallWrapperViewModel wrappers around
    /// ITableItemRowSintralFunctionCallViewModel items, kept by the base class in InternalItems.
    /// The overrides below supply the table-specific parts of adding, wrapping and clipboard
    /// copying.
    /// </summary>
    [HelpTopic(HelpTopicId.TableControl_SintralFunction)]
    public class TableRowSintralFunctionCallControlViewModel :
        TableBaseControlViewModel<ITableRefRowSintralFunctionCall,
            ITableItemRefRowSintralFunctionCall,
            ITableItemRowSintralFunctionCallViewModel,
            TableItemRowSintralFunctionCallWrapperViewModel>
    {
        #region Enums
        /// <summary>
        /// Each value keys one column wrapper in CreateColumns. The columns are added in a
        /// different order than they are declared here: Description is declared before Name but is
        /// added after ExecutionDefinition.
        /// </summary>
        private enum RowSintralFunctionCallColumns
        {
            SortIndex,

            IsInGlobalStatus,

            Key,

            ColorPicker,

            Description,

            Name,

            AdditionalInstruction,

            Repeat,

            ExecutionDefinition,

            IsFavorite,

            IsOverwritable
        }
        #endregion

        /// <summary>
        /// True once a single row is selected or after a save. False while editing or after the
        /// selection is reset.
        /// </summary>
        private bool canStartSintralEdit;

        /// <summary>
        /// The grid whose cell and row selection decides SelectedItem. It is assigned from outside
        /// through DataGridControl.
        /// </summary>
        private TableDataGridBase dataGridControl;

        /// <summary>
        /// True between StartEditCommand and either SaveSintralCommand or CancelCommand.
        /// </summary>
        private bool isEditMode;

        /// <summary>
        /// Editor text for the selected row. It is copied from InstructionCode when a row is
        /// selected and is written back only by OnSaveCommandExecute.
        /// </summary>
        private string selectedSintral;

        public TableRowSintralFunctionCallControlViewModel(ITableRowSintralFunctionCallViewModel tableBaseViewModel)
            : base(tableBaseViewModel)
        {
            // The view sits over InternalItems, so the grid shows the same wrappers ordered by
            // SortIndex ascending.
            ListCollectionView = new ListCollectionView(InternalItems);
            ListCollectionView.SortDescriptions.Add(
                new SortDescription(Infrastructure.Property.NameOf(() => DummyItem.ItemViewModel.SortIndex), ListSortDirection.Ascending));
            // Live sorting is turned on only when the view supports it. Then editing a row's
            // SortIndex moves the row at once without a manual refresh.
            if (ListCollectionView.CanChangeLiveSorting)
            {
                ListCollectionView.LiveSortingProperties.Add(Infrastructure.Property.NameOf(() => DummyItem.ItemViewModel.SortIndex));
                ListCollectionView.IsLiveSorting = true;
            }
            SaveItemCommand = new ActionCommand(OnSaveItemCommandExecute);
            LoadItemCommand = new ActionCommand(OnLoadItemCommandExecute);
            StartEditCommand = new ActionCommand(OnStartEditCommandExecute);
            SaveSintralCommand = new ActionCommand(OnSaveCommandExecute);
            CancelCommand = new ActionCommand(OnCancelCommandExecute);

            // Passes the items TableBaseViewModel already holds to OnTableBaseItemsChanged as one
            // Add notification, the same path later collection changes take.
            OnTableBaseItemsChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, TableBaseViewModel.Items));
            // CreateColumns is sealed, so this call from the constructor cannot reach an override
            // in a derived class.
            CreateColumns();
        }

        public ActionCommand CancelCommand { get; }

        /// <summary>
        /// Raises a change notification on every set, even when the value is the same.
        /// </summary>
        public bool CanStartSintralEdit
        {
            get => this.canStartSintralEdit;
            set
            {
                this.canStartSintralEdit = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Hooks the grid only when a different instance is assigned; assigning the same grid again
        /// does nothing.
        /// </summary>
        public TableDataGridBase DataGridControl
        {
            get => this.dataGridControl;
            set
            {
                if (!Equals(DataGridControl, value))
                {
                    this.dataGridControl = value;
                    dataGridControl.PreviewDeleteItems = PreviewDeleteItems;
                    // Removing the handler before adding it keeps it from being attached twice to
                    // the same grid.
                    value.SelectedCellsChanged -= OnSelectedCellsChanged;
                    value.SelectedCellsChanged += OnSelectedCellsChanged;

                    // Changes of the grid's SelectedItem are watched through its dependency
                    // property descriptor, so both row and cell selection changes reach
                    // OnSelectionChanged.
                    DependencyPropertyDescriptor.FromProperty(Selector.SelectedItemProperty, typeof(DataGrid))
                        .AddValueChanged(value, this.OnSelectedItemChanged);
                }
            }
        }

        /// <summary>
        /// Binding paths come from Property.NameOf on lambdas over DummyItem rather than from
        /// literal strings. Some bind to the wrapper itself and others to its ItemViewModel.
        /// </summary>
        internal sealed override void CreateColumns()
        {
            // Sort index is a whole number from 1 up to the row's MaxSortIndex in steps of 1 and
            // may not be empty. For example, with five rows a row can take any value from 1 to
            // MaxSortIndex.
            ColumnsSource.Add(new NumberColumnPropertyWrapper(RowSintralFunctionCallColumns.SortIndex)
            {
                Binding = Property.NameOf(() => DummyItem.SortIndex),
                DecimalPlaces = 0, // no decimal places
                CanBeNull = false,
                MaxValueBindingPath = Property.NameOf(() => DummyItem.MaxSortIndex),
                MinValue = 1,
                StepSize = 1,
                CellProperties = { HorizontalAlignment = HorizontalAlignment.Right },
                ColumnProperties =
                {
                    HeaderIconResource = "Dummy16",
                    TranslationToolTipKey = "TableBaseControlViewModel_SortIndexColumn_ToolTip",
                    IsAvailableInHeaderContextMenu = false
                }
            });

            // Bound on the wrapper rather than the ItemViewModel. This column cannot be resized,
            // sorted or copied.
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(RowSintralFunctionCallColumns.IsInGlobalStatus)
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

            // Read-only in the grid. Its visibility is taken from IsKeyColumnShown once, when the
            // columns are built.
            ColumnsSource.Add(new TextColumnPropertyWrapper(RowSintralFunctionCallColumns.Key)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Key),
                CellProperties =
                {
                    CanUserEdit = false
                },
                ColumnProperties =
                {
                    LocalizedName = "KEY",
                    TranslationToolTipKey = "Key",
                    IsAvailableInHeaderContextMenu = false,
                    IsVisible = this.IsKeyColumnShown
                }
            });

            // Binding and PopupContentBindingPath are empty rather than property names; the cell
            // and popup are drawn by the referenced templates. The column has a fixed width of 34.
            ColumnsSource.Add(new PopupButtonColumnPropertyWrapper(RowSintralFunctionCallColumns.ColorPicker)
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

            // Read-only in the grid. The name changes only through HandleDrop, pasting or loading
            // a file.
            ColumnsSource.Add(new TextColumnPropertyWrapper(RowSintralFunctionCallColumns.Name)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Name),
                CellProperties =
                {
                    CanUserEdit = false
                },
                ColumnProperties =
                {
                    TranslationKey = "FunctionNameHeaderTables",
                    TranslationToolTipKey = "FunctionNameTooltipTables"
                }
            });

            // AdditionalInstruction and Repeat below are plain editable text columns bound to the
            // item view model.
            ColumnsSource.Add(new TextColumnPropertyWrapper(RowSintralFunctionCallColumns.AdditionalInstruction)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.AdditionalInstruction),
                ColumnProperties =
                {
                    TranslationKey = "AdditionalCommandHeaderTables",
                    TranslationToolTipKey = "AdditionalCommandTooltipTables"
                }
            });

            ColumnsSource.Add(new TextColumnPropertyWrapper(RowSintralFunctionCallColumns.Repeat)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Repeat),
                ColumnProperties =
                {
                    TranslationKey = "RepetitionNameHeaderTables",
                    TranslationToolTipKey = "RepetitionNameTooltipTables"
                }
            });

            // Stays null and is used only inside the NameOf lambda, to get the property name used
            // as SelectedValuePath.
            ISintralExecutionDefinitionTypeItemViewModel dummyItem = null;
            // Each row offers its own ExecutionDefinitionItems. Picking an entry stores that
            // entry's Value in ExecutionDefinition.
            ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(RowSintralFunctionCallColumns.ExecutionDefinition)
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

            ColumnsSource.Add(new TextColumnPropertyWrapper(RowSintralFunctionCallColumns.Description)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Description),
                ColumnProperties =
                {
                    TranslationKey = "DescriptionHeaderTables",
                    TranslationToolTipKey = "DescriptionTooltipTables"
                }
            });

            // Unlike IsInGlobalStatus, the favorite and overwritable columns can be sorted by the
            // user.
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(RowSintralFunctionCallColumns.IsFavorite)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsFavorite),
                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = true,
                    TranslationKey = "FColHeaderTables",
                    TranslationToolTipKey = "FColTooltipTables",
                }
            });

            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(RowSintralFunctionCallColumns.IsOverwritable)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsOverwritable),
                ColumnProperties =
                {
                    CanUserResize = false,
                    CanUserSort = true,
                    TranslationKey = "OColHeaderTables",
                    TranslationToolTipKey = "OColTooltipTables",
                }
            });
        }

        public ListCollectionView ListCollectionView { get; }

        public ActionCommand LoadItemCommand { get; }

        public bool IsEditMode
        {
            get => this.isEditMode;
            set
            {
                this.isEditMode = value;
                this.OnAutoPropertyChanged();
            }
        }

        public ActionCommand SaveSintralCommand { get; }

        public ActionCommand SaveItemCommand { get; }

        /// <summary>
        /// Set only through SetSelectedItem and ResetSelectedItem. It is null when no row or
        /// several rows are selected. No change notification is raised for it here.
        /// </summary>
        public TableItemRowSintralFunctionCallWrapperViewModel SelectedItem { get; private set; }

        /// <summary>
        /// Notifies only when the text actually changes.
        /// </summary>
        public string SelectedSintral
        {
            get => this.selectedSintral;
            set
            {
                if (SelectedSintral != value)
                {
                    this.selectedSintral = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public ActionCommand StartEditCommand { get; }

        /// <summary>
        /// Writes the dropped name and code straight into the row. Unlike loading a file, it leaves
        /// SelectedSintral and UpdateSintralFunction untouched.
        /// </summary>
        internal void HandleDrop(TableItemRowSintralFunctionCallWrapperViewModel item, string functionName, string sintral)
        {
            item.ItemViewModel.Name = functionName;
            item.ItemViewModel.InstructionCode = sintral;
        }

        /// <summary>
        /// Copies seven fields from the clipboard entry. SortIndex, Key, IsFavorite and
        /// IsOverwritable are not copied, so the target row keeps its own values.
        /// </summary>
        protected override void CopyDataItemToItem(ITableItemRefRowSintralFunctionCall clipboardItem,
            TableItemRowSintralFunctionCallWrapperViewModel wrapperItem)
        {
            wrapperItem.ItemViewModel.ItemColor = clipboardItem.ItemColor;
            wrapperItem.ItemViewModel.AdditionalInstruction = clipboardItem.AdditionalInstruction;
            wrapperItem.ItemViewModel.ExecutionDefinition = clipboardItem.ExecutionDefinition;
            wrapperItem.ItemViewModel.Description = clipboardItem.Description;
            wrapperItem.ItemViewModel.Name = clipboardItem.Name;
            wrapperItem.ItemViewModel.Repeat = clipboardItem.Repeat;
            wrapperItem.ItemViewModel.InstructionCode = clipboardItem.InstructionCode;
        }

        /// <summary>
        /// Names the clipboard format under which this table's rows are copied and pasted.
        /// </summary>
        protected override string GetCopyPasteFormat()
        {
            return "TableRowSintralFunctionCallIndex";
        }

        /// <summary>
        /// Every item counts as visible. They come in InternalItems order, not in the sorted order
        /// of ListCollectionView.
        /// </summary>
        protected override IList<TableItemRowSintralFunctionCallWrapperViewModel>
            GetVisibleItems()
        {
            return this.InternalItems.ToList();
        }

        /// <summary>
        /// Only creates and adds the data item; OnItemAdded builds the wrapper for each new item
        /// view model.
        /// </summary>
        protected override void OnAddItemCommandExecute()
        {
            var dataItem = TableBaseViewModel.CreateItem();

            TableBaseViewModel.AddItem(dataItem);
        }

        protected override TableItemRowSintralFunctionCallWrapperViewModel OnItemAdded(
            ITableItemRowSintralFunctionCallViewModel newItem)
        {
            return new TableItemRowSintralFunctionCallWrapperViewModel(this, newItem);
        }

        protected override void SetParentToItem(TableItemRowSintralFunctionCallWrapperViewModel newWrapper)
        {
            newWrapper.SetParent(this);
        }

        /// <summary>
        /// Reloads the selection from the grid, which puts the stored InstructionCode back into
        /// SelectedSintral and drops the unsaved editor text.
        /// </summary>
        private void OnCancelCommandExecute()
        {
            UpdateSelectedItem();
            IsEditMode = false;
        }

        /// <summary>
        /// Does nothing without a selected row. Otherwise it lets the user pick a single existing
        /// ".sin" file and makes it the row's function.
        /// </summary>
        private void OnLoadItemCommandExecute()
        {
            if (!(SelectedItem is null))
            {
                var openFileDialog = new CommonOpenFileDialog
                {
                    EnsureFileExists = true,
                    EnsurePathExists = true,
                    EnsureValidNames = true,
                    Multiselect = false
                };
                openFileDialog.Filters
                    .Add(new CommonFileDialogFilter(
                        Lanvemex.Translation.TranslationManager.Translation
                            ["Tables_CommonSaveFileDialog_DialogFilterSintral"].ToString(), ".sin"));

                // The starting folder is shared through IInterProcessData and updated after a file
                // is picked.
                openFileDialog.DefaultDirectory =
                    DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();

                var res = openFileDialog.ShowDialog();
                // Cancelling the dialog leaves the row unchanged.
                if (CommonFileDialogResult.Cancel == res)
                {
                    return;
                }

                string filename = openFileDialog.FileName;
                DependencyInjectionFactory.GetInstance<IInterProcessData>()
                    .SetLastDirectory(System.IO.Path.GetDirectoryName(filename));
                // The file name without its extension becomes the function name. For example,
                // "C:\f\Ramp.sin" gives "Ramp".
                string itemname = System.IO.Path.GetFileNameWithoutExtension(filename) ?? string.Empty;
                var reader = new System.IO.StreamReader(filename);
                string funcdata = reader.ReadToEnd();
                reader.Close();
                // Carriage returns are stripped, so "a\r\nb" is stored as "a\nb".
                funcdata = funcdata.Replace("\r", string.Empty);
                // Name, code, editor text and the function update are recorded under one
                // ManageTables transaction unit.
                using (new TransactionUnit(TransactionId.ManageTables, true))
                {
                    SelectedItem.ItemViewModel.Name = itemname;
                    SelectedItem.ItemViewModel.InstructionCode = funcdata;
                    SelectedSintral = funcdata;
                    UpdateSintralFunction();
                }
            }
        }

        /// <summary>
        /// Commits the editor text to the selected row and re-registers the function. Edit mode
        /// ends even when no row is selected.
        /// </summary>
        private void OnSaveCommandExecute()
        {
            if (!(SelectedItem is null))
            {
                using (new TransactionUnit(TransactionId.ManageTables, true))
                {
                    SelectedItem.ItemViewModel.InstructionCode = SelectedSintral;
                    UpdateSintralFunction();
                }
            }

            IsEditMode = false;
            CanStartSintralEdit = true;
        }

        /// <summary>
        /// Writes SelectedSintral, the current editor text including any unsaved edits, rather than
        /// the stored InstructionCode. The suggested file name is the row's Name.
        /// </summary>
        private void OnSaveItemCommandExecute()
        {
            if (!(SelectedItem is null))
            {
                var saveFileDialog = new CommonSaveFileDialog();
                saveFileDialog.Filters.Add(
                    new CommonFileDialogFilter(Translation["Tables_CommonSaveFileDialog_DialogFilterSintral"].ToString(),
                        ".sin"));
                saveFileDialog.DefaultDirectory = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();
                saveFileDialog.DefaultFileName = SelectedItem.ItemViewModel.Name;
                var res = saveFileDialog.ShowDialog();
                if (res == CommonFileDialogResult.Cancel)
                {
                    return;
                }

                // ".sin" is appended unless the chosen name already ends in it, e.g. "Ramp" is written as "Ramp.sin".
                string fileName = saveFileDialog.FileName;
                if (!string.Equals(System.IO.Path.GetExtension(fileName), ".sin", StringComparison.OrdinalIgnoreCase))
                {
                    fileName = $"{fileName}.sin";
                }

                var writer = new System.IO.StreamWriter(fileName);
                writer.Write(SelectedSintral);
                writer.Close();
            }
        }

        private void OnSelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            OnSelectionChanged();
        }

        private void OnSelectedItemChanged(object sender, EventArgs e)
        {
            OnSelectionChanged();
        }

        /// <summary>
        /// While editing, the user is asked whether to keep the changes before the selection moves.
        /// Choosing Yes saves into the previously selected row, because SelectedItem is only
        /// updated afterwards by UpdateSelectedItem.
        /// </summary>
        private void OnSelectionChanged()
        {
            if (IsEditMode)
            {
                var messageBox = DependencyInjectionFactory.GetInstance<ILanvemexMessageBox>();
                if (messageBox != null)
                {
                    string caption = Translation["Table_Sintral_MsgBox_ShouldSave_Title"].ToString();
                    string buttonMessage = Translation["Table_Sintral_MsgBox_ShouldSave_Text"].ToString();
                    var result = messageBox.Show(buttonMessage, caption, MessageBoxButton.YesNo,
                        MessageBoxImage.Question);
                    if (result == MessageBoxResult.Yes)
                    {
                        OnSaveCommandExecute();
                    }
                    else
                    {
                        OnCancelCommandExecute();
                    }
                }
            }

            this.UpdateSelectedItem();
        }

        /// <summary>
        /// Entering edit mode disables starting another edit until Save, Cancel or a new selection
        /// sets the flag again.
        /// </summary>
        private void OnStartEditCommandExecute()
        {
            IsEditMode = true;
            CanStartSintralEdit = false;
        }

        /// <summary>
        /// With the default disable of true, editing cannot start. Every call in this class uses
        /// the default.
        /// </summary>
        private void ResetSelectedItem(bool disable = true)
        {
            SelectedSintral = string.Empty;
            SelectedItem = null;
            CanStartSintralEdit = !disable;
        }

        /// <summary>
        /// A null item or one without an ItemViewModel leaves the previous SelectedItem and text
        /// unchanged.
        /// </summary>
        private void SetSelectedItem(TableItemRowSintralFunctionCallWrapperViewModel item)
        {
            if (item?.ItemViewModel != null)
            {
                SelectedSintral = item.ItemViewModel.InstructionCode;
                SelectedItem = item;
                CanStartSintralEdit = true;
            }
        }

        /// <summary>
        /// Does nothing without a grid. A selected row is used only if it is the sole selected
        /// item. Otherwise selected cells are grouped by row: three cells in one row give one row,
        /// which is selected, while cells spread over two rows reset the selection.
        /// </summary>
        private void UpdateSelectedItem()
        {
            if (DataGridControl != null)
            {
                if (DataGridControl.SelectedItem != null)
                {
                    if (DataGridControl.SelectedItems.Count == 1)
                    {
                        SetSelectedItem(DataGridControl.SelectedItem as TableItemRowSintralFunctionCallWrapperViewModel);
                    }
                    else
                    {
                        this.ResetSelectedItem();
                    }

                    return;
                }

                if (DataGridControl.SelectedCells.Count > 0)
                {
                    var selected = DataGridControl.SelectedCells.GroupBy(cell => cell.Item)
                        .Select(res => res.Key)
                        .ToList();
                    if (selected.Count == 1)
                    {
                        SetSelectedItem(selected.First() as TableItemRowSintralFunctionCallWrapperViewModel);
                    }
                    else
                    {
                        this.ResetSelectedItem();
                    }
                }
                else
                {
                    this.ResetSelectedItem();
                }
            }
        }

        /// <summary>
        /// Needs a non-null SelectedItem, which both callers check first. Rows already in use are
        /// loaded and updated, other rows only loaded. After that, the used flags are checked again
        /// on the pattern when the table's presenter is pattern data.
        /// </summary>
        private void UpdateSintralFunction()
        {
            var functions = DependencyInjectionFactory.GetInstance<ISintralFunctions>();
            var usedFlagChecker = DependencyInjectionFactory.GetInstance<IUsedFlagChecker>();
            if (SelectedItem.ItemViewModel.IsUsed)
            {
                functions.LoadAndUpdateRowFunction(SelectedItem.ItemViewModel.DataItem);
            }
            else
            {
                functions.LoadRowFunction(SelectedItem.ItemViewModel.DataItem);
            }

            if (TableBaseViewModel.DataTable.Presenter is Lanvemex.Components.Data.PatternData.Pattern.IPatternData pattern)
            {
                usedFlagChecker.CheckState(pattern, false);
            }
        }
    }
}
