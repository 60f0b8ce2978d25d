/*
 * Keeps the row range mark table's items for a WPF data grid and shows them through a
 * ListCollectionView that is sorted by MainIndex, then SubIndex, and filtered by the selected item
 * type. A sub item's type is taken from the group item with the same MainIndex, so each sub item
 * appears under its group's type. Changing SelectedItemType saves the current position for the old
 * type, swaps the filter and restores the position saved for the new type. The add, add group, add
 * sub item and paste commands create entries through TableBaseViewModel.CreateItem and hand them
 * to AddItem.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.Tables.Resources;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Linq;

namespace Lanvemex.Components.UI.Tables {
    /// <summary>
    /// Binds the row range mark table's item references, item view models and wrapper view models
    /// to the shared table base control logic.
    /// </summary>
    [HelpTopic(HelpTopicId.TableControl_RowRangeMark)]
    public class TableRowRangeMarkControlViewModel : TableBaseControlViewModel<ITableRefRowRangeMark,ITableItemRefRowRangeMark, ITableItemRowRangeMarkViewModel, TableItemRowRangeMarkWrapperViewModel> {
        /// <summary>
        /// Identifies the grid columns, listed in the same order in which CreateColumns adds them.
        /// </summary>
        private enum RowRangeMarkColumns {
            /// <summary>Defines the column containing the key.</summary>
            Key,
            /// <summary>Defines the column containing the 'global' attribute.</summary>
            IsInGlobalStatus,
            /// <summary>Defines the column containing the colors.</summary>
            ColorPicker,
            /// <summary>Defines the column containing the description.</summary>
            Description,
            /// <summary>Defines the column containing the empty item possible flag.</summary>
            IsEmptyItemPossible
        }
        /// <summary>
        /// Starts as SystemNumber to match the filter the constructor sets up first.
        /// </summary>
        private TableItemRowRangeMarkType selectedItemType = TableItemRowRangeMarkType.SystemNumber;

        public TableRowRangeMarkControlViewModel(ITableRowRangeMarkViewModel tableBaseViewModel)
            : base(tableBaseViewModel) {
            // IsTemplateEditor stays false unless the presenter is IPatternData and carries an
            // "IsTemplateEditor" custom metadata entry.
            CustomMetaData isTemplateEditor = (this.TableBaseViewModel.DataTable.Presenter as IPatternData)?.MetaData.GetCustomMetaData("IsTemplateEditor");
            if (isTemplateEditor != null)
                this.IsTemplateEditor = (bool)isTemplateEditor.Value;
            // The view is built over the wrapper collection, and its filter matches the initial
            // SystemNumber selection.
            this.ListCollectionView = new ListCollectionView(this.InternalItems);
            this.ListCollectionView.Filter = this.ItemsFilterSystemNumber;

            // Sorting by MainIndex and then SubIndex keeps the rows that share a main index
            // together, ordered by sub index.
            this.ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => this.DummyItem.ItemViewModel.MainIndex), ListSortDirection.Ascending));
            this.ListCollectionView.SortDescriptions.Add(new SortDescription(Property.NameOf(() => this.DummyItem.ItemViewModel.SubIndex), ListSortDirection.Ascending));
            this.AddSubItemCommand = new ActionCommand<IList>(this.OnAddSubItemCommandExecute, this.OnAddSubItemCommandCanExecute);
            this.PasteAsNewSubItemCommand = new ActionCommand<IList>(this.OnPasteAsNewSubItemCommandExecute, this.OnPasteAsNewSubItemCommandCanExecute);
            this.AddGroupItemCommand = new ActionCommand(this.OnAddGroupItemCommandExecute, this.OnAddGroupItemCommandCanExecute);
            // Replays the items that already exist as one Add notification, so they are wrapped
            // the same way as later additions.
            this.OnTableBaseItemsChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, this.TableBaseViewModel.Items));
            // Columns are built last, after the items and the commands exist.
            this.CreateColumns();
        }

        /// <summary>
        /// Gets the add group item command.
        /// </summary>
        /// <value>
        /// The add group item command.
        /// </value>
        public ActionCommand AddGroupItemCommand { get; }

        /// <summary>
        /// This commands adds a new sub item to the view.
        /// </summary>
        public ActionCommand<IList> AddSubItemCommand { get; }

        /// <summary>
        /// Grid this view model drives. RestoreSelectedIndex uses it to scroll the restored row
        /// into view.
        /// </summary>
        private TableDataGridBase dataGridControl;

        public TableDataGridBase DataGridControl {
            get { return dataGridControl; }
            set {
                // The delete preview handler is attached only when a different, non-null grid is
                // assigned.
                if (!object.Equals(this.DataGridControl, value)) {
                    dataGridControl = value;
                    if (dataGridControl != null)
                        dataGridControl.PreviewDeleteItems = PreviewDeleteItems;
                }
            }
        }

        /// <summary>Gets a value indicating whether 'knit without yarn definition' is allowed.</summary>
        public bool IsKwEnabled => AccessSecurity.IsRightGranted(SecurityRights.Kw);
        /// <summary>Gets a <see cref="ListCollectionView"/> over the view model items of this view model.</summary>
        public ListCollectionView ListCollectionView { get; }
        /// <summary>Gets the paste as new sub item command.</summary>
        /// <value>
        /// The paste as new sub item command.
        /// </value>
        public ActionCommand<IList> PasteAsNewSubItemCommand { get; }

        /// <summary>
        /// Selects which group of mark types the grid shows. Each of the four handled types keeps
        /// its own remembered row position.
        /// </summary>
        public TableItemRowRangeMarkType SelectedItemType {
            get {
                return selectedItemType;
            }
            set {
                if (SelectedItemType != value) {
                    // Saving has to happen before the assignment, because SaveLastSelectedIndex
                    // files the position under the type that is still current.
                    SaveLastSelectedIndex();
                    selectedItemType = value;
                    // Any type other than these four leaves the previous filter in place, and
                    // RestoreSelectedIndex then moves to position 0.
                    switch (SelectedItemType) {
                        case TableItemRowRangeMarkType.SystemNumber:
                            this.ListCollectionView.Filter = this.ItemsFilterSystemNumber;
                            break;
                        case TableItemRowRangeMarkType.BeforeStartYarnCarrier:
                            this.ListCollectionView.Filter = this.ItemsFilterBeforeStartYarnCarrier;
                            break;
                        case TableItemRowRangeMarkType.FastBindOff:
                            this.ListCollectionView.Filter = this.ItemsFilterFastBindOff;
                            break;
                        case TableItemRowRangeMarkType.Doubling:
                            this.ListCollectionView.Filter = this.ItemsFilterDoubling;
                            break;
                    }
                    // Example: switching from SystemNumber at position 3 to Doubling stores 3 for
                    // SystemNumber, then moves to Doubling's saved position, which is 0 the first
                    // time.
                    RestoreSelectedIndex();
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Builds the five columns once, from the constructor. Their binding paths are relative to
        /// the wrapper view model.
        /// </summary>
        internal sealed override void CreateColumns() {
            // The key is read-only here, and its visibility follows IsKeyColumnShown.
            ColumnsSource.Add(new TextColumnPropertyWrapper(RowRangeMarkColumns.Key) {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Key),
                CellProperties = {
                    CanUserEdit = false
                },
                ColumnProperties = {
                    LocalizedName = "KEY",
                    TranslationToolTipKey = "Key",
                    IsAvailableInHeaderContextMenu = false,
                    IsVisible = IsKeyColumnShown
                }
            });

            // The global status checkbox is shown and enabled only on sub item rows.
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(RowRangeMarkColumns.IsInGlobalStatus) {
                Binding = Property.NameOf(() => DummyItem.IsInGlobalStatus),
                IconResource = "GsAttributeBoth16",
                CellProperties = {
                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.ItemViewModel.IsSubItem),
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.ItemViewModel.IsSubItem),
                },
                ColumnProperties = {
                    CanUserResize = false,
                    CanUserSort = false,
                    CanCopyContent = false,
                    HeaderIconResource = "GsAttributeBoth16",
                    TranslationToolTipKey = "GlobalStateFrontRearTooltipTables",
                    IsAvailableInHeaderContextMenu = false,
                }
            });

            // The color picker cell is also limited to sub item rows and has a fixed width of 34.
            ColumnsSource.Add(new PopupButtonColumnPropertyWrapper(RowRangeMarkColumns.ColorPicker) {
                Binding = string.Empty,
                CustomDataTemplateRef = PopupButtonResource.ColorMeasurementTableDataTemplate,
                PopupTemplateRef = PopupButtonResource.ColorPickerParameterPopupDataTemplate,
                PopupContentBindingPath = string.Empty,
                CellProperties = {
                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.ItemViewModel.IsSubItem),
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.ItemViewModel.IsSubItem),
                },
                ColumnProperties = {
                   IsAvailableInHeaderContextMenu = false,
                   CanUserResize = false,
                   TranslationToolTipKey = "ColorTooltipTables",
                   Width = new DataGridLength(34)
                }
            });

            // Description is the only column given the group header text style.
            ColumnsSource.Add(new TextColumnPropertyWrapper(RowRangeMarkColumns.Description) {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.Description),
                TextBlockStyle = "GroupHeaderTextBlockStyle",
                ColumnProperties = {
                    TranslationKey = "DescriptionHeaderTables",
                    TranslationToolTipKey = "DescriptionTooltipTables"
                }
            });

            // The empty item flag appears only on group rows and can be edited only where
            // CanEditEmptyItem allows it.
            ColumnsSource.Add(new CheckBoxColumnPropertyWrapper(RowRangeMarkColumns.IsEmptyItemPossible) {
                Binding = Property.NameOf(() => DummyItem.ItemViewModel.IsEmptyItemPossible),
                CellProperties = {
                    IsVisibleBindingPath = Property.NameOf(() => DummyItem.IsGroupItem),
                    IsEnabledBindingPath = Property.NameOf(() => DummyItem.CanEditEmptyItem),
                },
                ColumnProperties = {
                    CanUserResize = false,
                    CanUserSort = true,
                    TranslationKey = "Table_RowRangeMark_Column_IsEmptyItemPossible",
                    TranslationToolTipKey = "Table_RowRangeMark_Column_IsEmptyItemPossible_ToolTip"
                }
            });
        }

        /// <summary>
        /// Gets the value indicating whether the row range control is opened as a template
        /// editor.
        /// </summary>
        public bool IsTemplateEditor { get; }

        /// <summary>
        /// Pasting over an existing row copies only the description and color. The target keeps its
        /// own key and type.
        /// </summary>
        protected override void CopyDataItemToItem(ITableItemRefRowRangeMark clipboardItem, TableItemRowRangeMarkWrapperViewModel wrapperItem) {
            wrapperItem.ItemViewModel.Description = clipboardItem.Description;
            wrapperItem.ItemViewModel.ItemColor = clipboardItem.ItemColor;
        }

        /// <summary>
        /// Clipboard format name used both to test for data and to read it in the paste as new sub
        /// item command.
        /// </summary>
        protected override string GetCopyPasteFormat() => "TableRowRangeMarkIndex";

        /// <summary>
        /// Returns every wrapper as a new list, whether or not it passes the current type filter.
        /// </summary>
        protected override IList<TableItemRowRangeMarkWrapperViewModel> GetVisibleItems() => this.InternalItems.ToList();

        /// <summary>
        /// A plain added item gets no key and no IsUsedForSave flag here, unlike the items created
        /// by the group and sub item commands.
        /// </summary>
        protected override void OnAddItemCommandExecute() {
            ITableItemRefRowRangeMark newItem = this.TableBaseViewModel.CreateItem();
            this.TableBaseViewModel.AddItem(newItem);
        }

        protected override TableItemRowRangeMarkWrapperViewModel OnItemAdded(ITableItemRowRangeMarkViewModel newItem) => new TableItemRowRangeMarkWrapperViewModel(this, newItem);

        /// <summary>
        /// Removal is allowed only when every selected wrapper has type None. An empty selection
        /// also passes, because All is true on an empty sequence.
        /// </summary>
        protected override bool OnRemoveItemCommandCanExecute(IList items) => items.OfType<TableItemRowRangeMarkWrapperViewModel>().All(itm => itm.ItemViewModel.ItemType == TableItemRowRangeMarkType.None);

        protected override void SetParentToItem(TableItemRowRangeMarkWrapperViewModel newWrapper) => newWrapper.SetParent(this);

        #region Private methods

        /// <summary>
        /// Example: a sub item with MainIndex 4 whose group item is BeforeStartYarnCarrier is shown
        /// even if its own type differs. The group lookup scans InternalItems once for each
        /// filtered row.
        /// </summary>
        private bool ItemsFilterBeforeStartYarnCarrier(object o) {
            if (o is TableItemRowRangeMarkWrapperViewModel item) {
                ITableItemRowRangeMarkViewModel type = item.ItemViewModel;
                var group = this.InternalItems.FirstOrDefault(a => a.IsGroupItem && a.ItemViewModel.MainIndex == type.MainIndex);
                if (group != null)
                    type = group.ItemViewModel;
                // Comment items are grouped with the before-start yarn carrier view.
                return type.ItemType == TableItemRowRangeMarkType.BeforeStartYarnCarrier || type.ItemType == TableItemRowRangeMarkType.Comment;
            }
            return false;
        }

        /// <summary>
        /// Resolves the type through the row's group item, as the other filters do, and accepts
        /// only Doubling.
        /// </summary>
        private bool ItemsFilterDoubling(object o) {
            if (o is TableItemRowRangeMarkWrapperViewModel item) {
                ITableItemRowRangeMarkViewModel type = item.ItemViewModel;
                var group = this.InternalItems.FirstOrDefault(a => a.IsGroupItem && a.ItemViewModel.MainIndex == type.MainIndex);

                if (group != null)
                    type = group.ItemViewModel;

                return type.ItemType == TableItemRowRangeMarkType.Doubling;
            }
            return false;
        }

        /// <summary>
        /// Resolves the type through the row's group item and accepts only FastBindOff.
        /// </summary>
        private bool ItemsFilterFastBindOff(object o) {
            if (o is TableItemRowRangeMarkWrapperViewModel item) {
                ITableItemRowRangeMarkViewModel type = item.ItemViewModel;
                var group = this.InternalItems.FirstOrDefault(a => a.IsGroupItem && a.ItemViewModel.MainIndex == type.MainIndex);

                if (group != null)
                    type = group.ItemViewModel;

                return type.ItemType == TableItemRowRangeMarkType.FastBindOff;
            }
            return false;
        }

        /// <summary>
        /// Unlike the other filters, a group row here is judged by its own type, and only non-group
        /// rows look up their group.
        /// </summary>
        private bool ItemsFilterSystemNumber(object o) {
            if (o is TableItemRowRangeMarkWrapperViewModel item) {
                ITableItemRowRangeMarkViewModel type = item.ItemViewModel;
                if (!item.IsGroupItem) {
                    var group = this.InternalItems.FirstOrDefault(a => a.IsGroupItem && a.ItemViewModel.MainIndex == type.MainIndex);

                    if (group != null)
                        type = group.ItemViewModel;
                }
                // The default view collects five types, including None, which is the type the add
                // sub item and remove commands require outside template editing.
                return type.ItemType == TableItemRowRangeMarkType.SystemNumber || type.ItemType == TableItemRowRangeMarkType.Technique || type.ItemType == TableItemRowRangeMarkType.StitchList || type.ItemType == TableItemRowRangeMarkType.None || type.ItemType == TableItemRowRangeMarkType.Ink;

            }
            return false;
        }

        /// <summary>
        /// Called when the add group item command can execute check.
        /// </summary>
        private bool OnAddGroupItemCommandCanExecute(object obj) => this.SelectedItemType == TableItemRowRangeMarkType.SystemNumber;

        /// <summary>
        /// Called when the add group item command is executed.
        /// </summary>
        private void OnAddGroupItemCommandExecute() {
            // The sub key is derived from the group's new main key before either item is added,
            // and the group is added first.
            ITableItemRefRowRangeMark newItemGroup = this.TableBaseViewModel.CreateItem();
            newItemGroup.Key = this.TableBaseViewModel.DataTable.GetNextFreeMainKey();
            newItemGroup.IsUsedForSave = true;

            ITableItemRefRowRangeMark newItem = this.TableBaseViewModel.CreateItem();
            newItem.IsUsedForSave = true;
            newItem.Key = this.TableBaseViewModel.DataTable.GetNextFreeSubKey(newItemGroup.Key);
            this.TableBaseViewModel.AddItem(newItemGroup);
            this.TableBaseViewModel.AddItem(newItem);
        }

        /// <summary>
        /// Called when the add sub item command can execute check.
        /// </summary>
        private bool OnAddSubItemCommandCanExecute(IList parameter) {
            // In template editing, any selected wrapper is enough.
            if (IsTemplateEditor) {
                return parameter.OfType<TableItemRowRangeMarkWrapperViewModel>().Any();
            } else {
                // Otherwise every selected wrapper must have type None. An empty selection passes
                // this check, but the execute method then adds nothing.
                return parameter.OfType<TableItemRowRangeMarkWrapperViewModel>().ToList().All(itm => itm.ItemViewModel.ItemType == TableItemRowRangeMarkType.None);
            }
        }

        /// <summary>
        /// Called when the add sub item command is executed.
        /// </summary>
        private void OnAddSubItemCommandExecute(IList parameter) {
            // Only the first selected wrapper counts, and the new item's key is the next free sub
            // key under that wrapper's key.
            TableItemRowRangeMarkWrapperViewModel item = parameter.OfType<TableItemRowRangeMarkWrapperViewModel>().FirstOrDefault();
            if (item != null) {
                ITableItemRefRowRangeMark newItem = this.TableBaseViewModel.CreateItem();

                newItem.IsUsedForSave = true;
                newItem.Key = this.TableBaseViewModel.DataTable.GetNextFreeSubKey(item.ItemViewModel.Key);
                this.TableBaseViewModel.AddItem(newItem);
            }
        }

        /// <summary>
        /// Called when the paste as new sub item command can execute check.
        /// </summary>
        private bool OnPasteAsNewSubItemCommandCanExecute(IList parameter) => Clipboard.ContainsData(GetCopyPasteFormat()) && parameter.OfType<TableItemRowRangeMarkWrapperViewModel>().Any();

        /// <summary>
        /// Called when the paste as new sub item command is executed.
        /// </summary>
        private void OnPasteAsNewSubItemCommandExecute(IList parameter) {
            // Each item pasted from the clipboard becomes a new sub item under the first selected
            // wrapper.
            TableItemRowRangeMarkWrapperViewModel item = parameter.OfType<TableItemRowRangeMarkWrapperViewModel>().FirstOrDefault();
            if (item != null) {
                CopyPasteFormat<ITableItemRefRowRangeMark> copyFormat = null;
                // The clipboard is checked again because its contents can change between the
                // can-execute check and execution.
                if (Clipboard.ContainsData(GetCopyPasteFormat())) {
                    copyFormat = new CopyPasteFormat<ITableItemRefRowRangeMark>(WrapperType.MainItem);
                }

                if (copyFormat != null) {
                    // The clipboard data is read as a string of XML and loaded against the table,
                    // and nothing is added if Load reports failure.
                    XElement element = XElement.Parse(Clipboard.GetData(GetCopyPasteFormat()) as string);
                    if (copyFormat.Load(element, this.TableBaseViewModel.DataTable)) {
                        // All additions run inside one transaction unit.
                        using (new TransactionUnit(TransactionId.EditorInitialized, true)) {
                            foreach (ITableItemRefRowRangeMark baseItem in copyFormat.Items) {
                                ITableItemRefRowRangeMark newItem = this.TableBaseViewModel.CreateItem();
                                // Copies the pasted item's data into a fresh item, then replaces
                                // the key so the new item sits under the selected row.
                                baseItem.CopyTo(newItem, false);

                                newItem.Key = this.TableBaseViewModel.DataTable.GetNextFreeSubKey(item.ItemViewModel.Key);
                                this.TableBaseViewModel.AddItem(newItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saved current positions, one for each item type the SelectedItemType setter handles.
        /// Each starts at 0, so the first visit to a type selects its first row.
        /// </summary>
        private int selectedIndexBeforeStartYarnCarrier = 0;
        private int selectedIndexDoubling = 0;
        private int selectedIndexFastBindOff = 0;
        private int selectedIndexSystemNumber = 0;

        /// <summary>
        /// Moves the view to the position remembered for the newly selected type and scrolls that
        /// row into view.
        /// </summary>
        private void RestoreSelectedIndex() {
            if (this.ListCollectionView != null) {
                // Refresh must come first, so the new filter is applied before any position is
                // set.
                this.ListCollectionView.Refresh();

                int index = 0;
                switch (this.SelectedItemType) {
                    case TableItemRowRangeMarkType.SystemNumber:
                        index = this.selectedIndexSystemNumber;
                        break;
                    case TableItemRowRangeMarkType.BeforeStartYarnCarrier:
                        index = this.selectedIndexBeforeStartYarnCarrier;
                        break;
                    case TableItemRowRangeMarkType.FastBindOff:
                        index = this.selectedIndexFastBindOff;
                        break;
                    case TableItemRowRangeMarkType.Doubling:
                        index = this.selectedIndexDoubling;
                        break;
                }

                // A saved value of -1, from having no current item, leaves the view before the
                // first row with no current item, so no scrolling happens.
                this.ListCollectionView.MoveCurrentToPosition(index);
                if (this.DataGridControl != null && this.ListCollectionView.CurrentItem != null) {
                    this.DataGridControl.ScrollIntoView(this.ListCollectionView.CurrentItem);
                }
            }
        }

        /// <summary>
        /// Records the current row's position in the filtered view under the type that is still
        /// selected. Types outside the four handled ones store nothing.
        /// </summary>
        private void SaveLastSelectedIndex() {
            if (this.ListCollectionView != null) {
                switch (this.SelectedItemType) {
                    case TableItemRowRangeMarkType.SystemNumber:
                        this.selectedIndexSystemNumber = this.ListCollectionView.IndexOf(this.ListCollectionView.CurrentItem);
                        break;
                    case TableItemRowRangeMarkType.BeforeStartYarnCarrier:
                        this.selectedIndexBeforeStartYarnCarrier = this.ListCollectionView.IndexOf(this.ListCollectionView.CurrentItem);
                        break;
                    case TableItemRowRangeMarkType.FastBindOff:
                        this.selectedIndexFastBindOff = this.ListCollectionView.IndexOf(this.ListCollectionView.CurrentItem);
                        break;
                    case TableItemRowRangeMarkType.Doubling:
                        this.selectedIndexDoubling = this.ListCollectionView.IndexOf(this.ListCollectionView.CurrentItem);
                        break;
                }
            }
        }
        #endregion
    }
}
