/*
 * Backs a grid-based editor for global sintral function call rows: it wraps the table view model's
 * items, shows them through a view sorted by main index and then sub index, and exposes commands
 * to add or paste rows as sub rows and to load or save a row's code from or to a ".sin" file.
 * Selection in the attached data grid decides SelectedItem and the working text in
 * SelectedSintral. StartEdit, Save and Cancel move the edit session through IsEditMode and
 * CanStartSintralEdit. Every write of instruction code goes through SetNewSintralCode, which
 * updates the global functions of each design region in the same transaction.
 */
using Microsoft.WindowsAPICodePack.Dialogs;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.Tables.Resources;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;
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

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// The generic arguments tie the base to the table reference type, the data item type read from
    /// the clipboard (see CopyDataItemToItem), the item view model and the wrapper row type that
    /// OnItemAdded creates.
    /// </summary>
    [HelpTopic(HelpTopicId.Table_GlobalSintralFunctionCall)]
    public class TableGlobalSintralFunctionCallControlViewModel :
        TableBaseControlViewModel<ITableRefGlobalSintralFunctionCall,
            ITableItemRefGlobalSintralFunctionCall, ITableItemGlobalSintralFunctionCallViewModel, TableItemGlobalSintralFunctionCallWrapperViewModel>
    {
        /// <summary>
        /// These values only identify columns; the display order comes from the order of the
        /// ColumnsSource.Add calls in CreateColumns, where Position comes before Description.
        /// </summary>
        private enum GlobalSintralFunctionCallColumns
        {
            Key,
            IsUsed,
            Name,
            Description,
            Position
        }

        /// <summary>
        /// Set true once exactly one row is selected or after a save, and false while editing or
        /// when the selection is not a single row.
        /// </summary>
        private bool canStartSintralEdit;

        /// <summary>
        /// Null until the view assigns DataGridControl; while it is null UpdateSelectedItem leaves
        /// the selection state untouched.
        /// </summary>
        private TableDataGridBase dataGridControl;

        /// <summary>
        /// Raised by the start-edit command and cleared by save and cancel; while true, a selection
        /// change triggers the save prompt in OnSelectionChanged.
        /// </summary>
        private bool isEditMode;

        /// <summary>
        /// Working copy of the selected row's instruction code; the row itself only receives it
        /// through SetNewSintralCode on save.
        /// </summary>
        private string selectedSintral;

        public TableGlobalSintralFunctionCallControlViewModel(
            ITableGlobalSintralFunctionCallViewModel tableBaseViewModel)
            : base(tableBaseViewModel)
        {
            // Sorting on MainIndex first and SubIndex second keeps rows with the same main index
            // together, ordered by their sub index.
            ListCollectionView = new ListCollectionView(InternalItems);
            ListCollectionView.SortDescriptions.Add(new SortDescription(
                Property.NameOf(() => DummyItem.ItemViewModel.MainIndex), ListSortDirection.Ascending));
            ListCollectionView.SortDescriptions.Add(new SortDescription(
                Property.NameOf(() => DummyItem.ItemViewModel.SubIndex), ListSortDirection.Ascending));
            // Resolved once here and used by SetNewSintralCode after every change of instruction
            // code.
            BusinessSintralFunctions = DependencyInjectionFactory.GetInstance<ISintralFunctions>();
            AddSubItemCommand = new ActionCommand<IList>(OnAddSubItemCommandExecute, OnAddSubItemCommandCanExecute);
            PasteAsNewSubItemCommand =
                new ActionCommand<IList>(OnPasteAsNewSubItemCommandExecute, OnPasteAsNewSubItemCommandCanExecute);
            SaveItemCommand = new ActionCommand(OnSaveItemCommandExecute);
            LoadItemCommand = new ActionCommand(OnLoadItemCommandExecute);
            StartEditCommand = new ActionCommand(OnStartEditCommandExecute);
            SaveSintralCommand = new ActionCommand(OnSaveCommandExecute);
            CancelCommand = new ActionCommand(OnCancelCommandExecute);

            // Feeds the items already held by TableBaseViewModel through the same change handler
            // used for later additions, so the view starts populated before the columns are built.
            OnTableBaseItemsChanged(this,
                new NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Add,
                    TableBaseViewModel.Items));
            CreateColumns();
        }

        public ActionCommand<IList> AddSubItemCommand { get; }

        public ISintralFunctions BusinessSintralFunctions { get; }

        /// <summary>
        /// Gets the command to cancel the current sintral editing.
        /// </summary>
        public ActionCommand CancelCommand { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the current item can be edited.
        /// </summary>
        public bool CanStartSintralEdit
        {
            get { return canStartSintralEdit; }
            set
            {
                // A change is raised only when the value actually differs, so repeated assignments
                // of the same value do not refresh bindings.
                if (CanStartSintralEdit != value)
                {
                    canStartSintralEdit = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        ///     Gets or sets the underlying datagrid control.
        /// </summary>
        public TableDataGridBase DataGridControl
        {
            get { return dataGridControl; }
            set
            {
                // The -= before += keeps at most one OnSelectedCellsChanged subscription on the
                // grid. Cell selection and SelectedItem changes, the latter observed through the
                // dependency property descriptor, both lead to OnSelectionChanged, so row and cell
                // selection are both tracked.
                if (!Equals(DataGridControl, value))
                {
                    dataGridControl = value;
                    dataGridControl.PreviewDeleteItems = PreviewDeleteItems;
                    value.SelectedCellsChanged -= OnSelectedCellsChanged;
                    value.SelectedCellsChanged += OnSelectedCellsChanged;
                    DependencyPropertyDescriptor.FromProperty(Selector.SelectedItemProperty, typeof(DataGrid))
                        .AddValueChanged(value, OnSelectedItemChanged);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current session is in edit mode.
        /// </summary>
        public bool IsEditMode
        {
            get { return isEditMode; }
            set
            {
                if (IsEditMode != value)
                {
                    isEditMode = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        ///     Gets the list collection view.
        /// </summary>
        public ListCollectionView ListCollectionView { get; }

        /// <summary>
        /// Gets the load item command.
        /// </summary>
        public ActionCommand LoadItemCommand { get; }

        /// <summary>
        /// Gets the add in new row with paste values command.
        /// </summary>
        public ActionCommand<IList> PasteAsNewSubItemCommand { get; }

        /// <summary>
        /// Gets the save item command.
        /// </summary>
        public ActionCommand SaveItemCommand { get; }

        /// <summary>
        /// Gets the save command for the function call item.
        /// </summary>
        public ActionCommand SaveSintralCommand { get; }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        public TableItemGlobalSintralFunctionCallWrapperViewModel SelectedItem { get; private set; }

        /// <summary>
        /// Gets or sets the selected sintral.
        /// </summary>
        public string SelectedSintral
        {
            get { return selectedSintral; }
            set
            {
                if (SelectedSintral != value)
                {
                    selectedSintral = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the command to initialize the editing of a sintral.
        /// </summary>
        public ActionCommand StartEditCommand { get; }

        /// <summary>
        /// Creates the columns.
        /// </summary>
        internal sealed override void CreateColumns()
        {
            // Read-only key column that is left out of the header context menu; whether it starts
            // visible comes from IsKeyColumnShown.
            ColumnsSource.Add(new TextColumnPropertyWrapper(GlobalSintralFunctionCallColumns.Key)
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

            // The check box is shown only on rows whose IsSubItem is true and cannot be changed in
            // the grid.
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(GlobalSintralFunctionCallColumns.IsUsed)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsUsed),
                CellProperties =
                {
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.ItemViewModel.IsSubItem),
                    CanUserEdit = false
                },
                ColumnProperties =
                {
                    TranslationKey = "Tables_SintralFunctionTableControl_Column_Selection",
                    TranslationToolTipKey = "Tables_SintralFunctionTableControl_Column_SelectionTooltip",
                    IsAvailableInHeaderContextMenu = false
                }
            });

            // Binds to the wrapper's Name rather than the item view model's, and uses the group
            // header text style.
            ColumnsSource.Add(new TextColumnPropertyWrapper(GlobalSintralFunctionCallColumns.Name)
            {
                Binding = Property.NameOf(() => DummyItem.Name),
                TextBlockStyle = "GroupHeaderTextBlockStyle",
                ColumnProperties =
                {
                    TranslationKey = "Tables_SintralFunctionTableControl_ColumnHeaderTextName",
                    TranslationToolTipKey = "Tables_SintralFunctionTableControl_ColumnHeaderTooltipName"
                }
            });

            // Stays null; it only provides a typed expression from which Property.NameOf takes the
            // "Value" member name for SelectedValuePath.
            ISintralInstructionPositionItemViewModel dummyItem2 = null;
            // Each row's choices come from the wrapper's SintralInstructionPositionItems; the
            // chosen entry's Value goes into ItemViewModel.Position, and the cell is enabled per
            // row through CanEditPosition.
            ColumnsSource.Add(new ComboBoxColumnPropertyWrapper(GlobalSintralFunctionCallColumns.Position)
            {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Position),
                ItemsSourceBindingPath = Property.NameOf(() => DummyItem.SintralInstructionPositionItems),
                SelectedValuePath = Property.NameOf(() => dummyItem2.Value),
                ComboBoxItemTemplateSelectorRef = ComboBoxSelectorResource.SintralInstructionPositionTemplateSelector,
                CellProperties = { IsEnabledBindingPath = Property.NameOf(() => DummyItem.CanEditPosition) },
                ColumnProperties =
                {
                    TranslationKey = "Tables_SintralFunctionTableControl_ColumnHeaderTextPosition",
                    TranslationToolTipKey = "Tables_SintralFunctionTableControl_ColumnHeaderTooltipPosition"
                }
            });
            ColumnsSource.Add(new TextColumnPropertyWrapper(GlobalSintralFunctionCallColumns.Description)
            {
                Binding = Property.NameOf(() => DummyItem.Description),
                ColumnProperties =
                {
                    TranslationKey = "DescriptionHeaderTables",
                    TranslationToolTipKey = "DescriptionTooltipTables"
                }
            });
        }

        /// <summary>
        /// Handles a drop of function_call_id information.
        /// </summary>
        /// <param name="item">The current selected item.</param>
        /// <param name="functionName">Name of the function.</param>
        /// <param name="sintral">The sintral.</param>
        internal void HandleDrop(TableItemGlobalSintralFunctionCallWrapperViewModel item, string functionName,
            string sintral)
        {
        }

        /// <summary>
        /// Updates the used flags .
        /// </summary>
        internal void UpdateUsedFlags()
        {
            // The checker is resolved on each call; the data table presenter is passed through an
            // "as" cast, so a presenter that is not IPatternData arrives as null.
            var usedFlagChecker = DependencyInjectionFactory.GetInstance<IUsedFlagChecker>();
            usedFlagChecker.CheckState(TableBaseViewModel.DataTable.Presenter as IPatternData, false);
        }

        protected override void CopyDataItemToItem(ITableItemRefGlobalSintralFunctionCall clipboardItem,
            TableItemGlobalSintralFunctionCallWrapperViewModel wrapperItem)
        {
            // The instruction code goes through SetNewSintralCode, so pasting also runs its
            // transaction and refreshes the global functions of every design region.
            wrapperItem.ItemViewModel.Name = clipboardItem.Name;
            wrapperItem.ItemViewModel.Position = clipboardItem.Position;
            SetNewSintralCode(wrapperItem, clipboardItem.InstructionCode);
            wrapperItem.ItemViewModel.Description = clipboardItem.Description;
            wrapperItem.ItemViewModel.Name = clipboardItem.Name;
        }

        /// <summary>
        /// Gets the copy paste format.
        /// </summary>
        /// <returns>The copy paste format.</returns>
        protected override string GetCopyPasteFormat()
        {
            // This clipboard format id is checked both by the paste-as-sub-item CanExecute and by
            // its Execute, and is used to read the XML payload.
            return "TableGlobalSintralFunctionCallIndex";
        }

        /// <summary>
        /// Gets the visible items.
        /// </summary>
        /// <returns>A collection of visible items.</returns>
        protected override IList<TableItemGlobalSintralFunctionCallWrapperViewModel> GetVisibleItems()
        {
            // Returns every internal item without filtering, as a new list.
            return InternalItems.ToList();
        }

        /// <summary>
        /// Called when command for adding a new item was executed.
        /// </summary>
        protected override void OnAddItemCommandExecute()
        {
            // The new row keeps whatever key CreateItem gave it, unlike the sub-row paths, which
            // assign GetNextFreeSubKey of the selected row.
            var newItem = TableBaseViewModel.CreateItem();
            TableBaseViewModel.AddItem(newItem);
        }

        /// <summary>
        /// Invoked when a call of the factory method MergeTableItemFactory.Merge has been performed.
        /// </summary>
        /// <param name="newItem">New data item.</param>
        /// <returns>New wrapper view model.</returns>
        protected override TableItemGlobalSintralFunctionCallWrapperViewModel OnItemAdded(
            ITableItemGlobalSintralFunctionCallViewModel newItem)
        {
            // Each added data item gets its own wrapper with this view model as parent.
            return new TableItemGlobalSintralFunctionCallWrapperViewModel(this, newItem);
        }

        /// <summary>
        /// Called when the add remove command was requested.
        /// </summary>
        /// <param name="items">Selected items.</param>
        /// <returns>True if the delete command can be executed, otherwise false.</returns>
        protected override bool OnRemoveItemCommandCanExecute(IList items)
        {
            // Removal is allowed only when every selected wrapper is a sub item. All returns true
            // for an empty sequence, so a selection with no wrapper rows also passes. For example,
            // one main row plus two sub rows gives false.
            return items.OfType<TableItemGlobalSintralFunctionCallWrapperViewModel>().All(itm => itm.ItemViewModel.IsSubItem);
        }

        /// <summary>
        /// Sets the parent to item.
        /// </summary>
        /// <param name="newWrapper">New wrapper.</param>
        protected override void SetParentToItem(TableItemGlobalSintralFunctionCallWrapperViewModel newWrapper)
        {
            newWrapper.SetParent(this);
        }

        /// <summary>
        /// Called when the command to add a row as sub row was executed.
        /// </summary>
        /// <param name="parameter">Information where to add the new row.</param>
        private bool OnAddSubItemCommandCanExecute(IList parameter)
        {
            // True as soon as the parameter holds at least one wrapper row; other objects in the
            // list are ignored.
            return parameter.OfType<TableItemGlobalSintralFunctionCallWrapperViewModel>().Any();
        }

        /// <summary>
        /// Called when the command to add a row as sub row was requested.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void OnAddSubItemCommandExecute(IList parameter)
        {
            // Only the first selected wrapper counts; the new row's key is the next free sub key
            // under that row's key, which makes it a sub row of it.
            var firstSelectedItem = parameter.OfType<TableItemGlobalSintralFunctionCallWrapperViewModel>().FirstOrDefault();
            if (firstSelectedItem != null)
            {
                var newItem = TableBaseViewModel.CreateItem();
                newItem.Key =
                    TableBaseViewModel.DataTable.GetNextFreeSubKey(firstSelectedItem.ItemViewModel.Key);
                TableBaseViewModel.AddItem(newItem);
            }
        }

        /// <summary>
        /// Called when the cancel commend was requested.
        /// </summary>
        private void OnCancelCommandExecute()
        {
            // Reloading the selection restores SelectedSintral from the row's stored
            // InstructionCode, which discards the unsaved text before edit mode ends.
            UpdateSelectedItem();
            IsEditMode = false;
        }

        /// <summary>
        /// Called when the command to load the selected item was requested.
        /// </summary>
        private void OnLoadItemCommandExecute()
        {
            // Without a selected row the command does nothing.
            if (SelectedItem != null)
            {
                // Allows exactly one existing file with a valid name.
                var fileDialog = new CommonOpenFileDialog {EnsureFileExists = true, EnsurePathExists = true, EnsureValidNames = true, Multiselect = false};
                fileDialog.Filters.Add(new CommonFileDialogFilter(TranslationManager.Translation["Tables_CommonSaveFileDialog_DialogFilterSintral"].ToString(), ".sin"));
                // The starting folder is shared through IInterProcessData and is replaced by the
                // chosen file's folder below.
                fileDialog.DefaultDirectory = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();
                // Cancel returns before the last directory, the row or the working text change.
                if(fileDialog.ShowDialog() == CommonFileDialogResult.Cancel) return;
                var fileName = fileDialog.FileName;
                DependencyInjectionFactory.GetInstance<IInterProcessData>().SetLastDirectory(System.IO.Path.GetDirectoryName(fileName));
                // The file name without extension becomes the row's Name; for example "Init.sin"
                // gives "Init".
                var sintralInstructionName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                var file = new System.IO.StreamReader(fileName);
                var sintralInstruction = file.ReadToEnd();
                file.Close();
                // Removing every carriage return turns CRLF line endings into LF, so "a\r\nb" is
                // stored as "a\nb".
                sintralInstruction = sintralInstruction.Replace("\r", string.Empty);
                SelectedItem.Name = sintralInstructionName;
                // The loaded code is written to the row at once, without entering edit mode, and
                // SelectedSintral is then set so the editor shows the same text.
                SetNewSintralCode(SelectedItem, sintralInstruction);
                SelectedSintral = sintralInstruction;
            }
        }

        /// <summary>
        /// Called when the command to paste as a new sub row was requested.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private bool OnPasteAsNewSubItemCommandCanExecute(IList parameter)
        {
            // Needs both data in this table's clipboard format and at least one selected wrapper
            // row.
            return Clipboard.ContainsData(GetCopyPasteFormat()) && parameter.OfType<TableItemGlobalSintralFunctionCallWrapperViewModel>().Any();
        }

        /// <summary>
        /// Called when the command to paste as a new sub row was requested.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void OnPasteAsNewSubItemCommandExecute(IList parameter)
        {
            var firstSelectedItem = parameter.OfType<TableItemGlobalSintralFunctionCallWrapperViewModel>().FirstOrDefault();
            if (firstSelectedItem != null)
            {
                CopyPasteFormat<ITableItemRefGlobalSintralFunctionCall> copyPasteFormat = null;
                // The clipboard is checked again because its content can change after CanExecute
                // ran; without a match nothing is pasted.
                if (Clipboard.ContainsData(GetCopyPasteFormat()))
                {
                    copyPasteFormat = new CopyPasteFormat<ITableItemRefGlobalSintralFunctionCall>(WrapperType.MainItem);
                }

                if (copyPasteFormat != null)
                {
                    // The clipboard string is parsed as one XML element; when Load returns false
                    // no rows are added.
                    var xDocument = System.Xml.Linq.XElement.Parse((string) Clipboard.GetData(GetCopyPasteFormat()));
                    if (copyPasteFormat.Load(xDocument, TableBaseViewModel.DataTable))
                    {
                        // All pasted rows are added inside one transaction.
                        using (new TransactionUnit(TransactionId.PasteNewItemsInTables))
                        {
                            foreach (var item in copyPasteFormat.Items)
                            {
                                var newItem = TableBaseViewModel.CreateItem();
                                // CopyTo fills the new item, and its key is then overwritten, so
                                // each pasted row becomes a sub row of the first selected row
                                // whatever key it had when it was copied; the next free sub key is
                                // requested after the previous row has been added.
                                item.CopyTo(newItem, false);
                                newItem.Key =
                                    TableBaseViewModel.DataTable.GetNextFreeSubKey(firstSelectedItem.ItemViewModel.Key);
                                TableBaseViewModel.AddItem(newItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when the save item command was requested.
        /// </summary>
        private void OnSaveCommandExecute()
        {
            // The working text goes to the selected row, if any; edit mode ends and editing can
            // start again even when no row was selected.
            if (SelectedItem != null)
            {
                SetNewSintralCode(SelectedItem, SelectedSintral);
            }
            IsEditMode = false;
            CanStartSintralEdit = true;
        }

        /// <summary>
        /// Sets the new sintral code.
        /// </summary>
        /// <param name="itemToSet">The item to set.</param>
        /// <param name="newSintralCode">The new sintral code.</param>
        private void SetNewSintralCode(TableItemGlobalSintralFunctionCallWrapperViewModel itemToSet,
            string newSintralCode)
        {
            // The assignment and the region updates share one transaction, with
            // UpdateGlobalFunction called on each design region's data. The cast relies on the
            // constructor having received an ITableGlobalSintralFunctionCallViewModel.
            TransactionManagerHelper.UseTransaction(
                TransactionId.SetFunctionCallInTables, () =>
                {
                    itemToSet.ItemViewModel.InstructionCode = newSintralCode;

                    foreach (var regionViewModel in ((ITableGlobalSintralFunctionCallViewModel)TableBaseViewModel).PatternDataViewModel.DesignRegionViewModelCollection)
                    {
                        BusinessSintralFunctions.UpdateGlobalFunction(regionViewModel.RegionData);
                    }
                });
        }

        /// <summary>
        /// Called when the command to save the selected item was requested.
        /// </summary>
        private void OnSaveItemCommandExecute()
        {
            // The file receives SelectedSintral, the text in the editor, so text being edited is
            // written even if it was not yet saved to the row.
            var item = SelectedItem;
            if (item != null)
            {
                var saveFileDialog = new CommonSaveFileDialog();
                saveFileDialog.Filters.Add(new CommonFileDialogFilter(TranslationManager.Translation["Tables_CommonSaveFileDialog_DialogFilterSintral"].ToString(), ".sin"));
                saveFileDialog.DefaultDirectory = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();
                // The row's Name is offered as the default file name, matching the name the load
                // command takes from the file.
                saveFileDialog.DefaultFileName = item.Name;
                if(saveFileDialog.ShowDialog() == CommonFileDialogResult.Cancel) return;
                // ".sin" is added to the chosen name unless it already ends with the extension.
                var fileName = saveFileDialog.FileName;
                if (!fileName.EndsWith(".sin", StringComparison.OrdinalIgnoreCase))
                {
                    fileName += ".sin";
                }
                // An existing file with the same name is overwritten.
                var file = new System.IO.StreamWriter(fileName);
                file.Write(SelectedSintral);
                file.Close();
            }
        }

        private void OnSelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Cell selection changes take the same path as row selection changes.
            OnSelectionChanged();
        }

        private void OnSelectedItemChanged(object sender, EventArgs e)
        {
            OnSelectionChanged();
        }

        private void OnSelectionChanged()
        {
            // While editing, SelectedItem still points at the previously selected row, so Yes
            // saves the text into that row and No reloads its stored code; only afterwards does
            // UpdateSelectedItem switch to the new selection. When no message box instance is
            // resolved, edit mode stays on and the update below still replaces SelectedSintral.
            if (IsEditMode)
            {
                var messageBox = DependencyInjectionFactory.GetInstance<ILanvemexMessageBox>();
                if (messageBox != null)
                {
                    var informationHeader = Translation["Table_Sintral_MsgBox_ShouldSave_Title"].ToString();
                    var text = Translation["Table_Sintral_MsgBox_ShouldSave_Text"].ToString();
                    var result = messageBox.Show(text, informationHeader, MessageBoxButton.YesNo,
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
            UpdateSelectedItem();
        }

        /// <summary>
        /// Called when the command for starting to edit the sintral was requested.
        /// </summary>
        private void OnStartEditCommandExecute()
        {
            // Switches the editor to edit mode and disables starting a second edit until save or
            // cancel.
            IsEditMode = true;
            CanStartSintralEdit = false;
        }

        /// <summary>
        /// Clears the working text and the selection; with the default argument editing is
        /// disabled, and every call here uses that default.
        /// </summary>
        private void ResetSelectedItem(bool disable = true)
        {
            SelectedSintral = string.Empty;
            SelectedItem = null;
            CanStartSintralEdit = !disable;
        }

        /// <summary>
        /// Sets the selected item.
        /// </summary>
        /// <param name="item">The item.</param>
        private void SetSelectedItem(TableItemGlobalSintralFunctionCallWrapperViewModel item)
        {
            // A null item, which includes a selected row that is not a wrapper because of the "as"
            // cast, leaves the previous selection and text unchanged.
            if (item != null)
            {
                SelectedSintral = item.ItemViewModel.InstructionCode;
                SelectedItem = item;
                CanStartSintralEdit = true;
            }
        }

        /// <summary>
        /// A row selection of exactly one item selects it and more than one clears the selection.
        /// Without a selected row, the selected cells are grouped by their row: three cells in one
        /// row select that row, cells in two rows clear it. No selection at all also clears it.
        /// </summary>
        private void UpdateSelectedItem()
        {
            if (DataGridControl != null)
            {
                if (DataGridControl.SelectedItem != null)
                {
                    if (DataGridControl.SelectedItems.Count == 1)
                    {
                        SetSelectedItem(DataGridControl.SelectedItem as TableItemGlobalSintralFunctionCallWrapperViewModel);
                    }
                    else
                    {
                        ResetSelectedItem();
                    }
                }
                else if (DataGridControl.SelectedCells.Count > 0)
                {
                    var selectedItems =
                        DataGridControl.SelectedCells.GroupBy(cell => cell.Item).Select(res => res.Key).ToList();
                    if (selectedItems.Count == 1)
                    {
                        SetSelectedItem(selectedItems.First() as TableItemGlobalSintralFunctionCallWrapperViewModel);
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
}
