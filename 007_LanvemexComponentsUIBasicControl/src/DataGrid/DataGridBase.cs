using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Linq;

using JetBrains.Annotations;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.CommonResources.Behavior;
using Lanvemex.Components.UI.CommonResources.Converter;
using Lanvemex.Components.UI.CommonResources.Helpers;
using Lanvemex.Components.UI.Helpers;
using Lanvemex.Translation;

using Brushes = System.Windows.Media.Brushes;
using Control = System.Windows.Controls.Control;
using DataGrid = System.Windows.Controls.DataGrid;
using DataGridBeginningEditEventArgs = System.Windows.Controls.DataGridBeginningEditEventArgs;
using DataGridCell = System.Windows.Controls.DataGridCell;
using DataGridCellInfo = System.Windows.Controls.DataGridCellInfo;
using DataGridCellsPanel = System.Windows.Controls.DataGridCellsPanel;
using DataGridCellsPresenter = System.Windows.Controls.Primitives.DataGridCellsPresenter;
using DataGridClipboardCopyMode = System.Windows.Controls.DataGridClipboardCopyMode;
using DataGridColumnHeader = System.Windows.Controls.Primitives.DataGridColumnHeader;
using DataGridLength = System.Windows.Controls.DataGridLength;
using DataGridLengthUnitType = System.Windows.Controls.DataGridLengthUnitType;
using DataGridRow = System.Windows.Controls.DataGridRow;
using DataGridRowEventArgs = System.Windows.Controls.DataGridRowEventArgs;
using DataGridRowHeader = System.Windows.Controls.Primitives.DataGridRowHeader;
using DataGridSelectionUnit = System.Windows.Controls.DataGridSelectionUnit;
using DataGridSortingEventArgs = System.Windows.Controls.DataGridSortingEventArgs;
using DependencyObject = System.Windows.DependencyObject;
using DependencyProperty = System.Windows.DependencyProperty;
using DependencyPropertyChangedEventArgs = System.Windows.DependencyPropertyChangedEventArgs;
using IInputElement = System.Windows.IInputElement;
using ModifierKeys = System.Windows.Input.ModifierKeys;
using MouseButton = System.Windows.Input.MouseButton;
using MouseButtonEventArgs = System.Windows.Input.MouseButtonEventArgs;
using NumberFormatInfo = System.Globalization.NumberFormatInfo;
using NumberStyles = System.Globalization.NumberStyles;
using Style = System.Windows.Style;
using TextBox = System.Windows.Controls.TextBox;
using UIElement = System.Windows.UIElement;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    /// <summary>
    /// The static constructor overrides the default style key, so the control uses a style keyed to
    /// DataGridBase rather than the plain DataGrid style. The instance constructor switches off the
    /// built-in clipboard copy and selects cells or rows by header, so the copy, cut and paste
    /// logic in this class replaces the framework's own.
    /// </summary>
    public class DataGridBase : System.Windows.Controls.DataGrid
    {
        /// <summary>
        /// Read only by the cut command's CanExecute. With the default true, Cut is offered
        /// whenever the grid is asked, and the copy step inside cut still applies its own checks.
        /// </summary>
        public static readonly DependencyProperty CanExecuteCellCopyPasteProperty = DependencyProperty.Register("CanExecuteCellCopyPaste", typeof(bool), typeof(DataGridBase), new PropertyMetadata(true));

        /// <summary>
        /// Consulted by OnCopyCommandCanExecute whenever a row is selected (SelectedItem is not
        /// null). In that case it alone decides whether Copy is available, and the per-cell
        /// CanCopyContent checks are not run.
        /// </summary>
        public static readonly DependencyProperty CanExecuteRowCopyPasteProperty = DependencyProperty.Register("CanExecuteRowCopyPaste", typeof(bool), typeof(DataGridBase), new PropertyMetadata(true));

        /// <summary>
        /// The default converter instance is created once in the metadata, so every grid that does
        /// not set its own converter shares that same object. PasteContent writes nothing when this
        /// property is null.
        /// </summary>
        public static readonly DependencyProperty PasteConverterProperty = DependencyProperty.Register("PasteConverter", typeof(DefaultPasteConverter), typeof(DataGridBase), new PropertyMetadata(new DefaultPasteConverter()));

        public static readonly DependencyProperty CellSelectionContextMenuProperty = DependencyProperty.Register("CellSelectionContextMenu", typeof(ContextMenu), typeof(DataGridBase), new PropertyMetadata(null));

        /// <summary>
        /// A column header's context menu opens only when the header's DisplayIndex is greater than
        /// this value. With the default 0, right-clicking the first displayed column header clears
        /// the grid's ContextMenu instead of showing ColumnSelectionContextMenu.
        /// </summary>
        public static readonly DependencyProperty ColumnIndexSelectionContextMenuOpenProperty = DependencyProperty.Register("ColumnIndexSelectionContextMenuOpen", typeof(int), typeof(DataGridBase), new PropertyMetadata(0));

        public static readonly DependencyProperty ColumnSelectionContextMenuProperty = DependencyProperty.Register("ColumnSelectionContextMenu", typeof(ContextMenu), typeof(DataGridBase), new PropertyMetadata(null));

        /// <summary>
        /// Assigning a collection rebuilds all columns. Later Add, Remove and Reset notifications
        /// on the same collection are applied incrementally through OnColumnSourceChanged.
        /// </summary>
        public static readonly DependencyProperty ColumnsSourceProperty = DependencyProperty.Register("ColumnsSource", typeof(ObservableCollection<NewColumnPropertyWrapper>), typeof(DataGridBase), new UIPropertyMetadata(null, OnColumnsSourceChanged));

        public static readonly DependencyProperty DefaultItemProperty = DependencyProperty.Register("DefaultItem", typeof(object), typeof(DataGridBase), new PropertyMetadata(null));

        /// <summary>
        /// Setting a non-null command attaches the static row drag handlers to this grid, and
        /// setting null detaches them. The command receives a DropParameter built from the dragged
        /// item and the item of the row it was dropped on.
        /// </summary>
        public static readonly DependencyProperty DropRowProperty = DependencyProperty.Register("DropRow", typeof(ICommand), typeof(DataGridBase), new UIPropertyMetadata(null, OnDropRowChanged));

        /// <summary>
        /// The default collection is the metadata default, so it is the same object for every grid
        /// that does not assign its own. While it stays empty, the grid itself is the only valid
        /// target for row drops.
        /// </summary>
        public static readonly DependencyProperty DropTargetsProperty = DependencyProperty.Register("DropTargets", typeof(Collection<UIElement>), typeof(DataGridBase), new UIPropertyMetadata(new Collection<UIElement>()));

        /// <summary>
        /// Turning this on sets RowHeight to NaN so rows size to their content. Turning it off
        /// again leaves RowHeight unchanged.
        /// </summary>
        public static readonly DependencyProperty IsDynamicRowHeightProperty = DependencyProperty.Register("IsDynamicRowHeight", typeof(bool), typeof(DataGridBase), new UIPropertyMetadata(false, OnDynamicRowHeightChange));

        public static readonly DependencyProperty IsHideContentProperty = DependencyProperty.Register("IsHideContent", typeof(bool), typeof(DataGridBase), new UIPropertyMetadata(false));

        /// <summary>
        /// This property, RowToolTipBindingPath and SubLineBindingPath share one callback that
        /// rebuilds the whole row style from all three. Changing any one of them keeps the other
        /// two bindings in place.
        /// </summary>
        public static readonly DependencyProperty IsSelectedBindingPathProperty = DependencyProperty.Register("IsSelectedBindingPath", typeof(string), typeof(DataGridBase), new PropertyMetadata(null, OnRowStyleDependencyPropertyChanged));

        /// <summary>
        /// When set, the row header shows this item property, and OnLoadingRow no longer writes row
        /// numbers into the headers.
        /// </summary>
        public static readonly DependencyProperty RowHeaderContentBindingPathProperty = DependencyProperty.Register("RowHeaderContentBindingPath", typeof(string), typeof(DataGridBase), new PropertyMetadata(null, OnRowHeaderContentBindingPathChange));

        /// <summary>
        /// Offset added to the zero-based row index when ShowRowHeaderNumbers is on. With the
        /// default 1, the first row shows 1 and the fifth row shows 5.
        /// </summary>
        public static readonly DependencyProperty RowHeaderStartNumberProperty = DependencyProperty.Register("RowHeaderStartNumber", typeof(int), typeof(DataGridBase), new UIPropertyMetadata(1));

        public static readonly DependencyProperty RowSelectionContextMenuProperty = DependencyProperty.Register("RowSelectionContextMenu", typeof(ContextMenu), typeof(DataGridBase), new PropertyMetadata(null));

        public static readonly DependencyProperty RowToolTipBindingPathProperty = DependencyProperty.Register("RowToolTipBindingPath", typeof(string), typeof(DataGridBase), new PropertyMetadata(null, OnRowStyleDependencyPropertyChanged));

        public static readonly DependencyProperty SelectionContextMenuDataContextProperty = DependencyProperty.Register("SelectionContextMenuDataContext", typeof(object), typeof(DataGridBase), new PropertyMetadata(null));

        /// <summary>
        /// Also switched on automatically by GetColumnHeaderProperties as soon as any column
        /// defines a group header name. Nothing in this class switches it back off.
        /// </summary>
        public static readonly DependencyProperty ShowColumnGroupNamesProperty = DependencyProperty.Register("ShowColumnGroupNames", typeof(bool), typeof(DataGridBase), new PropertyMetadata(false));

        /// <summary>
        /// Enables the extra default row built from DefaultCell instances. Keyboard navigation can
        /// wrap into that row, and its cells are unselected whenever the normal cell selection
        /// changes.
        /// </summary>
        public static readonly DependencyProperty ShowDefaultRowProperty = DependencyProperty.Register("ShowDefaultRow", typeof(bool), typeof(DataGridBase), new PropertyMetadata(false));

        /// <summary>
        /// Numbers the rows from the bottom: the header becomes Items.Count minus the row index. If
        /// both numbering modes are on, OnLoadingRow applies this one last, so it wins.
        /// </summary>
        public static readonly DependencyProperty ShowRowHeaderNumbersDownwardProperty = DependencyProperty.Register("ShowRowHeaderNumbersDownward", typeof(bool), typeof(DataGridBase), new UIPropertyMetadata(false));

        public static readonly DependencyProperty ShowRowHeaderNumbersProperty = DependencyProperty.Register("ShowRowHeaderNumbers", typeof(bool), typeof(DataGridBase), new UIPropertyMetadata(false));

        /// <summary>
        /// Called by OnExecutedDelete with the selected items and true. The list it returns is what
        /// actually gets deleted, so a handler can filter the list or cancel by returning an empty
        /// one.
        /// </summary>
        public static readonly DependencyProperty PreviewDeleteItemsProperty = DependencyProperty.Register("PreviewDeleteItems", typeof(Func<IList, bool, IList>), typeof(DataGridBase), new PropertyMetadata(null));

        /// <summary>
        /// When set, OnExecutedDelete hands the item list to this function instead of removing the
        /// items from the collection view itself. The boolean result is not read.
        /// </summary>
        public static readonly DependencyProperty DeleteItemsFunctionProperty = DependencyProperty.Register("DeleteItemsFunction", typeof(Func<IList, bool>), typeof(DataGridBase), new PropertyMetadata(null));

        /// <summary>
        /// Bound into the row style as the MelnoroProperties ShowDataGridRowAsSubline value of each
        /// row.
        /// </summary>
        public static readonly DependencyProperty SubLineBindingPathProperty = DependencyProperty.Register("SubLineBindingPath", typeof(string), typeof(DataGridBase), new PropertyMetadata(null, OnRowStyleDependencyPropertyChanged));

        /// <summary>
        /// Name of the private clipboard format. Copy writes a collection of DataGridClipboardInfo
        /// under this name, and paste only accepts data stored under it.
        /// </summary>
        private const string ClipboardFormat = "DataGridClipboardInfoCollection";

        /// <summary>
        /// Item of the row a dragged row was dropped on. OnDropRow sets it and
        /// OnDragDropRowMouseMove reads it once DoDragDrop returns. Because it is static, every
        /// grid instance shares it.
        /// </summary>
        private static IDragDropItem dropTargetItem;

        /// <summary>
        /// The dragged row's item as an IDragDropItem, or null when the item does not implement
        /// that interface. OnDragRow uses it to ask whether the row under the mouse accepts the
        /// drop. The field is static and shared by all instances.
        /// </summary>
        private static IDragDropItem dargTargetItem;

        /// <summary>
        /// Last row highlighted as a drop position. It is kept so the highlight can be cleared when
        /// the mouse moves on, leaves the grid or drops.
        /// </summary>
        private static DataGridRow oldRow;

        /// <summary>
        /// Row where the current drag started. OnDragRow and OnDropRow use it to find the source
        /// grid and to compare row indexes for the arrow direction.
        /// </summary>
        private static DataGridRow selectedRow;

        /// <summary>
        /// Columns registered for external drops, mapped to their declared drop type. OnDragColumn
        /// only checks whether a column is present here.
        /// </summary>
        private readonly Dictionary<DataGridColumn, Type> allowedDropTypesForColumns = new Dictionary<DataGridColumn, Type>();

        /// <summary>
        /// Central map from each generated DataGridColumn to the wrapper it was built from.
        /// Clipboard, edit, delete and translation code all read wrappers through it. Columns not
        /// created from ColumnsSource have no entry.
        /// </summary>
        private readonly Dictionary<DataGridColumn, NewColumnPropertyWrapper> columnHash = new Dictionary<DataGridColumn, NewColumnPropertyWrapper>();

        /// <summary>
        /// Drop command for each column that allows drops. It is run by OnDropColumn with the
        /// dropped data and the row item.
        /// </summary>
        private readonly Dictionary<DataGridColumn, ICommand> registeredColumnCommands = new Dictionary<DataGridColumn, ICommand>();

        /// <summary>
        /// Cell chosen by Tab navigation before the current edit is committed.
        /// OnSelectedCellsChanged selects it once the selection becomes empty and then clears this
        /// field.
        /// </summary>
        private DataGridCell cellToSelect;

        /// <summary>
        /// The grid's original ContextMenu, captured on the first PrepareContextMenu call. It is
        /// restored whenever no row, cell or column menu applies.
        /// </summary>
        private ContextMenu dataGridContextMenu;

        /// <summary>
        /// Display index of the column where a run of Tab presses started. A following Return can
        /// then land in that column of the next row, the way a spreadsheet moves after
        /// Tab-Tab-Enter.
        /// </summary>
        private int firstTabbedDisplayIndex;

        /// <summary>
        /// Row item where the current Tab run started, or null when no run is active. It is reset
        /// when a selection change adds and removes the same number of cells, and after a Return
        /// has used it.
        /// </summary>
        private object firstTabbedItem;

        /// <summary>
        /// Re-entrancy guard around BeginEdit calls made from inside OnBeginningEdit and
        /// OnPreviewKeyDown. BeginEdit raises BeginningEdit again, and this flag stops the nested
        /// call from starting another edit and refocusing.
        /// </summary>
        private bool ignoreNextEditChangeEvent;

        /// <summary>
        /// True between a left mouse button press and release on the grid. A row drag only starts
        /// on mouse move while this is set.
        /// </summary>
        private bool isDragging;

        /// <summary>
        /// Raised each time the ActualWidth of a column created from ColumnsSource changes. The
        /// event arguments carry the column.
        /// </summary>
        public event EventHandler<DataGridColumnWidthChangedEventArgs> ColumnWidthChanged;

        /// <summary>
        /// Entry point after the application language changes. The localized strings in the
        /// wrappers are recomputed first and only then pushed into the column headers, because the
        /// second step reads what the first one writes.
        /// </summary>
        public void TranslationChanged()
        {
            this.RefreshTranslations();
            this.SetColumnHeaderNamesToColumns();
        }

        /// <summary>
        /// Writes a user's column reorder back into the wrapper's Index, so code that reads the
        /// wrappers sees the current order.
        /// </summary>
        protected override void OnColumnDisplayIndexChanged(DataGridColumnEventArgs e)
        {
            base.OnColumnDisplayIndexChanged(e);

            DataGridHelper.GetColumnPropertyWrapper(e.Column, this).ColumnProperties.Index = e.Column.DisplayIndex;
        }

        /// <summary>
        /// Builds a binding to a property of the view model: the path is prefixed with DataContext
        /// and resolved on the nearest DataGridBase ancestor instead of on the row item.
        /// </summary>
        private static Binding BindingInViewModel(string bindingPath)
        {
            var binding = new Binding("DataContext." + bindingPath) { RelativeSource = new RelativeSource { Mode = RelativeSourceMode.FindAncestor, AncestorType = typeof(DataGridBase) } };

            return binding;
        }

        /// <summary>
        /// Returns null when neither path is set. If both are set, the view-model path is checked
        /// second and replaces the item-relative binding.
        /// </summary>
        private static Binding GetItemsSourceBinding(ComboBoxColumnPropertyWrapper column)
        {
            Binding res = null;

            if (!string.IsNullOrEmpty(column.ItemsSourceBindingPath))
            {
                res = new Binding(column.ItemsSourceBindingPath);
            }

            if (!string.IsNullOrEmpty(column.ItemsSourceBindingPathInVM))
            {
                res = BindingInViewModel(column.ItemsSourceBindingPathInVM ?? string.Empty);
            }

            return res;
        }

        /// <summary>
        /// Looks only in the application-wide resources. It returns null when the key is missing,
        /// and the cast throws if a resource exists under the key but has a different type.
        /// </summary>
        [CanBeNull]
        private static T GetResource<T>(string resource)
            where T : class
        {
            return (T)Application.Current.TryFindResource(resource);
        }

        /// <summary>
        /// Columns are added in ascending wrapper Index and then renumbered without gaps. For
        /// example, indexes 5, 2 and 9 are added in the order 2, 5, 9 and rewritten to 0, 1 and 2,
        /// so later display-index synchronisation starts from a dense range.
        /// </summary>
        private static void InitialColumns(DataGridBase grid, IEnumerable<NewColumnPropertyWrapper> columnList)
        {
            var index = 0;

            foreach (var column in columnList.OrderBy(column => column.ColumnProperties.Index).ToList())
            {
                column.ColumnProperties.Index = index;
                grid.AddColumn(column);
                index++;
            }
        }

        /// <summary>
        /// Rebuilds all columns whenever ColumnsSource is replaced. Existing columns and map
        /// entries are cleared first, so assigning null leaves an empty grid. Automatic column
        /// generation is switched off so the DataGrid does not add columns of its own.
        /// </summary>
        private static void OnColumnsSourceChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var grid = (DataGridBase)dependencyObject;

            grid.AutoGenerateColumns = false;
            grid.columnHash.Clear();

            grid.Columns.Clear();

            if ((eventArgs.NewValue == null) || (eventArgs.NewValue == DependencyProperty.UnsetValue))
            {
                return;
            }

            var newValue = eventArgs.NewValue as ObservableCollection<NewColumnPropertyWrapper>;

            var oldValue = eventArgs.OldValue as ObservableCollection<NewColumnPropertyWrapper>;

            if (oldValue != null)
            {
                // Unhooks the previous collection through the weak event manager, so its later
                // changes no longer reach this grid.
                WeakEventManager<ObservableCollection<NewColumnPropertyWrapper>, NotifyCollectionChangedEventArgs>.RemoveHandler(oldValue, "CollectionChanged", grid.OnColumnSourceChanged);
            }

            if (newValue != null)
            {
                // The handler is removed before it is added so that assigning the same collection
                // again still leaves exactly one subscription.
                WeakEventManager<ObservableCollection<NewColumnPropertyWrapper>, NotifyCollectionChangedEventArgs>.RemoveHandler(newValue, "CollectionChanged", grid.OnColumnSourceChanged);
                WeakEventManager<ObservableCollection<NewColumnPropertyWrapper>, NotifyCollectionChangedEventArgs>.AddHandler(newValue, "CollectionChanged", grid.OnColumnSourceChanged);

                InitialColumns(grid, newValue);
            }
        }

        /// <summary>
        /// Fills the wrapper's localized name, tooltip and header name from their translation keys.
        /// When ResourceString.ShowResource is true, the keys themselves are shown instead of the
        /// translated text. Any field without a key keeps its current value.
        /// </summary>
        private static void RefreshColumnTranslation(NewColumnPropertyWrapper column)
        {
            if (ResourceString.ShowResource)
            {
                column.ColumnProperties.LocalizedName = !string.IsNullOrEmpty(column.ColumnProperties.TranslationKey) ? column.ColumnProperties.TranslationKey : column.ColumnProperties.LocalizedName;
                column.ColumnProperties.LocalizedToolTip = !string.IsNullOrEmpty(column.ColumnProperties.TranslationToolTipKey) ? column.ColumnProperties.TranslationToolTipKey : column.ColumnProperties.LocalizedToolTip;
                column.ColumnProperties.LocalizedHeaderName = !string.IsNullOrEmpty(column.ColumnProperties.TranslationHeaderNameKey) ? column.ColumnProperties.TranslationHeaderNameKey : column.ColumnProperties.LocalizedHeaderName;
            }
            else
            {
                column.ColumnProperties.LocalizedName = !string.IsNullOrEmpty(column.ColumnProperties.TranslationKey) ? TranslationManager.Translation[column.ColumnProperties.TranslationKey].ToString() : column.ColumnProperties.LocalizedName;
                column.ColumnProperties.LocalizedToolTip = !string.IsNullOrEmpty(column.ColumnProperties.TranslationToolTipKey) ? TranslationManager.Translation[column.ColumnProperties.TranslationToolTipKey].ToString() : column.ColumnProperties.LocalizedToolTip;
                // The header name is looked up only when a header key exists at all. A null key
                // leaves LocalizedHeaderName untouched, and so does an empty one through the inner
                // check.
                if (column.ColumnProperties.TranslationHeaderNameKey != null)
                {
                    column.ColumnProperties.LocalizedHeaderName = !string.IsNullOrEmpty(column.ColumnProperties.TranslationHeaderNameKey) ? TranslationManager.Translation[column.ColumnProperties.TranslationHeaderNameKey].ToString() : column.ColumnProperties.LocalizedHeaderName;
                }
            }
        }

        /// <summary>
        /// Adds a TextBlock.TextAlignment setter that matches the cell's horizontal alignment. Left
        /// adds nothing because it is the default. Center and Right map directly, and Stretch adds
        /// a setter with TextAlignment.Left.
        /// </summary>
        private static void SetAlignment(ref Style cellStyle, HorizontalAlignment horizontalAlignment)
        {
            if (horizontalAlignment == HorizontalAlignment.Left)
            {
                return;
            }
            var textAlignment = TextAlignment.Left;
            switch (horizontalAlignment)
            {
                case HorizontalAlignment.Center:
                    textAlignment = TextAlignment.Center;
                    break;
                case HorizontalAlignment.Right:
                    textAlignment = TextAlignment.Right;
                    break;
                case HorizontalAlignment.Stretch:
                    break;
            }
            var textAlignmentSetter = new Setter(TextBlock.TextAlignmentProperty, textAlignment);
            cellStyle.Setters.Add(textAlignmentSetter);
        }

        /// <summary>
        /// Copies the number settings from the wrapper to the number column. Bound values come from
        /// paths on the row item, while fixed values come from the wrapper itself.
        /// </summary>
        private static void SetNumberColumnProperties(ref DataGridNumberControlColumn numberColumn, NumberColumnPropertyWrapper column)
        {
            var col = column;

            numberColumn.StringFormat = column.StringFormat;

            // When a default-value path exists, it is bound with PropertyChanged so the column
            // sees the value as soon as it changes. OnlyUseDefaultValueInEditMode is copied only
            // in this case.
            if (!string.IsNullOrEmpty(column.DefaultValueBindingPath))
            {
                var binding = new Binding(column.DefaultValueBindingPath)
                {
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                };
                numberColumn.DefaultValueBinding = binding;
                numberColumn.OnlyUseDefaultValueInEditMode = column.OnlyUseDefaultValueInEditMode;
            }

            if (!string.IsNullOrEmpty(col.ValidationErrorTextBindingPath))
            {
                numberColumn.ValidationErrorTextBinding = new Binding(col.ValidationErrorTextBindingPath);
            }

            // A bound validation takes over all remaining checks: the method returns at this
            // point, so minimum, maximum, null handling, custom validation, decimal places and
            // step size are not set for such a column.
            if (!string.IsNullOrEmpty(col.ValidationBindingPath))
            {
                numberColumn.ValidationBinding = new Binding(col.ValidationBindingPath);
                return;
            }

            if (!string.IsNullOrEmpty(col.MaxValueBindingPath))
            {
                numberColumn.MaximumBinding = new Binding(col.MaxValueBindingPath);
            }

            if (!string.IsNullOrEmpty(col.MinValueBindingPath))
            {
                numberColumn.MinimumBinding = new Binding(col.MinValueBindingPath);
            }

            // Fixed limits are assigned after the limit bindings. How the column combines the two
            // when both are given is decided by DataGridNumberControlColumn.
            if (col.MinValue != null)
            {
                numberColumn.Minimum = (double)col.MinValue;
            }

            if (col.MaxValue != null)
            {
                numberColumn.Maximum = (double)col.MaxValue;
            }

            // A nullability binding from the wrapper replaces the fixed CanBeNull flag, and only
            // one of the two is ever assigned.
            if (col.CanBeNullBinding != null)
            {
                numberColumn.CanBeNullBinding = col.CanBeNullBinding;
            }
            else
            {
                numberColumn.CanBeNull = col.CanBeNull;
            }

            if (col.Validation != null)
            {
                numberColumn.Validation = col.Validation;
            }

            // Fixed decimal places are assigned before the binding, and step size is handled the
            // other way round, with the binding before the fixed value.
            if (col.DecimalPlaces != null)
            {
                numberColumn.DecimalPlaces = col.DecimalPlaces.Value;
            }

            if (!string.IsNullOrEmpty(col.DecimalPlacesBindingPath))
            {
                numberColumn.DecimalPlacesBinding = new Binding(col.DecimalPlacesBindingPath);
            }

            if (!string.IsNullOrEmpty(col.StepSizeBindingPath))
            {
                numberColumn.StepSizeBinding = new Binding(col.StepSizeBindingPath);
            }

            if (col.StepSize != null)
            {
                numberColumn.StepSize = (double)col.StepSize;
            }
        }

        /// <summary>
        /// Applies the settings common to all column types (header, styles, visibility, sorting,
        /// width, context menu, drop support). It then registers the column in columnHash and the
        /// Columns collection. Nothing happens when the column is null.
        /// </summary>
        private void AddAndSetMetaDataToColumn(NewColumnPropertyWrapper column, DataGridColumnBase dataGridColumn, Binding columnBinding)
        {
            var visibility = Visibility.Visible;
            if (!column.ColumnProperties.IsVisible)
            {
                visibility = Visibility.Collapsed;
            }

            if (dataGridColumn != null)
            {
                var columnHeaderProperties = this.GetColumnHeaderProperties(column);
                var cellStyle = this.GetCellStyle(column);

                // The column's context menu is a resource key looked up application-wide.
                // PrepareContextMenu prefers this menu over CellSelectionContextMenu for cells of
                // this column.
                if (!string.IsNullOrEmpty(column.ColumnProperties.ContextMenu))
                {
                    dataGridColumn.ContextMenu = GetResource<ContextMenu>(column.ColumnProperties.ContextMenu);
                }

                // Per-cell visibility binds an item property through BooleanToVisibilityConverter,
                // so false becomes Collapsed.
                if (column.CellProperties.IsVisibleBindingPath != null)
                {
                    var isVisibleBinding = new Binding(column.CellProperties.IsVisibleBindingPath);
                    isVisibleBinding.Converter = new BooleanToVisibilityConverter();
                    dataGridColumn.IsVisibleBinding = isVisibleBinding;
                }

                dataGridColumn.CellStyle = cellStyle;
                dataGridColumn.HeaderStyle = columnHeaderProperties;
                dataGridColumn.Visibility = visibility;
                dataGridColumn.Header = column.ColumnProperties.LocalizedName;
                dataGridColumn.CanUserSort = column.ColumnProperties.CanUserSort;
                dataGridColumn.CanUserResize = column.ColumnProperties.CanUserResize;
                dataGridColumn.Width = column.ColumnProperties.Width;

                // Without an explicit SortMemberPath, sorting uses the path of the value binding.
                // For example, a binding to "Price" makes the column sort by Price. The same
                // SortMemberPath is later passed to column drop commands.
                if (string.IsNullOrEmpty(column.ColumnProperties.SortMemberPath))
                {
                    if (columnBinding.Path != null)
                    {
                        dataGridColumn.SortMemberPath = columnBinding.Path.Path;
                    }
                }
                else
                {
                    dataGridColumn.SortMemberPath = column.ColumnProperties.SortMemberPath;
                }

                // The column is added only after all properties are set, so the DataGrid never
                // shows it half-configured.
                this.AddColumn(dataGridColumn, column);

                // Both the flag and a command are required. The first such column also switches
                // AllowDrop on for the whole grid.
                if (column.ColumnProperties.IsDropAllowed && column.ColumnProperties.DropCommand != null)
                {
                    this.AllowDrop = true;
                    RegisterDropColumn(this, dataGridColumn, column.ColumnProperties.DropType, column.ColumnProperties.DropCommand);
                }
            }
        }

        /// <summary>
        /// Turns one wrapper into a concrete DataGridColumn according to its DataGridCellTemplate.
        /// The wrapper must be the matching wrapper subclass, otherwise the cast in that case
        /// throws InvalidCastException. A template value without a case here adds no column.
        /// </summary>
        private void AddColumn(NewColumnPropertyWrapper column)
        {
            // Translation runs first because AddAndSetMetaDataToColumn uses LocalizedName as the
            // header and GetColumnHeaderProperties reads the localized tooltip and header name.
            RefreshColumnTranslation(column);
            var columnBinding = new Binding(column.Binding);

            // Columns the user may not edit bind one-way, so no edit can write back to the item
            // even if an editor opens.
            if (!column.CellProperties.CanUserEdit)
            {
                columnBinding.Mode = BindingMode.OneWay;
            }

            switch (column.DataGridCellTemplate)
            {
                case DataGridCellTemplate.TextCellTemplate:
                    var textWrapper = (TextColumnPropertyWrapper)column;
                    var textColumn = new DataGridTextColumn();
                    textColumn.Binding = columnBinding;
                    // The display style comes from the wrapper's own resource key when one is
                    // given, and falls back to DataGridTextBlockStyle otherwise.
                    var textBlockStyle = GetResource<Style>(!string.IsNullOrEmpty(textWrapper.TextBlockStyle) ? textWrapper.TextBlockStyle : "DataGridTextBlockStyle");
                    textColumn.ElementStyle = textBlockStyle;
                    textColumn.EditingElementStyle = GetResource<Style>("DefaultTextBoxDataGridStyle");
                    textColumn.Validation = textWrapper.Validation;
                    if (!string.IsNullOrEmpty(textWrapper.ValidationBindingPath))
                    {
                        textColumn.ValidationBinding = new Binding(textWrapper.ValidationBindingPath);
                    }

                    if (!string.IsNullOrEmpty(textWrapper.ValidationErrorTextBindingPath))
                    {
                        textColumn.ValidationErrorTextBinding = new Binding(textWrapper.ValidationErrorTextBindingPath);
                    }

                    this.AddAndSetMetaDataToColumn(textWrapper, textColumn, columnBinding);
                    break;
                case DataGridCellTemplate.NumberCellTemplate:
                    var numberWrapper = (NumberColumnPropertyWrapper)column;

                    // The minimum width of 28 keeps the number column from being resized down to
                    // nothing.
                    var numberColumn = new DataGridNumberControlColumn();
                    numberColumn.MinWidth = 28.0;
                    numberColumn.Binding = columnBinding;
                    numberColumn.ElementStyle = GetResource<Style>("DataGridTextBlockStyle");
                    numberColumn.EditingElementStyle = GetResource<Style>("DataGridNumberControlStyle");
                    SetNumberColumnProperties(ref numberColumn, numberWrapper);

                    this.AddAndSetMetaDataToColumn(column, numberColumn, columnBinding);
                    break;
                case DataGridCellTemplate.CheckBoxCellTemplate:
                    var checkBoxWrapper = (CheckBoxColumnPropertyWrapper)column;

                    var checkBoxColumn = new DataGridCheckBoxColumn();
                    // The check box pushes its value to the item on every click rather than only
                    // when the edit is committed.
                    columnBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

                    checkBoxColumn.Binding = columnBinding;
                    if (checkBoxWrapper.IconResource != null)
                    {
                        checkBoxColumn.IconResource = checkBoxWrapper.IconResource;
                    }

                    // A ready-made IsEnabled binding from the wrapper wins over a path. A path
                    // binding falls back to false when it cannot be resolved, which disables the
                    // check box.
                    if (checkBoxWrapper.CellProperties.IsEnabledBinding != null)
                    {
                        checkBoxColumn.IsEnabledBinding = checkBoxWrapper.CellProperties.IsEnabledBinding;
                    }
                    else if (checkBoxWrapper.CellProperties.IsEnabledBindingPath != null)
                    {
                        var isEnabledBinding = new Binding(checkBoxWrapper.CellProperties.IsEnabledBindingPath);
                        isEnabledBinding.FallbackValue = false;
                        checkBoxColumn.IsEnabledBinding = isEnabledBinding;
                    }

                    // A non-editable column is always disabled: this constant-false binding
                    // replaces any IsEnabled binding set just above.
                    if (!checkBoxWrapper.CellProperties.CanUserEdit)
                    {
                        var isEnabledBinding = new Binding();
                        isEnabledBinding.Source = false;
                        checkBoxColumn.IsEnabledBinding = isEnabledBinding;
                    }

                    this.AddAndSetMetaDataToColumn(checkBoxWrapper, checkBoxColumn, columnBinding);
                    break;
                case DataGridCellTemplate.ComboBoxCellTemplate:
                    var comboBoxWrapper = (ComboBoxColumnPropertyWrapper)column;
                    var comboBoxColumn = new DataGridComboBoxColumn();

                    // Combo box columns bind the selected item by default. The IsEnabled path is
                    // inverted through BooleanInvertConverter because the column exposes a
                    // read-only flag, not an enabled flag.
                    comboBoxColumn.SelectedItemBinding = columnBinding;
                    if (comboBoxWrapper.CellProperties.IsEnabledBinding != null)
                    {
                        comboBoxColumn.IsReadOnlyBinding = comboBoxWrapper.CellProperties.IsEnabledBinding;
                    }
                    else if (comboBoxWrapper.CellProperties.IsEnabledBindingPath != null)
                    {
                        var isEnabledBinding = new Binding(comboBoxWrapper.CellProperties.IsEnabledBindingPath);
                        isEnabledBinding.FallbackValue = false;
                        isEnabledBinding.Converter = new BooleanInvertConverter();
                        comboBoxColumn.IsReadOnlyBinding = isEnabledBinding;
                    }

                    // With a SelectedValuePath, the same binding moves from the selected item to
                    // the selected value, so the item property holds the chosen entry's value
                    // rather than the entry itself.
                    if (!string.IsNullOrEmpty(comboBoxWrapper.SelectedValuePath))
                    {
                        comboBoxColumn.SelectedValuePath = comboBoxWrapper.SelectedValuePath;
                        comboBoxColumn.SelectedItemBinding = null;
                        comboBoxColumn.SelectedValueBinding = columnBinding;
                    }

                    if (!string.IsNullOrEmpty(comboBoxWrapper.ComboBoxItemTemplateSelector))
                    {
                        var selector = GetResource<DataTemplateSelector>(comboBoxWrapper.ComboBoxItemTemplateSelector);
                        if (selector != null)
                        {
                            comboBoxColumn.ItemTemplateSelector = selector;
                        }
                    }

                    // A template selector passed by reference is assigned after the one looked up
                    // by key, so it wins when both are given.
                    if (comboBoxWrapper.ComboBoxItemTemplateSelectorRef != null)
                    {
                        comboBoxColumn.ItemTemplateSelector = comboBoxWrapper.ComboBoxItemTemplateSelectorRef;
                    }

                    if (comboBoxWrapper.ComboBoxItemContainerStyleSelectorRef != null)
                    {
                        comboBoxColumn.ItemContainerStyleSelector = comboBoxWrapper.ComboBoxItemContainerStyleSelectorRef;
                    }

                    if (comboBoxWrapper.ComboBoxIsDropDownOpenBindingPath != null)
                    {
                        var isComboBoxOpenBinding = new Binding(comboBoxWrapper.ComboBoxIsDropDownOpenBindingPath);
                        comboBoxColumn.IsDropDownOpenBinding = isComboBoxOpenBinding;
                    }
                    // The items source is bound through GetItemsSourceBinding, so it comes from
                    // the row item or the view model depending on which path the wrapper sets.
                    comboBoxColumn.ItemsSourceBinding = GetItemsSourceBinding(comboBoxWrapper);

                    comboBoxColumn.ShowAsPopupConfig = comboBoxWrapper.ShowComboBoxAsPopupConfig;
                    comboBoxColumn.ShowAsImageTextComboBox = comboBoxWrapper.ShowComboBoxAsImageTextComboBox;
                    comboBoxColumn.ShowAsMultiLine = comboBoxWrapper.ShowComboBoxAsMultiline;

                    comboBoxColumn.ElementStyle = GetResource<Style>("DataGridTextBlockComboBoxStyle");
                    comboBoxColumn.EditingElementStyle = GetResource<Style>("DataGridComboBoxBaseStyle");
                    comboBoxColumn.IsSynchronizedWithCurrentItem = comboBoxWrapper.IsSynchronizedWithCurrentItem;

                    this.AddAndSetMetaDataToColumn(comboBoxWrapper, comboBoxColumn, columnBinding);
                    break;
                case DataGridCellTemplate.HeadLineComboBoxCellTemplate:
                    var headLineComboBoxWrapper = (HeadLineComboBoxColumnPropertyWrapper)column;
                    var headLineComboBoxColumn = new DataGridHeadLineComboBoxColumn();

                    headLineComboBoxColumn.SelectedItemBinding = columnBinding;
                    if (headLineComboBoxWrapper.CellProperties.IsEnabledBinding != null)
                    {
                        headLineComboBoxColumn.IsReadOnlyBinding = headLineComboBoxWrapper.CellProperties.IsEnabledBinding;
                    }
                    else if (headLineComboBoxWrapper.CellProperties.IsEnabledBindingPath != null)
                    {
                        var isEnabledBinding = new Binding(headLineComboBoxWrapper.CellProperties.IsEnabledBindingPath);
                        isEnabledBinding.FallbackValue = false;
                        isEnabledBinding.Converter = new BooleanInvertConverter();
                        headLineComboBoxColumn.IsReadOnlyBinding = isEnabledBinding;
                    }

                    if (!string.IsNullOrEmpty(headLineComboBoxWrapper.SelectedValuePath))
                    {
                        headLineComboBoxColumn.SelectedValuePath = headLineComboBoxWrapper.SelectedValuePath;
                        headLineComboBoxColumn.SelectedItemBinding = null;
                        headLineComboBoxColumn.SelectedValueBinding = columnBinding;
                    }

                    // Without a HeadLineBinding, the headline item binds to the grid's DataContext
                    // through BindingInViewModel.
                    if (!string.IsNullOrEmpty(headLineComboBoxWrapper.HeadLineBinding))
                    {
                        headLineComboBoxColumn.HeadLineItemBinding = new Binding(headLineComboBoxWrapper.HeadLineBinding);
                    }
                    else
                    {
                        headLineComboBoxColumn.HeadLineItemBinding = BindingInViewModel(string.Empty);
                    }

                    if (!string.IsNullOrEmpty(headLineComboBoxWrapper.ComboBoxItemTemplateSelector))
                    {
                        var selector = GetResource<DataTemplateSelector>(headLineComboBoxWrapper.ComboBoxItemTemplateSelector);
                        if (selector != null)
                        {
                            headLineComboBoxColumn.ItemTemplateSelector = selector;
                        }
                    }

                    if (headLineComboBoxWrapper.ComboBoxItemTemplateSelectorRef != null)
                    {
                        headLineComboBoxColumn.ItemTemplateSelector = headLineComboBoxWrapper.ComboBoxItemTemplateSelectorRef;
                    }

                    if (headLineComboBoxWrapper.ComboBoxItemContainerStyleSelectorRef != null)
                    {
                        headLineComboBoxColumn.ItemContainerStyleSelector = headLineComboBoxWrapper.ComboBoxItemContainerStyleSelectorRef;
                    }

                    if (!string.IsNullOrEmpty(headLineComboBoxWrapper.HeadLineComboBoxTemplate))
                    {
                        var headLineTemplate = GetResource<DataTemplate>(headLineComboBoxWrapper.HeadLineComboBoxTemplate);
                        if (headLineTemplate != null)
                        {
                            headLineComboBoxColumn.HeadLineTemplate = headLineTemplate;
                        }
                    }

                    if (headLineComboBoxWrapper.ComboBoxIsDropDownOpenBindingPath != null)
                    {
                        var isComboBoxOpenBinding = new Binding(headLineComboBoxWrapper.ComboBoxIsDropDownOpenBindingPath);
                        headLineComboBoxColumn.IsDropDownOpenBinding = isComboBoxOpenBinding;
                    }
                    headLineComboBoxColumn.ItemsSourceBinding = GetItemsSourceBinding(headLineComboBoxWrapper);

                    headLineComboBoxColumn.ShowAsPopupConfig = headLineComboBoxWrapper.ShowComboBoxAsPopupConfig;
                    headLineComboBoxColumn.ShowAsImageTextComboBox = headLineComboBoxWrapper.ShowComboBoxAsImageTextComboBox;
                    headLineComboBoxColumn.ShowAsMultiLine = headLineComboBoxWrapper.ShowComboBoxAsMultiline;

                    headLineComboBoxColumn.ElementStyle = GetResource<Style>("DataGridTextBlockComboBoxStyle");
                    headLineComboBoxColumn.EditingElementStyle = GetResource<Style>("HeadLineDataGridComboBoxBaseStyle");
                    headLineComboBoxColumn.IsSynchronizedWithCurrentItem = headLineComboBoxWrapper.IsSynchronizedWithCurrentItem;

                    this.AddAndSetMetaDataToColumn(headLineComboBoxWrapper, headLineComboBoxColumn, columnBinding);
                    break;
                case DataGridCellTemplate.PopupButtonTemplate:

                    var popupButtonColumnPropertyWrapper = (PopupButtonColumnPropertyWrapper)column;
                    var popupButtonColumn = new DataGridPopupButtonColumn();

                    popupButtonColumn.ContentBinding = columnBinding;
                    if (popupButtonColumnPropertyWrapper.CellProperties.IsEnabledBinding != null)
                    {
                        popupButtonColumn.IsReadOnlyBinding = popupButtonColumnPropertyWrapper.CellProperties.IsEnabledBinding;
                    }
                    else if (popupButtonColumnPropertyWrapper.CellProperties.IsEnabledBindingPath != null)
                    {
                        var isEnabledBinding = new Binding(popupButtonColumnPropertyWrapper.CellProperties.IsEnabledBindingPath);
                        isEnabledBinding.FallbackValue = false;
                        isEnabledBinding.Converter = new BooleanInvertConverter();
                        popupButtonColumn.IsReadOnlyBinding = isEnabledBinding;
                    }

                    if (popupButtonColumnPropertyWrapper.CustomDataTemplateRef != null)
                    {
                        popupButtonColumn.ContentTemplate = popupButtonColumnPropertyWrapper.CustomDataTemplateRef;
                    }

                    if (popupButtonColumnPropertyWrapper.PopupTemplateRef != null)
                    {
                        popupButtonColumn.PopupTemplate = popupButtonColumnPropertyWrapper.PopupTemplateRef;
                    }

                    // The popup content binding is created from the wrapper's
                    // PopupContentBindingPath without checking it for emptiness, unlike most other
                    // optional paths in this method.
                    popupButtonColumn.PopupContentBinding = new Binding(popupButtonColumnPropertyWrapper.PopupContentBindingPath);
                    popupButtonColumn.ElementStyle = GetResource<Style>("DataGridPopupButtonStyle");
                    popupButtonColumn.EditingElementStyle = GetResource<Style>("DataGridPopupButtonStyle");
                    this.AddAndSetMetaDataToColumn(popupButtonColumnPropertyWrapper, popupButtonColumn, columnBinding);
                    break;
                case DataGridCellTemplate.IconTemplate:
                    var iconColumn = new DataGridIconColumn();

                    iconColumn.Binding = columnBinding;
                    this.AddAndSetMetaDataToColumn(column, iconColumn, columnBinding);
                    break;
                case DataGridCellTemplate.ImageTemplate:
                    var imageWrapper = (ImageColumnPropertyWrapper)column;
                    var imageColumn = new DataGridImageColumn();

                    // Image cells only display values, so their binding is forced one-way whatever
                    // the column's edit setting is.
                    columnBinding.Mode = BindingMode.OneWay;
                    imageColumn.Binding = columnBinding;

                    if (!string.IsNullOrEmpty(imageWrapper.OverlayImageBindingPath))
                    {
                        var overlayBinding = new Binding(imageWrapper.OverlayImageBindingPath);
                        overlayBinding.Mode = BindingMode.OneWay;
                        imageColumn.OverlayBinding = overlayBinding;
                    }

                    this.AddAndSetMetaDataToColumn(imageWrapper, imageColumn, columnBinding);

                    break;
                case DataGridCellTemplate.CustomTemplate:
                    var customWrapper = (CustomTemplateColumnPropertyWrapper)column;
                    var customColumn = new DataGridTemplateColumn();

                    if (!string.IsNullOrEmpty(customWrapper.CustomDataTemplate))
                    {
                        customColumn.CellTemplate = GetResource<DataTemplate>(customWrapper.CustomDataTemplate);
                    }

                    if (!string.IsNullOrEmpty(customWrapper.CustomEditDataTemplate))
                    {
                        customColumn.CellEditingTemplate = GetResource<DataTemplate>(customWrapper.CustomEditDataTemplate);
                    }

                    this.AddAndSetMetaDataToColumn(customWrapper, customColumn, columnBinding);

                    break;
                case DataGridCellTemplate.ShowSubItemsTemplate:
                    var subItemsWrapper = (ShowSubItemsColumnPropertyWrapper)column;
                    var subItemsColumn = new DataGridShowSubItemsColumn();

                    // The sub-item toggle writes to the item immediately. The main-item binding is
                    // one-way because the column only reads it.
                    columnBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    subItemsColumn.Binding = columnBinding;
                    if (!string.IsNullOrEmpty(subItemsWrapper.IsMainItemBindingPath))
                    {
                        var isMainItemBindingPath = new Binding(subItemsWrapper.IsMainItemBindingPath);
                        isMainItemBindingPath.Mode = BindingMode.OneWay;
                        subItemsColumn.IsMainItemBinding = isMainItemBindingPath;
                    }

                    this.AddAndSetMetaDataToColumn(subItemsWrapper, subItemsColumn, columnBinding);
                    break;
            }
        }

        /// <summary>
        /// Links one built column to its wrapper and starts listening in both directions. The width
        /// and visibility handlers attach through DependencyPropertyDescriptor, and the wrapper's
        /// PropertyChanged is observed through the weak event manager. RemoveColumn undoes every
        /// subscription made here.
        /// </summary>
        private void AddColumn(DataGridColumn column, NewColumnPropertyWrapper columnWrapper)
        {
            // Dictionary.Add throws if the same column object is registered twice. Each call
            // passes a newly created column, so this cannot happen through AddColumn.
            this.columnHash.Add(column, columnWrapper);
            this.Columns.Add(column);

            var prop = DependencyPropertyDescriptor.FromProperty(DataGridColumn.ActualWidthProperty, typeof(DataGridColumn));
            prop.AddValueChanged(column, this.OnColumnWidthPropertyChanged);
            var prop2 = DependencyPropertyDescriptor.FromProperty(DataGridColumn.VisibilityProperty, typeof(DataGridColumn));
            prop2.AddValueChanged(column, this.OnColumnVisibilityPropertyChanged);
            WeakEventManager<ColumnProperties, PropertyChangedEventArgs>.AddHandler(columnWrapper.ColumnProperties, "PropertyChanged", this.SyncColumnBehaviorPropertiesToColumn);

            // Index changes in the wrapper move the column only when the wrapper asks for
            // display-index synchronisation. OnColumnDisplayIndexChanged always writes the other
            // direction.
            if (columnWrapper.ColumnProperties.IsDisplayIndexSynchronized)
            {
                WeakEventManager<ColumnProperties, PropertyChangedEventArgs>.AddHandler(columnWrapper.ColumnProperties, "PropertyChanged", this.SyncColumnCommonPropertiesToColumn);
            }
        }

        /// <summary>
        /// Applies the wrapper's IsVisible to the column. The column is found by comparing
        /// ColumnProperties instances, so the handler also works for wrappers that share a
        /// ColumnProperties object with no entry in columnHash.
        /// </summary>
        private void SyncColumnBehaviorPropertiesToColumn(object sender, PropertyChangedEventArgs e)
        {
            var propertyWrapper = sender as ColumnProperties;

            if (Infrastructure.Property.ChangedValidation(e.PropertyName, Infrastructure.Property.NameOf(() => propertyWrapper.IsVisible)))
            {
                if (propertyWrapper != null)
                {
                    var column = this.Columns.FirstOrDefault(itm => DataGridHelper.GetColumnPropertyWrapper(itm, this).ColumnProperties == propertyWrapper);
                    if (column != null)
                    {
                        // Visibility is written only when it actually differs from IsVisible.
                        // OnColumnVisibilityPropertyChanged writes IsVisible back from Visibility,
                        // so skipping equal values keeps the two handlers from feeding each other.
                        // A Hidden column with IsVisible false is left Hidden.
                        if (column.Visibility != Visibility.Visible && propertyWrapper.IsVisible)
                        {
                            column.Visibility = propertyWrapper.IsVisible ? Visibility.Visible : Visibility.Collapsed;
                        }
                        else if (column.Visibility == Visibility.Visible && !propertyWrapper.IsVisible)
                        {
                            column.Visibility = propertyWrapper.IsVisible ? Visibility.Visible : Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the column to the wrapper's new Index when it changes. Together with
        /// OnColumnDisplayIndexChanged, this keeps wrapper order and column order in step in both
        /// directions.
        /// </summary>
        private void SyncColumnCommonPropertiesToColumn(object sender, PropertyChangedEventArgs e)
        {
            var commonProperties = sender as ColumnProperties;

            if (Infrastructure.Property.ChangedValidation(e.PropertyName, Infrastructure.Property.NameOf(() => commonProperties.Index)))
            {
                if (commonProperties != null)
                {
                    var column = this.Columns.FirstOrDefault(itm => DataGridHelper.GetColumnPropertyWrapper(itm, this).ColumnProperties == commonProperties);
                    if (column != null)
                    {
                        column.DisplayIndex = commonProperties.Index;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a cell style derived from DataGridCellBaseStyle with alignment, read-only state,
        /// tooltip and tooltip template. Read-only state is set through the attached
        /// IsDataGridCellReadOnly property, which OnBeginningEdit and OnPreviewKeyDown check before
        /// they start an edit.
        /// </summary>
        private Style GetCellStyle(NewColumnPropertyWrapper column)
        {
            var cellBaseStyle = GetResource<Style>("DataGridCellBaseStyle");
            var cellStyle = new Style(typeof(System.Windows.Controls.DataGridCell), cellBaseStyle);

            SetAlignment(ref cellStyle, column.CellProperties.HorizontalAlignment);

            // A column the user may not edit marks every cell read-only. An IsEnabled binding or
            // path adds a second setter for the same property below.
            if (!column.CellProperties.CanUserEdit)
            {
                var isEnabledSetter = new Setter(DataGridAttachedProperties.IsDataGridCellReadOnlyProperty, true);
                cellStyle.Setters.Add(isEnabledSetter);
            }

            // A ready-made binding is used as-is as the read-only value, while a path is inverted
            // so that an enabled item gives a cell that is not read-only. The path binding falls
            // back to false, meaning editable, when the path cannot be resolved.
            if (column.CellProperties.IsEnabledBinding != null)
            {
                var isEnabledSetter = new Setter(DataGridAttachedProperties.IsDataGridCellReadOnlyProperty, column.CellProperties.IsEnabledBinding);
                cellStyle.Setters.Add(isEnabledSetter);
            }
            else if (column.CellProperties.IsEnabledBindingPath != null)
            {
                var isEnabledBinding = new Binding(column.CellProperties.IsEnabledBindingPath)
                {
                    Converter = new BooleanInvertConverter()
                };
                isEnabledBinding.FallbackValue = false;
                var isEnabledSetter = new Setter(DataGridAttachedProperties.IsDataGridCellReadOnlyProperty, isEnabledBinding);
                cellStyle.Setters.Add(isEnabledSetter);
            }

            if (!string.IsNullOrEmpty(column.CellProperties.ToolTipBindingPath))
            {
                var toolTipSetter = new Setter(ToolTipProperty, new Binding(column.CellProperties.ToolTipBindingPath));
                cellStyle.Setters.Add(toolTipSetter);
            }

            // Both the keyed template and the template reference set the same MelnoroProperties
            // SelectedItemTemplate value. When both exist, both setters are added, the reference
            // one second.
            if (!string.IsNullOrEmpty(column.CellProperties.ToolTipDataTemplate))
            {
                var selecteditemtemplateSetter = new Setter(Lanvemex.Components.UI.CommonResources.Attached.MelnoroProperties.SelectedItemTemplateProperty, GetResource<DataTemplate>(column.CellProperties.ToolTipDataTemplate));
                cellStyle.Setters.Add(selecteditemtemplateSetter);
            }

            if (column.CellProperties.ToolTipDataTemplateRef != null)
            {
                var selecteditemtemplateSetter = new Setter(Lanvemex.Components.UI.CommonResources.Attached.MelnoroProperties.SelectedItemTemplateProperty, column.CellProperties.ToolTipDataTemplateRef);
                cellStyle.Setters.Add(selecteditemtemplateSetter);
            }

            return cellStyle;
        }

        /// <summary>
        /// Returns null when DataGridColumnHeaderBaseStyle is not found, and the column then keeps
        /// the default header style. Otherwise the derived style carries the tooltip, background,
        /// icon, drop and group-name settings of the column.
        /// </summary>
        private Style GetColumnHeaderProperties(NewColumnPropertyWrapper column)
        {
            Style headerStyle = null;

            var columnHeaderBaseStyle = GetResource<Style>("DataGridColumnHeaderBaseStyle");

            if (columnHeaderBaseStyle != null)
            {
                headerStyle = new Style(columnHeaderBaseStyle.TargetType, columnHeaderBaseStyle);

                var headerSetter = new Setter(ToolTipProperty, column.ColumnProperties.LocalizedToolTip);
                headerStyle.Setters.Add(headerSetter);
                if (column.ColumnProperties.Background != null)
                {
                    headerStyle.Setters.Add(new Setter(BackgroundProperty, column.ColumnProperties.Background));
                }

                // The icon size is cast to double for the width and height setters because the
                // attached properties are double-typed.
                if (column.ColumnProperties.HeaderIconResource != null)
                {
                    var headerIconResourceSetter = new Setter(
                        DataGridAttachedProperties.HeaderIconResourceProperty,
                        column.ColumnProperties.HeaderIconResource);
                    headerStyle.Setters.Add(headerIconResourceSetter);
                    var headerIconWidthSetter = new Setter(
                        DataGridAttachedProperties.HeaderIconWidthProperty,
                        (double)column.ColumnProperties.HeaderIconSize.Width);
                    headerStyle.Setters.Add(headerIconWidthSetter);
                    var headerIconHeightSetter = new Setter(
                        DataGridAttachedProperties.HeaderIconHeightProperty,
                        (double)column.ColumnProperties.HeaderIconSize.Height);
                    headerStyle.Setters.Add(headerIconHeightSetter);
                }

                if (column.ColumnProperties.IsDropAllowed)
                {
                    var allowDropSetter = new Setter(Lanvemex.Components.UI.CommonResources.Attached.InternalMelnoroProperties.AllowDropProperty, column.ColumnProperties.IsDropAllowed);
                    headerStyle.Setters.Add(allowDropSetter);
                }

                // The group header name starts out as the translation key. It is replaced by a
                // live binding on the wrapper's BindingObject when both that object and a path
                // exist, and otherwise by the localized name when one is set. Any of the three
                // sources turns on ShowColumnGroupNames.
                if (!string.IsNullOrEmpty(column.ColumnProperties.TranslationHeaderNameKey) || !string.IsNullOrEmpty(column.ColumnProperties.LocalizedHeaderName) || !string.IsNullOrEmpty(column.ColumnProperties.NameHeaderBindingPath))
                {
                    var columnHeaderHeaderSetter = new Setter(
                        DataGridAttachedProperties.ColumnHeaderHeaderNameProperty,
                        column.ColumnProperties.TranslationHeaderNameKey);

                    if (column.BindingObject != null && !string.IsNullOrEmpty(column.ColumnProperties.NameHeaderBindingPath))
                    {
                        columnHeaderHeaderSetter.Value = new Binding
                        {
                            Source = column.BindingObject,
                            Path = new PropertyPath(column.ColumnProperties.NameHeaderBindingPath)
                        };
                    }
                    else if (!string.IsNullOrEmpty(column.ColumnProperties.LocalizedHeaderName))
                    {
                        columnHeaderHeaderSetter.Value = column.ColumnProperties.LocalizedHeaderName;
                    }

                    headerStyle.Setters.Add(columnHeaderHeaderSetter);
                    this.ShowColumnGroupNames = true;
                }

                if (column.ColumnProperties.CanDefineByDefaultRow)
                {
                    headerStyle.Setters.Add(new Setter(DataGridAttachedProperties.CanDefineByDefaultProperty, true));
                }
            }

            return headerStyle;
        }

        /// <summary>
        /// Mirrors changes to the ColumnsSource collection. New wrappers are appended as columns
        /// whatever their Index is, removed wrappers drop their columns, and Reset rebuilds
        /// everything from ColumnsSource, which also renumbers Index. Replace and Move
        /// notifications are ignored.
        /// </summary>
        private void OnColumnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (NewColumnPropertyWrapper column in e.NewItems)
                    {
                        this.AddColumn(column);
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (NewColumnPropertyWrapper column in e.OldItems)
                    {
                        this.RemoveColumn(column);
                    }

                    break;
                case NotifyCollectionChangedAction.Reset:
                    // The values are copied to a list first because RemoveColumn changes
                    // columnHash while the loop runs.
                    foreach (var column in this.columnHash.Values.ToList())
                    {
                        this.RemoveColumn(column);
                    }

                    InitialColumns(this, this.ColumnsSource);
                    break;
            }
        }

        /// <summary>
        /// Writes a visibility change made on the column, for example by a column chooser or by
        /// LoadColumnsSettings, back into the wrapper's IsVisible. Only Visible counts as visible,
        /// so Hidden and Collapsed both store false.
        /// </summary>
        private void OnColumnVisibilityPropertyChanged(object sender, EventArgs e)
        {
            var column = sender as DataGridColumn;
            var columnWrapper = column != null ? DataGridHelper.GetColumnPropertyWrapper(column, this) : null;
            if (columnWrapper != null)
            {
                columnWrapper.ColumnProperties.IsVisible = column.Visibility == Visibility.Visible; // As a result the ColumnWrappers IsVisible is Synchronized and will be saved, too.
            }
        }

        /// <summary>
        /// Forwards ActualWidth changes as ColumnWidthChanged. It fires for every layout-driven
        /// width change, not only when the user resizes a column.
        /// </summary>
        private void OnColumnWidthPropertyChanged(object sender, EventArgs e)
        {
            this.ColumnWidthChanged?.Invoke(this, new DataGridColumnWidthChangedEventArgs(sender as DataGridColumn));
        }

        /// <summary>
        /// Finds the column by searching columnHash for the wrapper, so a wrapper that was never
        /// added is ignored. Both weak handlers are removed even if only one was added.
        /// </summary>
        private void RemoveColumn(NewColumnPropertyWrapper columnPropertyWrapper)
        {
            var column = this.columnHash.FirstOrDefault(itm => itm.Value == columnPropertyWrapper).Key;

            if (column != null)
            {
                WeakEventManager<ColumnProperties, PropertyChangedEventArgs>.RemoveHandler(columnPropertyWrapper.ColumnProperties, "PropertyChanged", this.SyncColumnBehaviorPropertiesToColumn);
                WeakEventManager<ColumnProperties, PropertyChangedEventArgs>.RemoveHandler(columnPropertyWrapper.ColumnProperties, "PropertyChanged", this.SyncColumnCommonPropertiesToColumn);
                var prop = DependencyPropertyDescriptor.FromProperty(DataGridColumn.ActualWidthProperty, typeof(DataGridColumn));
                prop.RemoveValueChanged(column, this.OnColumnWidthPropertyChanged);
                var prop2 = DependencyPropertyDescriptor.FromProperty(DataGridColumn.VisibilityProperty, typeof(DataGridColumn));
                prop2.RemoveValueChanged(column, this.OnColumnVisibilityPropertyChanged);

                this.columnHash.Remove(column);
                this.Columns.Remove(column);
            }
        }

        private void RefreshTranslations()
        {
            if (this.ColumnsSource != null)
            {
                foreach (var column in this.ColumnsSource)
                {
                    RefreshColumnTranslation(column);
                }
            }
        }

        /// <summary>
        /// Pushes the freshly translated strings into the existing columns. The header text is set
        /// directly. Tooltip and group header name need a new header style derived from the current
        /// one, so the style is replaced only when one of those two values exists.
        /// </summary>
        private void SetColumnHeaderNamesToColumns()
        {
            foreach (var dataGridColumn in this.Columns)
            {
                NewColumnPropertyWrapper columnWrapper;
                this.columnHash.TryGetValue(dataGridColumn, out columnWrapper);

                if (columnWrapper != null)
                {
                    var mustSetHeaderStyle = false;

                    var newHeaderStyle = new Style(typeof(System.Windows.Controls.Primitives.DataGridColumnHeader), dataGridColumn.HeaderStyle);

                    if (!string.IsNullOrEmpty(columnWrapper.ColumnProperties.LocalizedHeaderName))
                    {
                        newHeaderStyle.Setters.Add(new Setter(DataGridAttachedProperties.ColumnHeaderHeaderNameProperty, columnWrapper.ColumnProperties.LocalizedHeaderName));
                        mustSetHeaderStyle = true;
                    }

                    if (!string.IsNullOrEmpty(columnWrapper.ColumnProperties.LocalizedName))
                    {
                        dataGridColumn.Header = columnWrapper.ColumnProperties.LocalizedName;
                    }

                    if (!string.IsNullOrEmpty(columnWrapper.ColumnProperties.LocalizedToolTip))
                    {
                        newHeaderStyle.Setters.Add(new Setter(ToolTipProperty, columnWrapper.ColumnProperties.LocalizedToolTip));
                        mustSetHeaderStyle = true;
                    }

                    if (mustSetHeaderStyle)
                    {
                        dataGridColumn.HeaderStyle = newHeaderStyle;
                    }
                }
            }
        }

        public bool CanExecuteCellCopyPaste
        {
            get => (bool)this.GetValue(CanExecuteCellCopyPasteProperty);
            set => this.SetValue(CanExecuteCellCopyPasteProperty, value);
        }

        public bool CanExecuteRowCopyPaste
        {
            get => (bool)this.GetValue(CanExecuteRowCopyPasteProperty);
            set => this.SetValue(CanExecuteRowCopyPasteProperty, value);
        }

        public ActionRibbonCommand CopyCommand { get; }

        public ActionRibbonCommand CutCommand { get; }

        public ActionRibbonCommand DeleteCellCommand { get; }

        public ActionRibbonCommand PasteCommand { get; }

        public DefaultPasteConverter PasteConverter
        {
            get => (DefaultPasteConverter)this.GetValue(PasteConverterProperty);
            set => this.SetValue(PasteConverterProperty, value);
        }

        /// <summary>
        /// Copy is refused for the new-item placeholder row and for columns whose wrapper disallows
        /// copying.
        /// </summary>
        private bool CanExecuteCopyCommand(DataGridColumn column, object item)
        {
            var columnWrapper = this.GetColumnWrapper(column);

            var canExecute = item != CollectionView.NewItemPlaceholder;

            if (!columnWrapper.ColumnProperties.CanCopyContent)
            {
                canExecute = false;
            }

            return canExecute;
        }

        /// <summary>
        /// Paste needs a real row, a column that allows pasting and editing, and, when the column
        /// has an IsEnabled path, that item property read as true. A property that is not a bool
        /// leaves the decision as it was.
        /// </summary>
        private bool CanExecutePasteCommand(DataGridColumn column, object item)
        {
            var columnWrapper = this.GetColumnWrapper(column);

            var canExecute = item != CollectionView.NewItemPlaceholder;

            if (!columnWrapper.ColumnProperties.CanPasteContent)
            {
                canExecute = false;
            }

            if (!columnWrapper.CellProperties.CanUserEdit)
            {
                canExecute = false;
            }

            if (canExecute)
            {
                var bindingKey = columnWrapper.CellProperties.IsEnabledBindingPath;
                if (!string.IsNullOrEmpty(bindingKey))
                {
                    var isEnabledBindingResultTmp = ReflectionHelper.GetProperty(item, bindingKey);
                    if (isEnabledBindingResultTmp is bool)
                    {
                        canExecute = (bool)isEnabledBindingResultTmp;
                    }
                }
            }

            return canExecute;
        }

        /// <summary>
        /// Paste is offered when at least one selected cell would accept a value, while copy needs
        /// every selected cell to be copyable.
        /// </summary>
        private bool CanPasteContent()
        {
            return this.SelectedCells.Select(cellInfo => this.CanExecutePasteCommand(cellInfo.Column, cellInfo.Item)).Any(valid => valid);
        }

        /// <summary>
        /// Copies the selected cells as a block of position-tagged values in the private clipboard
        /// format. It returns false after showing a warning when the selection is not a full block
        /// or contains a non-copyable column. It returns true otherwise, and OnCutCommandExecute
        /// clears the cells only in that case.
        /// </summary>
        private bool CopySelectedCellsToClipboardIfPossible()
        {
            // The selection counts as a block when distinct rows times distinct column display
            // indexes equals the number of selected cells. For example, 2 rows by 3 columns needs
            // exactly 6 cells, and an L-shape of 5 cells fails. Only completeness is tested, so
            // rows 1 and 3 in columns A and C also pass.
            var rowIndices = this.SelectedCells.Select(cell => this.Items.IndexOf(cell.Item)).GroupBy(index => index).Select(group => group.Key).ToList();
            var columnIndices = this.SelectedCells.Select(cell => cell.Column).GroupBy(column => column.DisplayIndex).Select(group => group.Key).ToList();
            if ((rowIndices.Count * columnIndices.Count) != this.SelectedCells.Count)
            {
                EventAggregator.Publish(
                    new MessageBoxMessage
                    {
                        Title = TranslationManager.Translation["Warning"].ToString(),
                        Text = TranslationManager.Translation["DataGridBase_CantCopyNonBorderingCells"].ToString(),
                        Image = MessageBoxMessageImage.Warning
                    }, false, "CopySelectedCellsToClipboardIfPossible");
                return false;
            }
            // The warning names the first column found in columnHash that forbids copying.
            var columns = this.GetColumnWrapper(this.SelectedCells.Select(cell => cell.Column)).ToList();
            if (columns.Any(col => !col.ColumnProperties.CanCopyContent))
            {
                EventAggregator.Publish(
                    new MessageBoxMessage
                    {
                        Title = TranslationManager.Translation["Warning"].ToString(),
                        Text = TranslationManager.Translation["DataGridBase_CantCopyCellsOfThisColumn"].ToString() +
                               columns.First(col => !col.ColumnProperties.CanCopyContent).ColumnProperties.LocalizedName,
                        Image = MessageBoxMessageImage.Warning
                    }, false, "CopySelectedCellsToClipboardIfPossible");
                return false;
            }
            var copyCollection = new Collection<DataGridClipboardInfo>();

            // Columns are numbered by the order in which they first appear in SelectedCells, and
            // rows by the order within each column. PosX and PosY are therefore positions inside
            // the copied block, not grid coordinates. A cell without a binding path still advances
            // PosY, which leaves a gap at that position.
            IEnumerable<DataGridColumn> cols = this.SelectedCells.GroupBy(info => info.Column).Select(col => col.Key);
            int x = 0;
            foreach (var col in cols)
            {
                int y = 0;
                var col1 = col;
                foreach (var cell in this.SelectedCells.Where(info => Equals(info.Column, col1)))
                {
                    var info = new DataGridClipboardInfo();
                    string bindingPath = this.GetBindingPropertyNameFromColumn(cell.Column);
                    if (!string.IsNullOrEmpty(bindingPath))
                    {
                        var value = ReflectionHelper.GetProperty(cell.Item, bindingPath);
                        info.Value = value;
                        info.PosX = x;
                        info.PosY = y;
                        copyCollection.Add(info);
                    }
                    y += 1;
                }
                x += 1;
            }
            // The clipboard is cleared first, so if SetData fails the clipboard is left empty. The
            // exception is swallowed and the method still reports success.
            Clipboard.Clear();
            try
            {
                Clipboard.SetData(ClipboardFormat, copyCollection);
            }
            catch (Exception)
            {
            }

            return true;
        }

        /// <summary>
        /// Returns the wrappers of the given columns in columnHash order. Columns without a wrapper
        /// are left out.
        /// </summary>
        private IEnumerable<NewColumnPropertyWrapper> GetColumnWrapper(IEnumerable<DataGridColumn> columns)
        {
            return
                this.columnHash.Where(pair => columns.Contains(pair.Key)).Select(wrapper => wrapper.Value);
        }

        private string GetBindingPropertyNameFromColumn(DataGridColumn column)
        {
            return this.GetBindingPropertyNameFromColumn(this.GetColumnWrapper(column));
        }

        /// <summary>
        /// The copy/paste path, when set, lets clipboard values use a different item property than
        /// the displayed binding, for example a raw value behind a formatted text.
        /// </summary>
        private string GetBindingPropertyNameFromColumn(NewColumnPropertyWrapper columnPropertyWrapper)
        {
            string bindingPath;

            if (!string.IsNullOrEmpty(columnPropertyWrapper.ColumnProperties.CopyPasteBindingPath))
            {
                bindingPath = columnPropertyWrapper.ColumnProperties.CopyPasteBindingPath;
            }
            else
            {
                bindingPath = columnPropertyWrapper.Binding;
            }

            return bindingPath;
        }

        /// <summary>
        /// With a row selected, the row setting alone decides. Otherwise there must be at least one
        /// selected cell and every selected cell must pass CanExecuteCopyCommand, so an empty
        /// selection cannot be copied.
        /// </summary>
        private bool OnCopyCommandCanExecute(object obj)
        {
            if (this.SelectedItem != null)
            {
                return this.CanExecuteRowCopyPaste;
            }

            return this.SelectedCells.Any() && this.SelectedCells.Select(cellInfo => this.CanExecuteCopyCommand(cellInfo.Column, cellInfo.Item)).All(valid => valid);
        }

        private void OnCopyCommandExecute()
        {
            this.CopySelectedCellsToClipboardIfPossible();
        }

        private bool OnCutCommandCanExecute(object obj)
        {
            return this.CanExecuteCellCopyPaste;
        }

        /// <summary>
        /// Cut is copy followed by clearing the cells, and the clearing only happens when the copy
        /// succeeded.
        /// </summary>
        private void OnCutCommandExecute()
        {
            if (this.CopySelectedCellsToClipboardIfPossible())
            {
                this.DeleteContentOfSelectedCells();
            }
        }

        private void OnDeleteCellCommandExecute()
        {
            this.DeleteContentOfSelectedCells();
        }

        /// <summary>
        /// Delete is offered when at least one selected cell is editable and may be set to null
        /// according to DataGridHelper.
        /// </summary>
        private bool OnDeleteCommandCanExecute(object obj)
        {
            return this.SelectedCells.Any(cell => DataGridHelper.CanEdit(cell) && DataGridHelper.CanBeNull(cell));
        }

        /// <summary>
        /// Reads the clipboard on every CanExecute query. An empty or foreign clipboard gives a
        /// count of 0, and paste is disabled.
        /// </summary>
        private bool OnPasteCommandCanExecute(object obj)
        {
            return this.TryGetClipboardContent().Count > 0 && this.CanPasteContent();
        }

        /// <summary>
        /// Pastes the clipboard block into the selected cells, repeating it when the selection is
        /// larger. For example, a copied block of 2 columns by 1 row pasted into 3 columns by 2
        /// rows fills both rows of column 1 with copied column 0, column 2 with copied column 1,
        /// and column 3 with copied column 0 again.
        /// </summary>
        private void OnPasteCommandExecute()
        {
            var content = this.TryGetClipboardContent();
            var cells = this.SelectedCells.ToList();

            var xGroup = cells.GroupBy(info => info.Column).ToList();
            int columnIndex = 0;
            foreach (var columnGroup in xGroup)
            {
                int xi = columnIndex;
                // Only the clipboard entries of the current source column are candidates for this
                // target column.
                var columnSelection = content.Where(info => info.PosX == xi).ToList();
                int rowIndex = 0;
                foreach (var cell in columnGroup)
                {
                    // The row position wraps back to 0 when it reaches the number of entries in
                    // the source column, so a 2-value column fills 4 target rows as 0, 1, 0, 1. A
                    // gap in PosY gives null here, and that target cell stays unchanged.
                    this.PasteContent(columnSelection.FirstOrDefault(info => info.PosY == rowIndex), cell);
                    rowIndex += 1;
                    if (rowIndex >= columnSelection.Count)
                    {
                        rowIndex = 0;
                    }
                }

                columnIndex += 1;
                // After each target column, the source column advances, and it wraps to 0 when the
                // clipboard has no entries for the next PosX.
                if (content.All(info => info.PosX != columnIndex))
                {
                    columnIndex = 0;
                }
            }

            // Re-selecting the pasted cells with this flag set keeps OnSelectedCellsChanged from
            // committing edits or resetting the Tab state while this runs. Only cells that are
            // currently realized can be found and re-selected.
            this.DoIgnoreNextCellSelection = true;
            foreach (var cell in cells.Select(cellInfo => VisualHelperClass.TryToFindGridCell(this, cellInfo)).Where(cell => cell != null))
            {
                cell.IsSelected = true;
            }
            this.DoIgnoreNextCellSelection = false;
        }

        /// <summary>
        /// Writes one clipboard value into one cell if the cell is editable, the item has the
        /// target property, the converter accepts the value for that property's type, and the value
        /// passes the column's validation. Otherwise the cell is left as it is.
        /// </summary>
        private void PasteContent(DataGridClipboardInfo possibleValue, DataGridCellInfo cellInfo)
        {
            if (DataGridHelper.CanEdit(cellInfo))
            {
                var columnWrapper = this.GetColumnWrapper(cellInfo.Column);
                string bindingPath = this.GetBindingPropertyNameFromColumn(columnWrapper);

                if (possibleValue != null)
                {
                    if (!string.IsNullOrEmpty(bindingPath) && this.PasteConverter != null)
                    {
                        object pasteItem;
                        var bindingInfo = ReflectionHelper.GetPropertyInfo(cellInfo.Item, bindingPath, out pasteItem);
                        if (bindingInfo == null)
                        {
                            return;
                        }

                        bool? isValueValid;
                        // The converter receives the target property's type and reports in
                        // isValueValid whether the conversion worked. Only true allows the write,
                        // so null (unknown) blocks it as well.
                        var valueToPaste = this.PasteConverter.Convert(possibleValue.Value, bindingInfo.PropertyType, null, CultureInfo.CurrentCulture, out isValueValid);

                        var validation = DataGridHelper.GetValidation(columnWrapper, cellInfo.Item);
                        // Number columns without their own validation get one built on a temporary
                        // TextBox configured like the column editor. Bound limits and settings are
                        // read from the row item through reflection and override fixed limits,
                        // while fixed step size and decimal places are applied after their bound
                        // values and so override them.
                        if (validation == null && columnWrapper.DataGridCellTemplate == DataGridCellTemplate.NumberCellTemplate)
                        {
                            var numberWrapper = (NumberColumnPropertyWrapper)columnWrapper;

                            var textBox = new TextBox();

                            if (numberWrapper.MaxValue != null)
                            {
                                textBox.SetValue(TextBoxBehavior.MaximumProperty, numberWrapper.MaxValue);
                            }

                            if (numberWrapper.MinValue != null)
                            {
                                textBox.SetValue(TextBoxBehavior.MinimumProperty, numberWrapper.MinValue);
                            }

                            if (!string.IsNullOrEmpty(numberWrapper.MaxValueBindingPath))
                            {
                                var maxValue = ReflectionHelper.GetProperty(cellInfo.Item, numberWrapper.MaxValueBindingPath);
                                textBox.SetValue(TextBoxBehavior.MaximumProperty, maxValue);
                            }

                            if (!string.IsNullOrEmpty(numberWrapper.MinValueBindingPath))
                            {
                                var minValue = ReflectionHelper.GetProperty(cellInfo.Item, numberWrapper.MinValueBindingPath);
                                textBox.SetValue(TextBoxBehavior.MinimumProperty, minValue);
                            }

                            if (!string.IsNullOrEmpty(numberWrapper.StepSizeBindingPath))
                            {
                                var stepSizeBinding = ReflectionHelper.GetProperty(cellInfo.Item, numberWrapper.StepSizeBindingPath);
                                textBox.SetValue(TextBoxBehavior.StepSizeProperty, stepSizeBinding);
                            }

                            if (numberWrapper.StepSize != null)
                            {
                                textBox.SetValue(TextBoxBehavior.StepSizeProperty, numberWrapper.StepSize);
                            }

                            if (!string.IsNullOrEmpty(numberWrapper.DecimalPlacesBindingPath))
                            {
                                var decimalPlacesBinding = ReflectionHelper.GetProperty(cellInfo.Item, numberWrapper.DecimalPlacesBindingPath);
                                textBox.SetValue(TextBoxBehavior.DecimalPlacesProperty, decimalPlacesBinding);
                            }

                            if (numberWrapper.DecimalPlaces != null)
                            {
                                textBox.SetValue(TextBoxBehavior.DecimalPlacesProperty, numberWrapper.DecimalPlaces);
                            }

                            validation = TextBoxBehavior.Validation(textBox);
                        }

                        // A null converted value is validated and, if accepted, written as an
                        // empty string.
                        if (valueToPaste == null)
                        {
                            valueToPaste = string.Empty;
                        }

                        // Despite its name, validationValid is true when validation rejects the
                        // text, and the write requires it to be false.
                        var validationValid = false;

                        if (validation != null)
                        {
                            validationValid = !TextBoxBehavior.IsInputValid(validation, valueToPaste.ToString());
                        }

                        if (isValueValid == true && !validationValid)
                        {
                            ReflectionHelper.SetValueOnProperty(cellInfo.Item, bindingPath, valueToPaste);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Never returns null: a missing format or data of another type gives a new empty
        /// collection, so callers can check Count directly.
        /// </summary>
        private Collection<DataGridClipboardInfo> TryGetClipboardContent()
        {
            var empty = new Collection<DataGridClipboardInfo>();

            if (Clipboard.ContainsData(ClipboardFormat))
            {
                var cbStorage = Clipboard.GetData(ClipboardFormat);
                var storage = cbStorage as Collection<DataGridClipboardInfo>;

                if (storage != null)
                {
                    return storage;
                }
            }

            return empty;
        }

        static DataGridBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataGridBase), new FrameworkPropertyMetadata(typeof(DataGridBase)));
        }

        /// <summary>
        /// Registers SelectAll and the Ctrl+X, Ctrl+C and Ctrl+V bindings. While focus is inside
        /// the grid, OnPreviewKeyDown runs Ctrl+C and Ctrl+X itself and marks the key handled, so
        /// those commands run once. Ctrl+V has no case there and reaches its key binding.
        /// ClipboardCopyMode None switches off the DataGrid's own text copy in favour of these
        /// commands.
        /// </summary>
        public DataGridBase()
        {
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.SelectAll, this.OnSelectAllExecute));
            this.CutCommand = new ActionRibbonCommand(this.OnCutCommandExecute, this.OnCutCommandCanExecute, true);
            this.CopyCommand = new ActionRibbonCommand(this.OnCopyCommandExecute, this.OnCopyCommandCanExecute, true) { LabelTranslationKey = "CopyTableControlContextMenu", KeyTipAccessTextKey = "CopyInputGesture" };
            this.PasteCommand = new ActionRibbonCommand(this.OnPasteCommandExecute, this.OnPasteCommandCanExecute, true) { LabelTranslationKey = "PasteTableControlContextMenu", KeyTipAccessTextKey = "PasteInputGesture" };
            this.DeleteCellCommand = new ActionRibbonCommand(this.OnDeleteCellCommandExecute, this.OnDeleteCommandCanExecute, true) { LabelTranslationKey = "DeleteTableControlContextMenu", KeyTipAccessTextKey = "DeleteInputGesture" };
            this.InputBindings.Add(new KeyBinding { Key = Key.X, Modifiers = ModifierKeys.Control, Command = this.CutCommand });
            this.InputBindings.Add(new KeyBinding { Key = Key.C, Modifiers = ModifierKeys.Control, Command = this.CopyCommand });
            this.InputBindings.Add(new KeyBinding { Key = Key.V, Modifiers = ModifierKeys.Control, Command = this.PasteCommand });
            this.AllowDrop = false;
            this.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
            this.ClipboardCopyMode = DataGridClipboardCopyMode.None;
        }

        public ContextMenu CellSelectionContextMenu
        {
            get => (ContextMenu)this.GetValue(CellSelectionContextMenuProperty);
            set => this.SetValue(CellSelectionContextMenuProperty, value);
        }

        /// <summary>
        /// Looked up from the visual tree each time through DataGridHelper, so it is only available
        /// once the template has been applied.
        /// </summary>
        public System.Windows.Controls.Primitives.DataGridColumnHeadersPresenter ColumnHeadersPresenter
        {
            get
            {
                return DataGridHelper.GetDataGridColumnHeadersPresenter(this);
            }
        }

        public int ColumnIndexSelectionContextMenuOpen
        {
            get => (int)this.GetValue(ColumnIndexSelectionContextMenuOpenProperty);
            set => this.SetValue(ColumnIndexSelectionContextMenuOpenProperty, value);
        }

        public ContextMenu ColumnSelectionContextMenu
        {
            get => (ContextMenu)this.GetValue(ColumnSelectionContextMenuProperty);
            set => this.SetValue(ColumnSelectionContextMenuProperty, value);
        }

        public ObservableCollection<NewColumnPropertyWrapper> ColumnsSource
        {
            get => (ObservableCollection<NewColumnPropertyWrapper>)this.GetValue(ColumnsSourceProperty);
            set => this.SetValue(ColumnsSourceProperty, value);
        }

        public object DefaultItem
        {
            get => this.GetValue(DefaultItemProperty);
            set => this.SetValue(DefaultItemProperty, value);
        }

        public ICommand DropRow
        {
            get => (ICommand)this.GetValue(DropRowProperty);
            set => this.SetValue(DropRowProperty, value);
        }

        public Collection<UIElement> DropTargets
        {
            get => (Collection<UIElement>)this.GetValue(DropTargetsProperty);
            set => this.SetValue(DropTargetsProperty, value);
        }

        public bool IsDynamicRowHeight
        {
            get => (bool)this.GetValue(IsDynamicRowHeightProperty);
            set => this.SetValue(IsDynamicRowHeightProperty, value);
        }

        public bool IsHideContent
        {
            get => (bool)this.GetValue(IsHideContentProperty);
            set => this.SetValue(IsHideContentProperty, value);
        }

        public string IsSelectedBindingPath
        {
            get => (string)this.GetValue(IsSelectedBindingPathProperty);
            set => this.SetValue(IsSelectedBindingPathProperty, value);
        }

        public Func<IList, bool, IList> PreviewDeleteItems
        {
            get => (Func<IList, bool, IList>)this.GetValue(PreviewDeleteItemsProperty);
            set => this.SetValue(PreviewDeleteItemsProperty, value);
        }

        public Func<IList, bool> DeleteItemsFunction
        {
            get => (Func<IList, bool>)this.GetValue(DeleteItemsFunctionProperty);
            set => this.SetValue(DeleteItemsFunctionProperty, value);
        }

        public string RowHeaderContentBindingPath
        {
            get => (string)this.GetValue(RowHeaderContentBindingPathProperty);
            set => this.SetValue(RowHeaderContentBindingPathProperty, value);
        }

        public int RowHeaderStartNumber
        {
            get => (int)this.GetValue(RowHeaderStartNumberProperty);
            set => this.SetValue(RowHeaderStartNumberProperty, value);
        }

        public ContextMenu RowSelectionContextMenu
        {
            get => (ContextMenu)this.GetValue(RowSelectionContextMenuProperty);
            set => this.SetValue(RowSelectionContextMenuProperty, value);
        }

        public string RowToolTipBindingPath
        {
            get => (string)this.GetValue(RowToolTipBindingPathProperty);
            set => this.SetValue(RowToolTipBindingPathProperty, value);
        }

        public object SelectionContextMenuDataContext
        {
            get => this.GetValue(SelectionContextMenuDataContextProperty);
            set => this.SetValue(SelectionContextMenuDataContextProperty, value);
        }

        public bool ShowColumnGroupNames
        {
            get => (bool)this.GetValue(ShowColumnGroupNamesProperty);
            set => this.SetValue(ShowColumnGroupNamesProperty, value);
        }

        public bool ShowDefaultRow
        {
            get => (bool)this.GetValue(ShowDefaultRowProperty);
            set => this.SetValue(ShowDefaultRowProperty, value);
        }

        public bool ShowRowHeaderNumbers
        {
            get => (bool)this.GetValue(ShowRowHeaderNumbersProperty);
            set => this.SetValue(ShowRowHeaderNumbersProperty, value);
        }

        public bool ShowRowHeaderNumbersDownward
        {
            get => (bool)this.GetValue(ShowRowHeaderNumbersDownwardProperty);
            set => this.SetValue(ShowRowHeaderNumbersDownwardProperty, value);
        }

        public string SubLineBindingPath
        {
            get => (string)this.GetValue(SubLineBindingPathProperty);
            set => this.SetValue(SubLineBindingPathProperty, value);
        }

        /// <summary>
        /// Computed by DataGridHelper on every access. ColumnIndexFromDisplayIndex uses it to
        /// translate a display position into a position in Columns.
        /// </summary>
        internal List<int> DisplayIndexMap
        {
            get
            {
                return DataGridHelper.GetDataGridDisplayIndexMap(this);
            }
        }

        /// <summary>
        /// While true, OnSelectedCellsChanged skips its own logic (Tab-state reset, queued cell
        /// selection, default-row unselect, commit). Code sets it only around its own programmatic
        /// selection changes and clears it right after.
        /// </summary>
        internal bool DoIgnoreNextCellSelection { get; set; }

        /// <summary>
        /// One-shot flag: OnKeyDown drops the next key-down and clears the flag. It is set when
        /// Shift+Return moves focus into the default row, so that key press is not handled a second
        /// time.
        /// </summary>
        internal bool DoIgnoreNextKeyDownEvent { get; set; }

        /// <summary>
        /// Linear search through columnHash. It returns null for columns not created from
        /// ColumnsSource, and several callers use the result without checking for null.
        /// </summary>
        public NewColumnPropertyWrapper GetColumnWrapper(DataGridColumn column)
        {
            var value = this.columnHash.FirstOrDefault(pair => pair.Key.Equals(column)).Value;

            return value;
        }

        /// <summary>
        /// Only realized rows are searched, so an index whose row is scrolled out of view under
        /// virtualization gives null.
        /// </summary>
        public DataGridRow GetRowByIndex(int index)
        {
            return this.GetRows().FirstOrDefault(row => row.GetIndex() == index);
        }

        /// <summary>
        /// Returns null when the item has no generated row container, for example because it is
        /// virtualized away.
        /// </summary>
        public DataGridRow GetRowByItem(object item)
        {
            return this.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
        }

        /// <summary>
        /// Yields only rows that currently have containers, in ItemsSource order. Items without a
        /// row are skipped. When ItemsSource is null, it yields a single null, so callers filter
        /// out nulls.
        /// </summary>
        public IEnumerable<DataGridRow> GetRows()
        {
            var items = this.ItemsSource;

            if (items != null)
            {
                var tagContainers = items.Cast<object>().Select(item => this.ItemContainerGenerator.ContainerFromItem(item));
                var rows = tagContainers.OfType<DataGridRow>();

                foreach (var row in rows)
                {
                    yield return row;
                }
            }
            else
            {
                yield return null;
            }
        }

        /// <summary>
        /// Restores the layout written by SaveColumnsSettings. Each child element's first attribute
        /// is taken as the column's position in Columns. Entries that do not parse or point past
        /// the end are skipped, and values missing from an entry keep the column's current state.
        /// </summary>
        public void LoadColumnsSettings(XElement element)
        {
            var columns = element.Elements();

            foreach (var col in columns)
            {
                int colKey;
                if (int.TryParse(col.FirstAttribute.Value, out colKey) && colKey < this.Columns.Count)
                {
                    var column = this.Columns[colKey];

                    var displayIndex = column.DisplayIndex;
                    var sortDirection = column.SortDirection;
                    var visibility = column.Visibility;
                    var width = column.Width;

                    foreach (var attribute in col.Attributes())
                    {
                        var attributeName = attribute.Name.LocalName;

                        switch (attributeName)
                        {
                            // Attributes are matched by name, so Header, HeaderStringFormat and
                            // Index, which the save step also writes, fall through the switch
                            // unused. Unparseable values keep the current setting.
                            case "DisplayIndex":
                                int displayIndexTemp;
                                if (!int.TryParse(attribute.Value, out displayIndexTemp))
                                {
                                    break;
                                }
                                displayIndex = displayIndexTemp;
                                break;
                            case "SortDirection":
                                ListSortDirection listSortDirectionResult;
                                if (!Enum.TryParse(attribute.Value, out listSortDirectionResult))
                                {
                                    break;
                                }
                                sortDirection = listSortDirectionResult;
                                break;
                            case "Visibility":
                                Visibility visibilityTmp;
                                if (Enum.TryParse(attribute.Value, out visibilityTmp))
                                {
                                    visibility = visibilityTmp;
                                }

                                break;
                            case "BindingPath":
                                // no action it is only needed for readability
                                break;
                        }
                    }

                    // The width must be the entry's first child element. Its numbers are parsed
                    // with the invariant culture, matching the invariant text that XAttribute
                    // writes for doubles. For example, Key="1" Type="Star" DesiredValue="120"
                    // DisplayValue="120" restores a 1* column that last measured 120 units.
                    var firstelement = col.FirstElement();
                    if (firstelement.Name.LocalName == "Width")
                    {
                        var widthKey = 0.0;
                        var widthUnitType = DataGridLengthUnitType.Auto;
                        var widthDesiredvalue = 0.0;
                        var widthDisplayValue = 0.0;

                        foreach (var attribute in firstelement.Attributes())
                        {
                            var attributeName = attribute.Name.LocalName;

                            switch (attributeName)
                            {
                                case "Key":
                                    // double.Parse throws on malformed text here, unlike the
                                    // TryParse calls used for the other attributes.
                                    widthKey = double.Parse(attribute.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                    break;
                                case "Type":
                                    DataGridLengthUnitType widthUnitTypeTmp;
                                    if (!Enum.TryParse(attribute.Value, out widthUnitTypeTmp))
                                    {
                                        break;
                                    }
                                    widthUnitType = widthUnitTypeTmp;
                                    break;
                                case "DesiredValue":
                                    widthDesiredvalue = double.Parse(attribute.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                    break;
                                case "DisplayValue":
                                    widthDisplayValue = double.Parse(attribute.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo);
                                    break;
                            }
                        }

                        width = new DataGridLength(widthKey, widthUnitType, widthDesiredvalue, widthDisplayValue);
                    }

                    // A negative display index read from the file is ignored. Each assignment
                    // makes the DataGrid shift the other columns, so indexes are applied one
                    // column at a time in file order.
                    if (displayIndex >= 0)
                    {
                        column.DisplayIndex = displayIndex;
                    }

                    column.SortDirection = sortDirection;
                    column.Width = width;
                    column.Visibility = visibility;
                }
            }
        }

        /// <summary>
        /// Appends one Column element per column in Columns order, holding its position, header,
        /// display index, sort direction, visibility and full DataGridLength. A null header or sort
        /// direction leaves that attribute out, because SetAttributeValue removes attributes set to
        /// null.
        /// </summary>
        public void SaveColumnsSettings(XElement element)
        {
            foreach (var column in this.Columns)
            {
                var columnElement = new XElement("Column");

                columnElement.SetAttributeValue("Index", this.Columns.IndexOf(column));
                columnElement.SetAttributeValue("Header", column.Header);
                columnElement.SetAttributeValue("HeaderStringFormat", column.HeaderStringFormat);
                columnElement.SetAttributeValue("DisplayIndex", column.DisplayIndex);
                columnElement.SetAttributeValue("SortDirection", column.SortDirection);
                columnElement.SetAttributeValue("Visibility", column.Visibility.ToString());
                var widthElement = new XElement(
                    "Width",
                    new XAttribute("Key", column.Width.Value),
                    new XAttribute("Type", column.Width.UnitType),
                    new XAttribute("DesiredValue", column.Width.DesiredValue),
                    new XAttribute("DisplayValue", column.Width.DisplayValue));
                columnElement.Add(widthElement);

                element.Add(columnElement);
            }
        }

        /// <summary>
        /// Decides which keys must not start type-to-edit in OnPreviewKeyDown: Enter, Tab,
        /// navigation, modifier and system keys, Delete, Clear, Apps, and any key pressed while
        /// exactly Ctrl is held. For example, Ctrl+A returns true, while Ctrl+Shift+A does not
        /// match the Ctrl rule.
        /// </summary>
        internal static bool IsControlKey(Key key)
        {
            if (key == Key.Enter
                || key == Key.Tab

                /* Navigation keys */
                || key == Key.Left
                || key == Key.Right
                || key == Key.Up
                || key == Key.Down
                || key == Key.Escape

                /* System Control Actions */
                || key == Key.LeftShift
                || key == Key.RightShift
                || key == Key.LeftAlt
                || key == Key.RightAlt
                || key == Key.LeftCtrl
                || key == Key.RightCtrl
                || key == Key.System
                || key == Key.Capital
                || key == Key.LWin
                || key == Key.RWin
                || key == Key.Delete
                || key == Key.Clear
                || key == Key.Apps
                || key == Key.Prior
                || key == Key.Next
                || key == Key.End
                || key == Key.Home

                /* Ctrl * */
                || (Keyboard.Modifiers == ModifierKeys.Control))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The new-item row can be identified by either the DataGridHelper placeholder or
        /// CollectionView.NewItemPlaceholder, and both count as the placeholder.
        /// </summary>
        internal bool IsNewItemPlaceholder(object referenceObject)
        {
            return referenceObject == DataGridHelper.GetDataGridNewItemsPlaceholder() || referenceObject == CollectionView.NewItemPlaceholder;
        }

        /// <summary>
        /// Before the DataGrid starts an edit, the cell is found from the single selected cell or
        /// from the element that raised the event. Read-only cells (through the attached property)
        /// cancel the edit. Check box columns are left to the base class unchanged.
        /// </summary>
        protected override void OnBeginningEdit(DataGridBeginningEditEventArgs e)
        {
            DataGridCell cell = null;
            if (this.SelectedCells.Count == 1)
            {
                cell = VisualHelperClass.TryToFindGridCell(this, this.SelectedCells[0]);
            }

            if (cell == null && e.EditingEventArgs != null)
            {
                cell = VisualHelperClass.FindChild<DataGridCell>((e.EditingEventArgs.Source as UIElement), string.Empty) ?? VisualHelperClass.FindVisualParent<DataGridCell>(e.EditingEventArgs.Source as UIElement);
            }

            if (cell != null && !(cell.Column is DataGridCheckBoxColumn))
            {
                if ((bool)cell.GetValue(DataGridAttachedProperties.IsDataGridCellReadOnlyProperty))
                {
                    e.Cancel = true;
                }
                else if (!this.ignoreNextEditChangeEvent && !Keyboard.IsKeyDown(Key.Delete))
                {
                    this.ignoreNextEditChangeEvent = true;
                    this.BeginEdit();
                    this.ignoreNextEditChangeEvent = false;

                    // When the cell template has an input field named PART_InputField, it gets
                    // focus with all its text selected, so typing replaces the old value.
                    var textBox = VisualHelperClass.FindChild<TextBox>(cell, "PART_InputField");
                    if (textBox != null)
                    {
                        textBox.Focus();
                        textBox.SelectAll();
                    }
                }
            }

            base.OnBeginningEdit(e);
        }

        /// <summary>
        /// Focus goes back to the grid when a menu raised from the grid itself closes, so keyboard
        /// commands keep working afterwards.
        /// </summary>
        protected override void OnContextMenuClosing(ContextMenuEventArgs e)
        {
            var grid = e.OriginalSource as DataGridBase;
            if (grid?.IsFocused == false)
            {
                grid.Focus();
            }

            base.OnContextMenuClosing(e);
        }

        /// <summary>
        /// PrepareContextMenu picks and assigns a row, cell or column menu. When none applies, the
        /// grid's original menu is put back. The base handler is not called.
        /// </summary>
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            var focusedElement = e.OriginalSource as DependencyObject;

            if (!this.PrepareContextMenu(focusedElement))
            {
                this.ContextMenu = this.dataGridContextMenu;
            }
        }

        /// <summary>
        /// When editing is cancelled in a combo box column shown as a popup configuration, the
        /// selected popup row's CloseCommand runs so the popup state is discarded.
        /// </summary>
        protected override void OnExecutedCancelEdit(ExecutedRoutedEventArgs e)
        {
            var cell = e.OriginalSource as DataGridCell;
            if (cell != null && this.GetColumnWrapper(cell.Column) != null)
            {
                var isPopupSupported = false;
                var comboBoxColumn = cell.Column as DataGridComboBoxColumn;
                if (comboBoxColumn != null)
                {
                    isPopupSupported = comboBoxColumn.ShowAsPopupConfig;
                }

                if (isPopupSupported)
                {
                    var row = (cell.Content as ComboBox)?.SelectedItem as PopupConfigRowContainerItem;
                    row?.CloseCommand?.Execute(null);
                }
            }

            base.OnExecutedCancelEdit(e);
        }

        /// <summary>
        /// Committing a combo box or headline combo box cell keeps the cell selected and runs
        /// ApplyCommand of the bound value when that value is a PopupConfigRowContainerItem. Both
        /// combo wrappers are cast to ComboBoxColumnPropertyWrapper to read the binding path.
        /// </summary>
        protected override void OnExecutedCommitEdit(ExecutedRoutedEventArgs e)
        {
            var cell = e.OriginalSource as DataGridCell;
            if (cell != null)
            {
                var columnWrapper = this.GetColumnWrapper(cell.Column);
                if (columnWrapper != null)
                {
                    if (columnWrapper.DataGridCellTemplate == DataGridCellTemplate.ComboBoxCellTemplate || columnWrapper.DataGridCellTemplate == DataGridCellTemplate.HeadLineComboBoxCellTemplate)
                    {
                        var comboBoxWrapper = (ComboBoxColumnPropertyWrapper)columnWrapper;
                        cell.IsSelected = true;
                        if (!string.IsNullOrEmpty(comboBoxWrapper.Binding))
                        {
                            var rowPopup = ReflectionHelper.GetProperty(cell.DataContext, comboBoxWrapper.Binding) as PopupConfigRowContainerItem;
                            rowPopup?.ApplyCommand?.Execute(null);
                        }
                    }
                }
            }

            base.OnExecutedCommitEdit(e);
        }

        /// <summary>
        /// Replaces row deletion whenever the user may delete rows: PreviewDeleteItems may filter
        /// the selection, and DeleteItemsFunction may take over removal. The event is then marked
        /// handled and the base deletion never runs. When CanUserDeleteRows is false, the base
        /// handler decides.
        /// </summary>
        protected override void OnExecutedDelete(ExecutedRoutedEventArgs e)
        {
            if (this.CanUserDeleteRows)
            {
                IEditableCollectionView itemsCollectionView = this.Items;
                if (itemsCollectionView != null)
                {
                    System.Collections.IList itemsToDelete = this.SelectedItems;
                    if (this.PreviewDeleteItems != null)
                    {
                        itemsToDelete = this.PreviewDeleteItems.Invoke(itemsToDelete, true);
                    }

                    if (this.DeleteItemsFunction != null)
                    {
                        this.DeleteItemsFunction.Invoke(itemsToDelete);
                    }
                    else
                    {
                        // Get a separate copy of the items to be deleted - avoid changing the collection while enumerating it
                        var selectedItemTotal = itemsToDelete.Count;
                        var itemsToDeleteList = new ArrayList(itemsToDelete);

                        for (var i = 0; i < selectedItemTotal; i++)
                        {
                            var itemToDelete = itemsToDeleteList[i];

                            // Delete it if it's not the new item row.  To delete that, the user must press ESC.
                            if (itemToDelete != CollectionView.NewItemPlaceholder)
                            {
                                itemsCollectionView.Remove(itemToDelete);
                            }
                        }
                    }
                }

                this.Focus();
                e.Handled = true;
                return;
            }

            base.OnExecutedDelete(e);
        }

        /// <summary>
        /// Clears the cell selection after the base class has initialized the new item.
        /// </summary>
        protected override void OnInitializingNewItem(InitializingNewItemEventArgs e)
        {
            base.OnInitializingNewItem(e);
            this.SelectedCells.Clear();
        }

        /// <summary>
        /// A key-down is dropped only once after DoIgnoreNextKeyDownEvent was set, and the flag is
        /// cleared at the same time.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.DoIgnoreNextKeyDownEvent)
            {
                this.DoIgnoreNextKeyDownEvent = false;
                return;
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Row numbers are written as rows are generated, and only when no header content path is
        /// set. Example: with RowHeaderStartNumber 1, the row at index 4 shows 5; with downward
        /// numbering and 10 items, it shows 6.
        /// </summary>
        protected override void OnLoadingRow(DataGridRowEventArgs e)
        {
            if (e.Row != null)
            {
                if (string.IsNullOrEmpty(this.RowHeaderContentBindingPath))
                {
                    if (this.ShowRowHeaderNumbers)
                    {
                        this.SetRowHeaderNumber(e.Row);
                    }

                    if (this.ShowRowHeaderNumbersDownward)
                    {
                        this.SetRowHeaderNumbersDownward(e.Row);
                    }
                }
            }

            base.OnLoadingRow(e);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            this.ClearColumnHeaderMouseOverHighLighting();
            this.ClearRowMouseOverHighLighting();

            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Highlights the header and the row of the cell under the mouse. All highlights are
        /// cleared first so that exactly one row and one header stay marked.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            var cell = VisualHelperClass.FindVisualParent<DataGridCell>(e.OriginalSource as UIElement, 10);

            if (cell != null)
            {
                this.ClearColumnHeaderMouseOverHighLighting();
                this.ClearRowMouseOverHighLighting();

                // The header is found through the display index, because header containers are
                // ordered by column position and not by display order.
                var mouseOverColumnHeader = this.ColumnHeaderFromDisplayIndex(cell.Column.DisplayIndex);
                mouseOverColumnHeader?.SetValue(DataGridAttachedProperties.IsMouseOverHighLightProperty, true);

                var mouseOverRow = DataGridHelper.GetDataGridRow(cell);
                mouseOverRow?.SetValue(DataGridAttachedProperties.IsMouseOverHighLightProperty, true);
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Combo box editors open their drop-down as soon as editing starts. When IsDropDownOpen is
        /// bound, the item property behind the binding is set to true through reflection instead of
        /// setting the control, so the binding is not overwritten.
        /// </summary>
        protected override void OnPreparingCellForEdit(DataGridPreparingCellForEditEventArgs e)
        {
            if (e.Column is DataGridComboBoxColumn)
            {
                var comboBox = e.EditingElement as ComboBox;
                if (comboBox != null)
                {
                    var isComboBoxOpenBinding = BindingOperations.GetBinding(comboBox, ComboBox.IsDropDownOpenProperty);

                    if (isComboBoxOpenBinding != null)
                    {
                        if (!string.IsNullOrEmpty(isComboBoxOpenBinding.Path?.Path))
                        {
                            ReflectionHelper.SetValueOnProperty(comboBox.DataContext, isComboBoxOpenBinding.Path.Path, true);
                        }
                    }
                    else
                    {
                        comboBox.IsDropDownOpen = true;
                    }
                }
            }

            base.OnPreparingCellForEdit(e);

            // In the new-item row, the first TextBox of the editor gets focus after the base
            // preparation.
            if (e.Row.IsNewItem)
                VisualHelperClass.FindChild<TextBox>(e.EditingElement, string.Empty)?.Focus();
        }

        /// <summary>
        /// Handles the grid's own keys before the DataGrid does. When no case reports that it took
        /// over, a printable key on an editable cell starts editing so the user can type straight
        /// into the cell. Tab and Return always report that they took over, which skips both
        /// type-to-edit and the base handler.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            var cell = VisualHelperClass.FindVisualParent<DataGridCell>(e.OriginalSource as UIElement);

            var start = false;

            switch (e.Key)
            {
                // StartDefaultCellEdit returns false, so F2 continues into the type-to-edit path
                // below. For a normal cell F2 is not a control key and so starts the edit.
                case Key.F2:
                    start = this.StartDefaultCellEdit(cell, e);

                    break;
                // DeleteContentOfSelectedCells also returns false, but Delete is a control key, so
                // no edit starts afterwards.
                case Key.Delete:
                    start = this.DeleteContentOfSelectedCells(e);
                    break;

                case Key.Tab:
                case Key.Return:
                    start = this.ChangeCellSelectionByKeyboard(e, cell);
                    break;

                // Ctrl+D clears both row and cell selection.
                case Key.D:
                    if (Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        this.UnselectAll();
                        this.UnselectAllCells();
                    }

                    break;

                case Key.Escape:
                    this.CancelEdit();
                    break;

                // Up and Down move the selected row only while a whole row is selected. The first
                // cell of the new row gets focus after scrolling so keyboard input follows the
                // selection.
                case Key.Up:
                case Key.Down:
                    if (this.SelectedItem != null)
                    {
                        var oldIndex = this.SelectedIndex;
                        if (e.Key == Key.Up)
                        {
                            if (this.SelectedIndex > 0)
                            {
                                this.SelectedIndex--;
                            }
                        }
                        else
                        {
                            this.SelectedIndex++;
                        }

                        if (oldIndex != this.SelectedIndex)
                        {
                            this.ScrollIntoView(this.SelectedItem);
                            VisualHelperClass.TryToFindGridCell(this, this.SelectedCells.First())?.Focus();
                        }

                        e.Handled = true;
                    }

                    break;
                case Key.C:
                    if (Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        if (this.CopyCommand.CanExecute())
                        {
                            this.CopyCommand.Execute();
                        }

                        e.Handled = true;
                    }

                    break;
                case Key.X:
                    if (Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        if (this.CutCommand.CanExecute())
                        {
                            this.CutCommand.Execute();
                        }

                        e.Handled = true;
                    }

                    break;
                // Paste is run on Ctrl+P in this handler. Ctrl+V goes through the key binding
                // added in the constructor instead.
                case Key.P:
                    if (Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        if (this.PasteCommand.CanExecute())
                        {
                            this.PasteCommand.Execute();
                        }

                        e.Handled = true;
                    }

                    break;
            }

            if (!start)
            {
                if (cell == null)
                {
                    cell = e.OriginalSource as DataGridCell;
                }

                if (cell != null)
                {
                    // Default-row cells handle their own typing, so the method returns before the
                    // base handler.
                    if (cell.GetType() == typeof(DefaultCell))
                    {
                        return;
                    }

                    var value = cell.GetValue(DataGridAttachedProperties.IsDataGridCellReadOnlyProperty);

                    if (value != null
                        && value != DependencyProperty.UnsetValue
                        && !(bool)value
                        && !cell.Column.IsReadOnly
                        && !IsControlKey(e.Key))
                    {
                        // Both flags are set around BeginEdit: one stops OnBeginningEdit from
                        // starting the edit a second time, and the other stops
                        // OnSelectedCellsChanged from committing the edit that is just opening.
                        this.ignoreNextEditChangeEvent = true;
                        this.DoIgnoreNextCellSelection = true;
                        this.BeginEdit();
                        this.ignoreNextEditChangeEvent = false;
                        this.DoIgnoreNextCellSelection = false;

                        var column = cell.Column as DataGridColumnBase;
                        if (column != null)
                        {
                            // Space on a check box or sub-items cell toggles it through an
                            // automation click and commits the row right away. Other keys only
                            // start the edit.
                            if (column is DataGridCheckBoxColumn || column is DataGridShowSubItemsColumn)
                            {
                                if (e.Key == Key.Space)
                                {
                                    VisualHelperClass.FindVisualChild<IconCheckBox>(cell, null).AutomationButtonBaseClick();
                                    this.CommitEdit(DataGridEditingUnit.Row, true);
                                }
                            }
                            else if (column is DataGridTextColumn || column is DataGridNumberControlColumn)
                            {
                                if (e.Key != Key.Space)
                                {
                                    VisualHelperClass.FindChild<TextBox>(cell, string.Empty)?.Focus();
                                }
                            }
                        }
                    }
                }
                base.OnPreviewKeyDown(e);
            }
        }

        /// <summary>
        /// When focus leaves a TextBox whose behaviour reports an error state, the text is reloaded
        /// from the item and the edit is cancelled, so invalid text is dropped and not committed.
        /// </summary>
        protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            var textBox = e.OldFocus as TextBox;
            var textBoxState = textBox?.GetValue(TextBoxBehavior.ErrorStateProperty);

            if (textBoxState is ErrorState && (ErrorState)textBoxState != ErrorState.NoError)
            {
                textBox.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();
                this.CancelEdit();
            }

            base.OnPreviewLostKeyboardFocus(e);
        }

        /// <summary>
        /// A single right-click on a cell in edit mode prepares and opens the grid's menu directly
        /// and marks the event handled, so the menu appears even while the editor holds focus.
        /// </summary>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            if (e.ClickCount == 1 && e.ChangedButton == MouseButton.Right)
            {
                var focusedElement = e.OriginalSource as DependencyObject;

                var cell = VisualHelperClass.FindAncestor<DataGridCell>(focusedElement);
                if (cell != null && cell.IsEditing)
                {
                    this.PrepareContextMenu(focusedElement);

                    if (this.ContextMenu != null)
                    {
                        this.ContextMenu.IsOpen = true;
                        e.Handled = true;
                    }
                }
            }

            base.OnPreviewMouseDown(e);
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            this.isDragging = true;
            base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            this.isDragging = false;
            base.OnPreviewMouseLeftButtonUp(e);
        }

        /// <summary>
        /// Runs only for selection changes the grid did not make itself. A change that adds and
        /// removes the same number of cells, such as a click to another cell, ends the current Tab
        /// run. Tab moves made by SelectNextCell clear the selection while suppressed and then only
        /// add one cell, so they keep it.
        /// </summary>
        protected override void OnSelectedCellsChanged(SelectedCellsChangedEventArgs e)
        {
            if (!this.DoIgnoreNextCellSelection)
            {
                if (e.AddedCells.Count == e.RemovedCells.Count)
                {
                    this.firstTabbedItem = null;
                }

                // Once the old cell is deselected and nothing is selected, the cell queued by Tab
                // navigation is selected while suppressed, and the queue is emptied.
                if (e.RemovedCells.Any() && this.SelectedCells.Count == 0 && this.cellToSelect != null)
                {
                    this.DoIgnoreNextCellSelection = true;
                    this.cellToSelect.IsSelected = true;
                    this.DoIgnoreNextCellSelection = false;
                    this.cellToSelect = null;
                }

                if (this.ShowDefaultRow)
                {
                    DefaultCell.UnSelectAllCells();
                }

                // Every user selection change commits the current edit when its input is valid,
                // and cancels it otherwise.
                this.CommitEditIfValid();
            }

            base.OnSelectedCellsChanged(e);
        }

        /// <summary>
        /// Without items, the base handler is not called at all, so SelectionChanged is not raised.
        /// A change that adds one item while SelectedItem is still null is also swallowed.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (this.HasItems)
            {
                if (e.AddedItems.Count == 1 && this.SelectedItems.Count == 1 && this.SelectedItem == null)
                {
                    return;
                }

                base.OnSelectionChanged(e);
            }
        }

        /// <summary>
        /// The wait cursor covers the synchronous sort done by the base class, and the cursor is
        /// reset when it returns.
        /// </summary>
        protected override void OnSorting(DataGridSortingEventArgs eventArgs)
        {
            this.Cursor = Cursors.Wait;
            base.OnSorting(eventArgs);
            this.Cursor = null;
        }

        /// <summary>
        /// Allows a Copy drop only over cells of columns registered through RegisterDropColumn. The
        /// stored drop type is not read here.
        /// </summary>
        private static void OnDragColumn(object sender, DragEventArgs e)
        {
            var grid = VisualHelperClass.FindVisualParent<DataGridBase>(e.OriginalSource as UIElement);

            var cell = VisualHelperClass.FindVisualParent<DataGridCell>(e.OriginalSource as UIElement);
            if (cell != null)
            {
                Type isDropIn;
                e.Effects = grid.allowedDropTypesForColumns.TryGetValue(cell.Column, out isDropIn) ? DragDropEffects.Copy : DragDropEffects.None;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Starts a row drag when the left button is down after a press on this grid, over a
        /// selected row, with exactly one item selected. DoDragDrop blocks until the drop ends. A
        /// Move result with a target recorded by OnDropRow then runs the DropRow command and
        /// renumbers the visible row headers.
        /// </summary>
        private static void OnDragDropRowMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var grid = (DataGridBase)sender;

            if ((e.LeftButton != MouseButtonState.Pressed) || !grid.isDragging)
            {
                return;
            }

            var row = VisualHelperClass.FindVisualParent<DataGridRow>((e.OriginalSource as FrameworkElement));

            if ((row != null) && (row.IsSelected) && (grid.SelectedItems.Count == 1))
            {
                var dropItem = row.Item;
                selectedRow = row;
                // Items that implement IDragDropItem may forbid dragging. Items that do not
                // implement it are dragged without this check.
                dargTargetItem = dropItem as IDragDropItem;

                if (dargTargetItem != null)
                {
                    if (!dargTargetItem.CanDrag)
                    {
                        return;
                    }
                }

                if ((DragDrop.DoDragDrop(row, dropItem, DragDropEffects.Move) == DragDropEffects.Move) && (dropTargetItem != null))
                {
                    // Dropping a row onto itself does nothing. After a drop, dropTargetItem is
                    // cleared so the next drag starts without a stale target.
                    if (dropItem != dropTargetItem)
                    {
                        object param = new DropParameter(dropItem, dropTargetItem);
                        grid.DropRow.Execute(param);
                        dropTargetItem = null;

                        // Only one numbering mode is reapplied here, with plain numbering
                        // preferred when both are on.
                        if (grid.ShowRowHeaderNumbers || grid.ShowRowHeaderNumbersDownward)
                        {
                            foreach (var itemRow in grid.GetRows())
                            {
                                if (grid.ShowRowHeaderNumbers)
                                {
                                    grid.SetRowHeaderNumber(itemRow);
                                }
                                else if (grid.ShowRowHeaderNumbersDownward)
                                {
                                    grid.SetRowHeaderNumbersDownward(itemRow);
                                }
                            }
                        }
                    }
                }
            }
        }

        private static void OnDragLeaveRow(object sender, DragEventArgs e)
        {
            if (oldRow != null)
            {
                oldRow.SetValue(Lanvemex.Components.UI.CommonResources.Attached.InternalMelnoroProperties.IsDragBackgroundProperty, false);
            }
        }

        /// <summary>
        /// Scrolls during a drag and highlights the row under the mouse when the dragged item
        /// accepts it. Within 60 units of the top, the view scrolls up by 15, and within 40 units
        /// of the bottom it scrolls down by 15, on every drag-over event.
        /// </summary>
        private static void OnDragRow(object sender, DragEventArgs e)
        {
            var srcElement = sender as FrameworkElement;
            if (srcElement != null)
            {
                var scrollViewer = VisualHelperClass.FindChild<ScrollViewer>(srcElement, string.Empty);
                if (scrollViewer != null)
                {
                    // auf auf gleicher höhe wie der header wird hochgescrollt
                    var mousePosition = e.GetPosition(srcElement);
                    if (mousePosition.Y < 60)
                    {
                        scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - 15);
                    }

                    // auf gleicher höhe wie die info row wird runtergescrollt
                    else if (mousePosition.Y > (srcElement.ActualHeight - 40))
                    {
                        scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + 15);
                    }
                }
            }

            DataGridRow targetRow = null;
            if (selectedRow != null)
            {
                var grid = VisualHelperClass.FindVisualParent<DataGridBase>(selectedRow);
                if (grid != null)
                {
                    // Valid target rows are searched inside the source grid's DropTargets, or
                    // inside the grid itself when that list is empty.
                    if (grid.DropTargets.Any())
                    {
                        targetRow = GetValidDropTarget(e.OriginalSource as UIElement, grid.DropTargets);
                    }
                    else
                    {
                        targetRow = GetValidDropTarget(e.OriginalSource as UIElement, new List<UIElement> { grid });
                    }
                }
            }

            if (targetRow == null)
            {
                e.Effects = DragDropEffects.None;
                if (oldRow != null)
                {
                    oldRow.SetValue(Lanvemex.Components.UI.CommonResources.Attached.InternalMelnoroProperties.IsDragBackgroundProperty, false);
                }
            }
            else
            {
                if (oldRow != null)
                {
                    oldRow.SetValue(Lanvemex.Components.UI.CommonResources.Attached.InternalMelnoroProperties.IsDragBackgroundProperty, false);
                }

                // The highlight and the arrow show only when the target item is an IDragDropItem
                // that the dragged item agrees to be dropped on. The arrow points Down when the
                // target row's index is greater than the source row's index, and Up otherwise.
                var dropTargetDragItem = targetRow.Item as IDragDropItem;

                if (dropTargetDragItem != null && dargTargetItem.CanDropItem(dropTargetDragItem))
                {
                    targetRow.SetValue(
                        Lanvemex.Components.UI.CommonResources.Attached.InternalMelnoroProperties.DraggingDirectionProperty,
                        targetRow.GetIndex() > selectedRow.GetIndex() ? ExpandDirection.Down : ExpandDirection.Up);

                    targetRow.SetValue(Lanvemex.Components.UI.CommonResources.Attached.InternalMelnoroProperties.IsDragBackgroundProperty, true);
                    oldRow = targetRow;
                }
                else
                {
                    e.Effects = DragDropEffects.None;
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// Runs a column's drop command with the first data format of the drag, the cell's row
        /// item, and the column's SortMemberPath. The effect is always reported as None, so the
        /// drag source does not treat the drop as a move.
        /// </summary>
        private static void OnDropColumn(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.None;
            e.Handled = true;

            var cell = VisualHelperClass.FindVisualParent<DataGridCell>(e.OriginalSource as UIElement);

            var grid = VisualHelperClass.FindVisualParent<DataGridBase>(e.OriginalSource as UIElement);

            if (cell != null)
            {
                Type columnDropType;
                grid.allowedDropTypesForColumns.TryGetValue(cell.Column, out columnDropType);

                var formats = e.Data.GetFormats();
                var dragData = e.Data.GetData(formats[0]);

                if (dragData != null)
                {
                    ICommand command;

                    grid.registeredColumnCommands.TryGetValue(cell.Column, out command);

                    if (command != null)
                    {
                        object param = new DropParameter(dragData, cell.DataContext, cell.Column.SortMemberPath);
                        command.Execute(param);
                    }
                }
            }
        }

        /// <summary>
        /// Only records the drop target and reports Move. The DropRow command itself runs in
        /// OnDragDropRowMouseMove after DoDragDrop returns. A target item that is not an
        /// IDragDropItem records null, and then no command runs.
        /// </summary>
        private static void OnDropRow(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.None;
            e.Handled = true;

            DataGridRow targetRow = null;

            if (selectedRow != null)
            {
                var grid = VisualHelperClass.FindVisualParent<DataGridBase>(selectedRow);
                if (grid.DropTargets.Any())
                {
                    targetRow = GetValidDropTarget(e.OriginalSource as UIElement, grid.DropTargets);
                }
                else
                {
                    targetRow = GetValidDropTarget(e.OriginalSource as UIElement, new List<UIElement> { grid });
                }
            }

            if (targetRow != null)
            {
                dropTargetItem = targetRow.Item as IDragDropItem;
                e.Effects = DragDropEffects.Move;
            }

            if (oldRow != null)
            {
                oldRow.SetValue(Lanvemex.Components.UI.CommonResources.Attached.InternalMelnoroProperties.IsDragBackgroundProperty, false);
            }
        }

        /// <summary>
        /// Decides, from what was right-clicked, whether a cell, row or column header menu applies.
        /// It adjusts the selection to match the clicked element and assigns the chosen menu to
        /// ContextMenu. The result tells OnContextMenuOpening whether a special menu was chosen,
        /// and false there restores the original menu.
        /// </summary>
        private bool PrepareContextMenu(DependencyObject originalSource)
        {
            // The grid's own menu is captured only the first time, before any special menu
            // replaces ContextMenu.
            if (this.dataGridContextMenu == null)
            {
                this.dataGridContextMenu = this.ContextMenu;
            }

            var showRowContextMenu = false;
            var showCellContextMenu = false;
            var showColumnContextMenu = false;
            // A cell that is already selected opens the row menu while a row is selected, and the
            // cell menu otherwise.
            var currentRow = this.SelectedIndex != -1;

            // Find the DataGridCell (if any) that we right-clicked on
            var cell = VisualHelperClass.FindVisualParent<DataGridCell>(originalSource as FrameworkElement);

            DataGridRow contextRow = null;
            DataGridColumnHeader contextColumn = null;

            if (cell == null)
            {
                // didn't click on a cell, maybe we right-clicked on a DataGridRow
                contextRow = VisualHelperClass.FindVisualParent<DataGridRow>(originalSource as FrameworkElement);
            }

            if (cell == null && contextRow == null)
            {
                contextColumn = VisualHelperClass.FindVisualParent<DataGridColumnHeader>(originalSource as FrameworkElement);
            }

            if (cell != null)
            {
                // We right-clicked on a cell
                if (!cell.IsSelected)
                {
                    // Right-clicking an unselected cell moves the selection to it: in cell mode
                    // only that cell is selected, although a DefaultCell is not added, and in
                    // full-row mode its row is selected instead.
                    if (this.SelectionUnit != DataGridSelectionUnit.FullRow)
                    {
                        this.SelectedCells.Clear();
                        if (!(cell is DefaultCell))
                        {
                            var cellInfo = new DataGridCellInfo(cell);
                            this.SelectedCells.Add(cellInfo);
                        }

                        showCellContextMenu = true;
                    }
                    else
                    {
                        contextRow = VisualHelperClass.FindVisualParent<DataGridRow>(cell);
                        if (contextRow != null)
                        {
                            this.SelectedIndex = contextRow.GetIndex();
                        }

                        showRowContextMenu = true;
                    }
                }
                else
                {
                    if (currentRow)
                    {
                        showRowContextMenu = true;
                    }
                    else
                    {
                        showCellContextMenu = true;
                    }
                }
            }
            else if (contextRow != null)
            {
                if (!contextRow.IsSelected)
                {
                    if (this.SelectionUnit != DataGridSelectionUnit.FullRow)
                    {
                        this.SelectedCells.Clear();
                    }

                    this.SelectedIndex = contextRow.GetIndex();
                }

                showRowContextMenu = true;
            }
            else if (contextColumn != null)
            {
                showColumnContextMenu = true;
            }

            // An explicit SelectionContextMenuDataContext is used for every menu. Without it, the
            // row menu gets SelectedItems, the cell menu SelectedCells, and the column menu the
            // header's column. A column's own cell menu always gets the row item.
            var dataContext = this.GetValue(SelectionContextMenuDataContextProperty);

            if (showRowContextMenu)
            {
                if (this.RowSelectionContextMenu != null)
                {
                    if (dataContext == null)
                    {
                        dataContext = this.SelectedItems;
                    }

                    this.OpenContextMenu(this.RowSelectionContextMenu, dataContext);
                }
            }
            else if (showCellContextMenu)
            {
                var columnContextMenu = cell.Column as DataGridColumnBase;
                if (columnContextMenu?.ContextMenu != null)
                {
                    this.OpenContextMenu(columnContextMenu.ContextMenu, cell.DataContext);
                }
                else if (this.CellSelectionContextMenu != null)
                {
                    if (dataContext == null)
                    {
                        dataContext = this.SelectedCells;
                    }

                    this.OpenContextMenu(this.CellSelectionContextMenu, dataContext);
                }
                else
                {
                    showCellContextMenu = false;
                }
            }
            else if (showColumnContextMenu)
            {
                if (this.ColumnSelectionContextMenu != null)
                {
                    if (dataContext == null)
                    {
                        dataContext = contextColumn.Column;
                    }

                    if (contextColumn.DisplayIndex > this.ColumnIndexSelectionContextMenuOpen)
                    {
                        this.OpenContextMenu(this.ColumnSelectionContextMenu, dataContext);
                    }
                    else
                    {
                        this.ContextMenu = null;
                    }
                }
            }
            else
            {
                this.ContextMenu = this.dataGridContextMenu;
            }
            return showCellContextMenu || showColumnContextMenu || showRowContextMenu;
        }

        /// <summary>
        /// The row is taken from the visual parents of the element under the mouse, and it counts
        /// only if one of the drop targets contains that element and the row has an item.
        /// </summary>
        private static DataGridRow GetValidDropTarget(UIElement targetElement, IEnumerable<UIElement> dropTargets)
        {
            var result = dropTargets.Where(itm => itm.IsAncestorOf(targetElement)).Select(dropTarget => VisualHelperClass.FindVisualParent<DataGridRow>(targetElement)).FirstOrDefault(row => row?.Item != null);

            return result;
        }

        /// <summary>
        /// AllowDrop stays on even after the command is cleared. The static handlers are attached
        /// on every change to a non-null command.
        /// </summary>
        private static void OnDropRowChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var grid = (DataGridBase)dependencyObject;
            if (grid != null)
            {
                grid.AllowDrop = true;

                if (grid.DropRow != null)
                {
                    grid.MouseMove += OnDragDropRowMouseMove;
                    grid.DragEnter += OnDragRow;
                    grid.DragLeave += OnDragLeaveRow;
                    grid.DragOver += OnDragRow;
                    grid.Drop += OnDropRow;
                }
                else
                {
                    grid.MouseMove -= OnDragDropRowMouseMove;
                    grid.DragEnter -= OnDragRow;
                    grid.DragLeave -= OnDragLeaveRow;
                    grid.DragOver -= OnDragRow;
                    grid.Drop -= OnDropRow;
                }
            }
        }

        private static void OnDynamicRowHeightChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dataGridBase = d as DataGridBase;
            if (dataGridBase != null && (bool)e.NewValue)
            {
                dataGridBase.RowHeight = double.NaN;
            }
        }

        /// <summary>
        /// Rebuilds the row header style from DataGridRowHeaderBaseStyle on every change. A path
        /// binds header content to that item property and sets a flag the style can react to, while
        /// null leaves the plain derived style. Without the base resource, nothing changes.
        /// </summary>
        private static void OnRowHeaderContentBindingPathChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = d as DataGridBase;

            if (grid != null)
            {
                var dataGridRowHeaderBaseStyle = GetResource<Style>("DataGridRowHeaderBaseStyle");
                if (dataGridRowHeaderBaseStyle != null)
                {
                    var dataGridRowHeaderStyle = new Style(typeof(DataGridRowHeader), dataGridRowHeaderBaseStyle);
                    if (grid.RowHeaderContentBindingPath != null)
                    {
                        dataGridRowHeaderStyle.Setters.Add(new Setter(DataGridAttachedProperties.IsRowHeaderContentBindingPathSetProperty, true));
                        dataGridRowHeaderStyle.Setters.Add(new Setter(ContentControl.ContentProperty, new Binding(grid.RowHeaderContentBindingPath)));
                    }

                    grid.RowHeaderStyle = dataGridRowHeaderStyle;
                }
            }
        }

        /// <summary>
        /// Without DataGridRowBaseStyle in the application resources, none of the three row
        /// bindings is applied.
        /// </summary>
        private static void OnRowStyleDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = d as DataGridBase;
            if (grid != null)
            {
                var dataGridRowBaseStyle = GetResource<Style>("DataGridRowBaseStyle");
                if (dataGridRowBaseStyle != null)
                {
                    var dataGridRowStyle = new Style(typeof(System.Windows.Controls.DataGridRow), dataGridRowBaseStyle);
                    if (grid.RowToolTipBindingPath != null)
                    {
                        dataGridRowStyle.Setters.Add(new Setter(ToolTipProperty, new Binding(grid.RowToolTipBindingPath)));
                    }

                    if (grid.SubLineBindingPath != null)
                    {
                        dataGridRowStyle.Setters.Add(new Setter(Lanvemex.Components.UI.CommonResources.Attached.MelnoroProperties.ShowDataGridRowAsSublineProperty, new Binding(grid.SubLineBindingPath)));
                    }

                    if (grid.IsSelectedBindingPath != null)
                    {
                        // Binding Selector.IsSelected in the row style ties row selection to an
                        // item property.
                        dataGridRowStyle.Setters.Add(new Setter(System.Windows.Controls.Primitives.Selector.IsSelectedProperty, new Binding(grid.IsSelectedBindingPath)));
                    }

                    grid.RowStyle = dataGridRowStyle;
                }
            }
        }

        /// <summary>
        /// Handles Tab and Return and always returns true, so OnPreviewKeyDown skips its own edit
        /// start and the base handling. It commits or cancels the current edit, may queue the next
        /// cell for Tab, and then hands focus movement to SelectNextCell. Shift reverses the
        /// direction.
        /// </summary>
        private bool ChangeCellSelectionByKeyboard(KeyEventArgs e, DataGridCell cell)
        {
            var reverse = (e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;

            // Shift+Return on the first row moves into the default row, in the same column. The
            // next key-down is skipped so the key is not processed twice.
            if (this.ShowDefaultRow)
            {
                if (reverse)
                {
                    var row = this.GetRowByIndex(0);
                    var selectedCell = this.SelectedCells.FirstOrDefault();

                    if (row != null && row.Item.Equals(selectedCell.Item))
                    {
                        switch (e.Key)
                        {
                            case Key.Return:
                            {
                                DefaultCell.SelectColumnCell(this, selectedCell.Column);
                                this.DoIgnoreNextKeyDownEvent = true;
                                return true;
                            }
                        }
                    }
                }
            }

            // Keys coming from an open combo box list are left to the combo box, and only focus
            // moves on.
            if (e.OriginalSource as ComboBoxItem == null)
            {
                if (e.Key == Key.Return || e.Key == Key.Return)
                {
                    this.CommitEditIfValid();
                }
                else if (this.CommitEditIfValid())
                {
                    if (this.SelectedCells.Count == 1)
                    {
                        var currentCellInfo = this.SelectedCells[0];

                        DataGridCellInfo? nextCellInfo;
                        nextCellInfo = default(DataGridCellInfo?);

                        // Tab wraps across rows. Example with visible display indexes 0 to 2 and 4
                        // items: Tab in item 3 at column 2 targets item 0 at column 0, and
                        // Shift+Tab in item 0 at column 0 targets item 3 at column 2. The target
                        // is scrolled into view when its cell is not realized.
                        if (reverse)
                        {
                            if (currentCellInfo.Column.DisplayIndex == this.GetFirstVisibleColumn().DisplayIndex)
                            {
                                var currentRowIndex = this.Items.IndexOf(currentCellInfo.Item);
                                if (currentRowIndex > 0)
                                {
                                    var value = this.Items[currentRowIndex - 1];
                                    nextCellInfo = new DataGridCellInfo(value, this.GetLastVisibleColumn());
                                }
                                else
                                {
                                    var value = this.Items[this.Items.Count - 1];
                                    nextCellInfo = new DataGridCellInfo(value, this.GetLastVisibleColumn());
                                }
                            }
                            else
                            {
                                nextCellInfo = new DataGridCellInfo(currentCellInfo.Item, this.GetPreviousVisibleColumn(currentCellInfo.Column.DisplayIndex));
                            }
                        }
                        else
                        {
                            if (currentCellInfo.Column.DisplayIndex == this.GetLastVisibleColumn().DisplayIndex)
                            {
                                var currentRowIndex = this.Items.IndexOf(currentCellInfo.Item);
                                if (currentRowIndex < this.Items.Count - 1)
                                {
                                    var value = this.Items[currentRowIndex + 1];
                                    nextCellInfo = new DataGridCellInfo(value, this.GetFirstVisibleColumn());
                                }
                                else
                                {
                                    var value = this.Items[0];
                                    nextCellInfo = new DataGridCellInfo(value, this.GetFirstVisibleColumn());
                                }
                            }
                            else
                            {
                                var nextColumn = this.GetNextVisibleColumn(currentCellInfo.Column.DisplayIndex);
                                if (nextColumn != null)
                                {
                                    nextCellInfo = new DataGridCellInfo(currentCellInfo.Item, nextColumn);
                                }
                            }
                        }

                        if (nextCellInfo != null)
                        {
                            this.cellToSelect = VisualHelperClass.TryToFindGridCell(this, nextCellInfo.Value);
                            if (this.cellToSelect == null)
                            {
                                this.ScrollIntoView(nextCellInfo.Value.Item);
                                this.cellToSelect = VisualHelperClass.TryToFindGridCell(this, nextCellInfo.Value);
                            }
                        }
                    }
                    else
                    {
                        // With several cells selected (a row) in the new-item row, the target is
                        // the column where the Tab run started. Row and cell selection are cleared
                        // so the queued cell can be selected on its own.
                        var selectedRow = this.ItemContainerGenerator.ContainerFromItem(this.SelectedItem) as DataGridRow;

                        if (selectedRow != null && selectedRow.IsNewItem)
                        {
                            DataGridCellInfo? nextCellInfo;
                            nextCellInfo = default(DataGridCellInfo?);

                            var lastColumn = this.Columns.FirstOrDefault(col => col.DisplayIndex == this.firstTabbedDisplayIndex);

                            if (lastColumn != null)
                            {
                                nextCellInfo = new DataGridCellInfo(this.SelectedItem, lastColumn);
                            }

                            this.SelectedItem = null;
                            this.SelectedCells.Clear();

                            if (nextCellInfo != null)
                            {
                                this.cellToSelect = VisualHelperClass.TryToFindGridCell(this, nextCellInfo.Value);
                                if (this.cellToSelect == null)
                                {
                                    this.ScrollIntoView(nextCellInfo.Value.Item);
                                    this.cellToSelect = VisualHelperClass.TryToFindGridCell(this, nextCellInfo.Value);
                                }
                            }
                        }
                    }
                }
            }

            this.SelectNextCell(cell, e);
            return true;
        }

        private void ClearColumnHeaderMouseOverHighLighting()
        {
            for (var i = 0; i < this.ColumnHeadersPresenter.Items.Count; i++)
            {
                var itm = this.ColumnHeadersPresenter.ItemContainerGenerator.ContainerFromIndex(i);
                itm?.SetValue(DataGridAttachedProperties.IsMouseOverHighLightProperty, false);
            }
        }

        private void ClearRowMouseOverHighLighting()
        {
            var itmRows = this.GetRows().Where(dataGridRow => dataGridRow != null);

            foreach (var itm in itmRows)
            {
                itm.SetValue(DataGridAttachedProperties.IsMouseOverHighLightProperty, false);
            }
        }

        /// <summary>
        /// Returns null when the display index is outside the map or the header presenter is not
        /// yet available.
        /// </summary>
        private DataGridColumnHeader ColumnHeaderFromDisplayIndex(int displayIndex)
        {
            var idx = this.ColumnIndexFromDisplayIndex(displayIndex);
            if (idx != -1)
            {
                if (this.ColumnHeadersPresenter?.ItemContainerGenerator != null)
                {
                    return (DataGridColumnHeader)this.ColumnHeadersPresenter.ItemContainerGenerator.ContainerFromIndex(idx);
                }
            }

            return null;
        }

        private int ColumnIndexFromDisplayIndex(int displayIndex)
        {
            if (displayIndex >= 0 && displayIndex < this.DisplayIndexMap.Count)
            {
                return this.DisplayIndexMap[displayIndex];
            }

            return -1;
        }

        /// <summary>
        /// Returns false after cancelling when the current cell's editor reports an error.
        /// Otherwise it commits the whole row and leaves edit mode, returning the commit result.
        /// </summary>
        private bool CommitEditIfValid()
        {
            var resultTmp = false;
            if (!this.IsInputValid())
            {
                this.CancelEdit();
            }
            else
            {
                resultTmp = this.CommitEdit(DataGridEditingUnit.Row, true);
            }

            return resultTmp;
        }

        /// <summary>
        /// Clears the selected visible cells that DataGridHelper reports as editable and nullable.
        /// Nullable&lt;T&gt; properties become null, and properties whose current value is a string
        /// become empty; others, including strings that are already null, stay unchanged. It does
        /// nothing while rows are selected or when the key came from an editor rather than a cell,
        /// and it returns false in every case.
        /// </summary>
        private bool DeleteContentOfSelectedCells(KeyEventArgs e = null)
        {
            if (e != null && !(e.OriginalSource is DataGridCell))
            {
                return false;
            }

            if (this.SelectedItems.Count > 0)
            {
                return false;
            }

            foreach (var cell in this.SelectedCells)
            {
                if (cell.Column.Visibility == Visibility.Visible)
                {
                    var columnWrapper = this.GetColumnWrapper(cell.Column);

                    var canEdit = DataGridHelper.CanEdit(cell);
                    var canBeNull = DataGridHelper.CanBeNull(cell);
                    if (canEdit && canBeNull)
                    {
                        // Deleting uses the column's display binding, not the copy/paste binding
                        // path.
                        var bindingKey = columnWrapper.Binding;

                        if (!string.IsNullOrEmpty(columnWrapper.Binding))
                        {
                            object item;
                            var propertyInfo = ReflectionHelper.GetPropertyInfo(cell.Item, bindingKey, out item);

                            if (propertyInfo != null)
                            {
                                var m_IsNullable = propertyInfo.PropertyType.IsGenericType && propertyInfo.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>);

                                if (m_IsNullable)
                                {
                                    ReflectionHelper.SetValueOnProperty(cell.Item, bindingKey, null);
                                }
                                else if (propertyInfo.GetValue(item, null) is string)
                                {
                                    ReflectionHelper.SetValueOnProperty(cell.Item, bindingKey, string.Empty);
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Only the current cell's first TextBox is checked, or its first ComboBox when it has no
        /// TextBox. Either the TextBoxBehavior error flag or WPF validation marks the input
        /// invalid, and a cell with neither control counts as valid.
        /// </summary>
        private bool IsInputValid()
        {
            var hasError = false;

            var cellInfo = this.CurrentCell;
            var cell = VisualHelperClass.TryToFindGridCell(this, cellInfo);

            if (cell != null)
            {
                var textBox = VisualHelperClass.FindVisualChild<TextBox>(cell, null);
                if (textBox != null)
                {
                    var textBoxState = (bool)textBox.GetValue(TextBoxBehavior.HasErrorProperty);
                    var textBoxHasError = (bool)textBox.GetValue(System.Windows.Controls.Validation.HasErrorProperty);

                    hasError = textBoxState || textBoxHasError;
                }
                else
                {
                    var comboBox = VisualHelperClass.FindVisualChild<ComboBox>(cell, null);
                    if (comboBox != null)
                    {
                        var comboBoxState = (bool)comboBox.GetValue(TextBoxBehavior.HasErrorProperty);
                        var comboBoxHasError = (bool)comboBox.GetValue(System.Windows.Controls.Validation.HasErrorProperty);

                        hasError = comboBoxState || comboBoxHasError;
                    }
                }
            }

            return !hasError;
        }

        /// <summary>
        /// Resetting PlacementTarget to null first makes the following assignment a real value
        /// change, even when the menu already targets this grid. The menu opens at the mouse
        /// position.
        /// </summary>
        private void OpenContextMenu(ContextMenu contextMenu, object dataContext)
        {
            contextMenu.DataContext = dataContext;
            contextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Mouse;
            contextMenu.PlacementTarget = null;
            contextMenu.PlacementTarget = this;
            this.ContextMenu = contextMenu;
        }

        /// <summary>
        /// Dictionary.Add throws if the same column is registered twice. The static drag handlers
        /// are removed before being added, so several drop columns leave one subscription each.
        /// </summary>
        private void RegisterDropColumn(DataGridBase dataGrid, DataGridColumn column, Type dropType, ICommand dropCommand)
        {
            this.allowedDropTypesForColumns.Add(column, dropType);
            this.registeredColumnCommands.Add(column, dropCommand);

            if (dataGrid != null)
            {
                dataGrid.DragEnter -= OnDragColumn;
                dataGrid.DragEnter += OnDragColumn;
                dataGrid.DragOver -= OnDragColumn;
                dataGrid.DragOver += OnDragColumn;
                dataGrid.Drop -= OnDropColumn;
                dataGrid.Drop += OnDropColumn;
            }
        }

        /// <summary>
        /// Moves focus with the framework's traversal: Tab moves to the next or previous element,
        /// and Return moves down or up. Focus that ends outside a cell is handled by wrapping rows
        /// by hand. A Return after a Tab run returns to the column where that run began if the new
        /// row directly follows the starting row. The key is always marked handled unless focus
        /// could not move at all.
        /// </summary>
        private void SelectNextCell(DataGridCell cell, KeyEventArgs e)
        {
            if (cell == null || this.SelectionUnit == DataGridSelectionUnit.FullRow)
            {
                return;
            }

            var dataGridCell = cell;
            var defaultCell = dataGridCell as DefaultCell;

            var reverse = (e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
            var tab = e.Key == Key.Tab;
            var uiElement = Keyboard.FocusedElement as UIElement;
            var contentElement = uiElement == null ? Keyboard.FocusedElement as ContentElement : null;

            TraversalRequest request;

            if (tab)
            {
                request = new TraversalRequest(reverse ? FocusNavigationDirection.Previous : FocusNavigationDirection.Next);
                // The first Tab of a run records its cell, and default-row cells never start a
                // run.
                if (this.firstTabbedItem == null && defaultCell == null)
                {
                    this.firstTabbedDisplayIndex = dataGridCell.Column.DisplayIndex;
                    this.firstTabbedItem = dataGridCell.DataContext;
                }
            }
            else
            {
                request = new TraversalRequest(reverse ? FocusNavigationDirection.Up : FocusNavigationDirection.Down);
            }

            if (uiElement == null || !uiElement.MoveFocus(request))
            {
                if (contentElement == null || !contentElement.MoveFocus(request))
                {
                    return;
                }
            }

            // A reverse move that leaves focus on the cell itself is repeated once, so focus
            // actually reaches the previous cell.
            if (reverse)
            {
                if (Equals(Keyboard.FocusedElement, dataGridCell))
                {
                    dataGridCell.MoveFocus(request);
                }
            }

            if (defaultCell != null)
            {
                DefaultCell.SelectNextCell(reverse);
                e.Handled = true;
                return;
            }

            DataGridCell nextCell = Keyboard.FocusedElement as DataGridCell;

            if (nextCell == null)
            {
                var changeRow = false;

                var cellInfo = new DataGridCellInfo(dataGridCell.DataContext, dataGridCell.Column);
                var currentRowIndex = this.Items.IndexOf(cellInfo.Item);

                // The new-item row has no index in Items, so it is treated as the last row.
                if (this.IsNewItemPlaceholder(cellInfo.Item))
                {
                    currentRowIndex = this.Items.Count - 1;
                }

                // Wrapping happens only at the row ends. After the last visible column of the last
                // row, focus goes to the default row when it is shown, and otherwise to the first
                // column of the first item. Shift from the first column of the first row goes to
                // the last cell instead.
                if (cellInfo.Column.DisplayIndex == this.GetLastVisibleColumn().DisplayIndex)
                {
                    if (currentRowIndex == this.Items.Count - 1)
                    {
                        if (this.ShowDefaultRow)
                        {
                            if (reverse)
                            {
                                DefaultCell.SelectLastCell(this);
                            }
                            else
                            {
                                DefaultCell.SelectFirstCell(this);
                            }
                        }
                        else
                        {
                            var value = this.Items[0];
                            cellInfo = new DataGridCellInfo(value, this.GetFirstVisibleColumn());

                            changeRow = true;
                        }
                    }
                }
                else if (reverse && cellInfo.Column.DisplayIndex == this.GetFirstVisibleColumn().DisplayIndex && currentRowIndex == 0)
                {
                    if (this.ShowDefaultRow)
                    {
                        DefaultCell.SelectLastCell(this);
                    }
                    else
                    {
                        var value = this.Items[this.Items.Count - 1];
                        cellInfo = new DataGridCellInfo(value, this.GetLastVisibleColumn());
                        changeRow = true;
                    }
                }

                if (changeRow)
                {
                    // When both the current and the target item are the placeholder, the cell is
                    // taken straight from the row's cells panel: the last cell when moving
                    // backwards, the first one otherwise.
                    if (this.IsNewItemPlaceholder(cellInfo.Item) && this.IsNewItemPlaceholder(dataGridCell.DataContext))
                    {
                        var panel = DataGridHelper.GetDataGridCellsPanel(DataGridHelper.GetDataGridCellsPresenter(DataGridHelper.GetDataGridRow(dataGridCell)));
                        nextCell = reverse ? VisualHelperClass.FindChildren<DataGridCell>(panel).Last() : VisualHelperClass.FindChild<DataGridCell>(panel, string.Empty);
                    }
                    else
                    {
                        nextCell = VisualHelperClass.TryToFindGridCell(this, cellInfo);
                        if (nextCell == null)
                        {
                            this.ScrollIntoView(cellInfo.Item);
                            nextCell = VisualHelperClass.TryToFindGridCell(this, cellInfo);
                        }
                    }
                }
            }

            if (nextCell != null)
            {
                this.DoIgnoreNextCellSelection = true;
                this.SelectedCells.Clear();
                this.DoIgnoreNextCellSelection = false;
                // Example: Tab started in row 2 at column 1 and moved to column 3. Return moves
                // focus to row 3, column 3, and is replaced by row 3, column 1. If the new row is
                // not directly below the starting row, focus stays where traversal put it, and the
                // Tab run ends either way.
                if (!tab && this.firstTabbedItem != null)
                {
                    var lastColumn = this.Columns.FirstOrDefault(col => col.DisplayIndex == this.firstTabbedDisplayIndex);
                    if (lastColumn != null)
                    {
                        var lastCellInfo = new DataGridCellInfo(nextCell.DataContext, lastColumn);
                        if (this.IsNewItemPlaceholder(nextCell.DataContext))
                        {
                            lastCellInfo = new DataGridCellInfo(CollectionView.NewItemPlaceholder, lastColumn);
                        }

                        var lastCell = VisualHelperClass.TryToFindGridCell(this, lastCellInfo);
                        if (lastCell == null)
                        {
                            this.ScrollIntoView(lastCellInfo.Item);
                            lastCell = VisualHelperClass.TryToFindGridCell(this, lastCellInfo);
                        }

                        if (lastCell != null)
                        {
                            var firstTabbedCell = new DataGridCellInfo(this.firstTabbedItem, lastColumn);

                            var firstTabbedDataGridCell = VisualHelperClass.TryToFindGridCell(this, firstTabbedCell);

                            if (firstTabbedDataGridCell != null)
                            {
                                var firstTabbedRow = DataGridHelper.GetDataGridRow(firstTabbedDataGridCell);
                                var lastTabbedRow = DataGridHelper.GetDataGridRow(lastCell);
                                if (firstTabbedRow.GetIndex() + 1 == lastTabbedRow.GetIndex())
                                {
                                    nextCell = lastCell;
                                    nextCell.Focus();
                                }
                            }
                        }
                    }

                    this.firstTabbedItem = null;
                }

                nextCell.IsSelected = true;
                nextCell.Focus();
            }

            e.Handled = true;
        }

        /// <summary>
        /// Needs a visible column before the given display index, otherwise Max throws
        /// InvalidOperationException on the empty sequence. Callers only use it when the current
        /// column is not the first visible one.
        /// </summary>
        private DataGridColumn GetPreviousVisibleColumn(int displayIndex)
        {
            var columns = this.Columns.Where(itm => itm.Visibility == Visibility.Visible && itm.DisplayIndex < displayIndex);

            var maximumIndex = columns.Max(itm => itm.DisplayIndex);

            return this.Columns.First(itm => itm.DisplayIndex == maximumIndex);
        }

        /// <summary>
        /// Needs a visible column after the given display index, otherwise Min throws
        /// InvalidOperationException. The caller only uses it when the current column is not the
        /// last visible one.
        /// </summary>
        private DataGridColumn GetNextVisibleColumn(int displayIndex)
        {
            var columns = this.Columns.Where(itm => itm.Visibility == Visibility.Visible && itm.DisplayIndex > displayIndex);

            var minimumIndex = columns.Min(itm => itm.DisplayIndex);

            return this.Columns.First(itm => itm.DisplayIndex == minimumIndex);
        }

        /// <summary>
        /// Requires at least one visible column, as Min throws on an empty sequence. The same holds
        /// for GetLastVisibleColumn.
        /// </summary>
        private DataGridColumn GetFirstVisibleColumn()
        {
            var columns = this.Columns.Where(itm => itm.Visibility == Visibility.Visible);

            var minimumIndex = columns.Min(itm => itm.DisplayIndex);

            return this.Columns.First(itm => itm.DisplayIndex == minimumIndex);
        }

        private DataGridColumn GetLastVisibleColumn()
        {
            var columns = this.Columns.Where(itm => itm.Visibility == Visibility.Visible);

            var maximumIndex = columns.Max(itm => itm.DisplayIndex);

            return this.Columns.First(itm => itm.DisplayIndex == maximumIndex);
        }

        private void SetRowHeaderNumber(DataGridRow row)
        {
            row.Header = row.GetIndex() + this.RowHeaderStartNumber;
        }

        private void SetRowHeaderNumbersDownward(DataGridRow row)
        {
            row.Header = this.Items.Count - row.GetIndex();
        }

        /// <summary>
        /// F2 on a default-row cell starts that cell's own edit. The method returns false in every
        /// case, so OnPreviewKeyDown still continues.
        /// </summary>
        private bool StartDefaultCellEdit(DataGridCell cell, KeyEventArgs e)
        {
            var defCell = cell as DefaultCell;

            if (defCell != null && e.Key == Key.F2)
            {
                e.Handled = true;
                defCell.BeginEdit();
            }

            return false;
        }

        /// <summary>
        /// SelectAll only runs when multiple selection is allowed, and the grid takes focus first
        /// so the selection shows as active.
        /// </summary>
        private void OnSelectAllExecute(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            if (this.CanSelectMultipleItems)
            {
                this.Focus();
                this.SelectAll();
            }
        }

        /// <summary>
        /// Arguments of ColumnWidthChanged. DataGridColumn is null when the sender was not a
        /// DataGridColumn.
        /// </summary>
        public class DataGridColumnWidthChangedEventArgs : EventArgs
        {
            public DataGridColumn DataGridColumn { get; private set; }

            public DataGridColumnWidthChangedEventArgs(DataGridColumn column)
            {
                this.DataGridColumn = column;
            }
        }
    }
}
