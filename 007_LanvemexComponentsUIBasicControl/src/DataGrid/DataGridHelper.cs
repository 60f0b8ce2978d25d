namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using Lanvemex.Components.Business;
    using Lanvemex.Components.UI.CommonResources.Helpers;
    using Lanvemex.Components.UI.Helpers;
    using Lanvemex.TranslationMemory;

    /// <summary>
    /// This class has various helper functions for Datagrid
    /// </summary>
    public static class DataGridHelper
    {
        #region Fields
        /// <summary>
        /// This property provides a cache for the FlowDirection of a DataGridCell's content.
        /// </summary>
        private static readonly DependencyProperty FlowDirectionCacheProperty = DependencyProperty.Register(
            "FlowDirectionCache",
            typeof(FlowDirection),
            typeof(DataGridHelper));
        #endregion

        #region Methods
        #region Public Methods

        /// <summary>
        /// Get the columnWrapper from a column (this cannot be stored as attached property, because both the View and the ViewModel need to access it)
        /// </summary>
        /// <param name="column">source column</param>
        /// <param name="dataGrid">source dataGrid</param>
        /// <returns>column wrapper</returns>
        public static NewColumnPropertyWrapper GetColumnPropertyWrapper(this DataGridColumn column, DataGridBase dataGrid = null)
        {
            // If no grid is passed in, it is looked up through the column's non-public
            // DataGridOwner, which is null until the column is added to a grid.
            if (dataGrid == null)
            {
                dataGrid = column.GetDataGridParent();
            }

            // This returns null when the column has no owning grid or the owner is not a
            // DataGridBase.
            return dataGrid?.GetColumnWrapper(column);
        }
        #endregion

        #region Internal methods

        /// <summary>
            /// Caches the value of the DataGridCell.FlowDirection property.
            /// This value is local per instance and is cached to ensure the original
            /// value is used when restoring the property before the content
            /// is committed or canceled.
            /// </summary>
            /// <param name="element">The instance of FrameworkElement for which the FlowDirection property to cache.</param>
            /// <param name="cell">The instance of DataGridCell in which to cache the value.</param>
        internal static void CacheFlowDirection(FrameworkElement element, DataGridCell cell)
        {
            // Only a locally set FlowDirection is cached. An inherited or default value is left
            // alone so that restoring it later does not pin it as a local value.
            if (element != null && cell != null)
            {
                var local_value = element.ReadLocalValue(FrameworkElement.FlowDirectionProperty);
                if (local_value != DependencyProperty.UnsetValue)
                {
                    // The value is stored on the cell rather than the element, because the element
                    // may be regenerated between begin and end of an edit.
                    cell.SetValue(FlowDirectionCacheProperty, local_value);
                }
            }
        }

        /// <summary>
        /// Determines whether a field can be set to null
        /// </summary>
        /// <param name="cellInfo">The cell info to check</param>
        /// <returns>returns true, if the value can be set to null</returns>
        internal static bool CanBeNull(this DataGridCellInfo cellInfo)
        {
            // The grid is resolved once and passed on, which saves a second reflection lookup
            // inside GetColumnPropertyWrapper.
            var dataGrid = cellInfo.Column.GetDataGridParent();
            var column = cellInfo.Column.GetColumnPropertyWrapper(dataGrid);

            bool result = column.CanBeNull;
            // A per-row binding overrides the column-wide CanBeNull flag. Only the Path of a plain
            // Binding is used, and the value read from the row item must be a bool.
            if (column.CanBeNullBinding != null)
            {
                result = (bool)ReflectionHelper.GetProperty(cellInfo.Item, ((Binding)column.CanBeNullBinding).Path.Path);
            }

            // Even when null is allowed, the column's validation must accept an empty string. For
            // example, a required-text rule that reports an error on "" makes the result false.
            if (result)
            {
                var validation = GetValidation(column, cellInfo.Item);
                if (validation != null)
                {
                    result = validation.Validate(string.Empty) == ErrorState.NoError;
                }
            }

            return result;
        }

        /// <summary>
        /// Indicates if the current cell can be edited
        /// </summary>
        /// <param name="cellInfo">The cell info to check</param>
        /// <returns>true - if the user can edit the cell content</returns>
        internal static bool CanEdit(this DataGridCellInfo cellInfo)
        {
            var column = cellInfo.Column.GetColumnPropertyWrapper();

            // The new-item placeholder row is never editable, whatever the column says.
            bool result = cellInfo.Item != CollectionView.NewItemPlaceholder;
            if (result)
            {
                result = column.CellProperties.CanUserEdit;
                // The per-row IsEnabled path is consulted only when the column itself allows
                // editing, and the property it reads on the row item must be a bool.
                if (result && !string.IsNullOrEmpty(column.CellProperties.IsEnabledBindingPath))
                {
                    result = (bool)ReflectionHelper.GetProperty(cellInfo.Item, column.CellProperties.IsEnabledBindingPath);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the instance of DataGridCell for the given DataGridCellInfo.
        /// </summary>
        /// <param name="cellInfo">The DataGridCellInfo for which DataGridCell need to be retrieved.</param>
        /// <returns>The DataGridCell.</returns>
        internal static DataGridCell GetDataGridCell(DataGridCellInfo cellInfo)
        {
            // GetCellContent returns null when the row is not realized, for example when it is
            // virtualized off screen. In that case the result is null.
            var content = cellInfo.Column.GetCellContent(cellInfo.Item);
            // The content's logical Parent is taken to be the DataGridCell, and the cast throws if
            // the template parents it differently.
            return (DataGridCell)content?.Parent;
        }

        /// <summary>
        /// Gets the DataGridRow object for the given DataGridCell object.
        /// </summary>
        /// <param name="cell">The DataGridCell for which the row needed to be determined.</param>
        /// <returns>The DataGridRow to be retrieved.</returns>
        internal static DataGridRow GetDataGridCellRowOwner(this DataGridCell cell)
        {
            // RowOwner is a non-public WPF member reached by reflection. If it is not found,
            // propertyInfo is null and this line throws.
            var propertyInfo = GetPropertyInfo(typeof(DataGridCell), "RowOwner");
            return propertyInfo.GetValue(cell, null) as DataGridRow;
        }

        /// <summary>
        /// Returns the cell panel for the current cellspresenter
        /// </summary>
        /// <param name="cellsPresenter">The current cell presenter</param>
        /// <returns>Cell panel</returns>
        internal static DataGridCellsPanel GetDataGridCellsPanel(this DataGridCellsPresenter cellsPresenter)
        {
            // InternalItemsHost is not public. Null is returned when either the reflected property
            // or the presenter is missing.
            var propertyInfo = GetPropertyInfo(typeof(DataGridCellsPresenter), "InternalItemsHost");
            if (propertyInfo != null && cellsPresenter != null)
            {
                return propertyInfo.GetValue(cellsPresenter) as DataGridCellsPanel;
            }

            return null;
        }

        /// <summary>
        /// Gets the Datagrid Cell Presenter from the specific row
        /// </summary>
        /// <param name="row">Row</param>
        /// <returns>Cell presenter</returns>
        internal static DataGridCellsPresenter GetDataGridCellsPresenter(this DataGridRow row)
        {
            // CellsPresenter is a non-public member of DataGridRow, and null is returned when it
            // cannot be found.
            var cellsPresenter = GetPropertyInfo(typeof(DataGridRow), "CellsPresenter");
            if (cellsPresenter != null && row != null)
            {
                return (DataGridCellsPresenter)cellsPresenter.GetValue(row);
            }

            return null;
        }

        /// <summary>
        /// Returns the headers presenter
        /// </summary>
        /// <param name="dataGrid">The current dataGrid</param>
        /// <returns>headerPresenter</returns>
        internal static DataGridColumnHeadersPresenter GetDataGridColumnHeadersPresenter(this DataGrid dataGrid)
        {
            // ColumnHeadersPresenter is read via reflection with no null guard, so a missing
            // member throws here.
            var propertyInfo = GetPropertyInfo(typeof(DataGrid), "ColumnHeadersPresenter");
            return propertyInfo.GetValue(dataGrid, null) as DataGridColumnHeadersPresenter;
        }

        /// <summary>
        /// Gets the position for the current columns/cells
        /// </summary>
        /// <param name="dataGrid">The current dataGrid</param>
        /// <returns>Displayposition</returns>
        internal static List<int> GetDataGridDisplayIndexMap(this DataGrid dataGrid)
        {
            // DisplayIndexMap maps display position to column index inside WPF. The returned list
            // is the grid's live instance, so it must not be modified.
            var propertyInfo = GetPropertyInfo(typeof(DataGrid), "DisplayIndexMap");
            return propertyInfo.GetValue(dataGrid, null) as List<int>;
        }

        /// <summary>
        /// Returns a new itemsplaceholder
        /// </summary>
        /// <returns>NewItemPlaceholder</returns>
        internal static object GetDataGridNewItemsPlaceholder()
        {
            // NewItemPlaceholder is a static member, which is why a null target is passed to
            // GetValue.
            var propertyInfo = GetPropertyInfo(typeof(DataGrid), "NewItemPlaceholder");
            return propertyInfo.GetValue(null, null);
        }

        /// <summary>
        /// Returns the current column dataGridOwner
        /// </summary>
        /// <param name="column">current column</param>
        /// <returns>Current datagrid</returns>
        internal static DataGridBase GetDataGridParent(this DataGridColumn column)
        {
            // This returns null when the column has no owner yet or the owner is a plain DataGrid
            // rather than a DataGridBase.
            var dataGridOwner = GetPropertyInfo(typeof(DataGridColumn), "DataGridOwner");
            return dataGridOwner.GetValue(column, null) as DataGridBase;
        }

        /// <summary>
        /// Gets the row that the current cell is attached to
        /// </summary>
        /// <param name="cell">The current cell</param>
        /// <returns>The row that the cell is attached to</returns>
        internal static DataGridRow GetDataGridRow(this DataGridCell cell)
        {
            var rowProperty = GetPropertyInfo(typeof(DataGridCell), "RowOwner");
            if (rowProperty != null && cell != null)
            {
                return (DataGridRow)rowProperty.GetValue(cell);
            }

            return null;
        }

        /// <summary>
        /// Get the path from a binding (with regards to the xpath as well)
        /// </summary>
        /// <param name="binding">source binding</param>
        /// <returns>path</returns>
        internal static string GetPathFromBinding(Binding binding)
        {
            if (binding != null)
            {
                // An XPath, used for XML data, takes precedence over Path when both are set.
                if (!string.IsNullOrEmpty(binding.XPath))
                {
                    return binding.XPath;
                }

                // This returns null when the binding has no Path.
                return binding.Path?.Path;
            }

            return null;
        }

        /// <summary>
        /// Gets the validation-object to validate content
        /// </summary>
        /// <param name="column">The current column (wrapper)</param>
        /// <param name="item">The current row</param>
        /// <returns>IValidation object if there is one</returns>
        internal static IValidation GetValidation(NewColumnPropertyWrapper column, object item)
        {
            IValidation validation = null;
            // Only text and number cell templates carry validation. Every other template yields
            // null.
            if (column.DataGridCellTemplate == DataGridCellTemplate.TextCellTemplate || column.DataGridCellTemplate == DataGridCellTemplate.NumberCellTemplate)
            {
                var textColumn = column as TextColumnPropertyWrapper;
                if (textColumn != null)
                {
                    // A per-row validation path wins over the column's fixed Validation object. If
                    // the bound value is not an IValidation, the result is null and the fixed
                    // object is not used as a fallback.
                    if (!string.IsNullOrEmpty(textColumn.ValidationBindingPath))
                    {
                        validation = ReflectionHelper.GetProperty(item, textColumn.ValidationBindingPath) as IValidation;
                    }
                    else if (textColumn.Validation != null)
                    {
                        validation = textColumn.Validation;
                    }
                }
                else
                {
                    // The number wrapper is only tried when the column is not a
                    // TextColumnPropertyWrapper, so a type deriving from both checks matches the
                    // text branch.
                    var numberColumn = column as NumberColumnPropertyWrapper;
                    if (numberColumn != null)
                    {
                        if (!string.IsNullOrEmpty(numberColumn.ValidationBindingPath))
                        {
                            validation = ReflectionHelper.GetProperty(item, numberColumn.ValidationBindingPath) as IValidation;
                        }
                        else if (numberColumn.Validation != null)
                        {
                            validation = numberColumn.Validation;
                        }
                    }
                }
            }

            return validation;
        }

        /// <summary>
        /// Indicates, if the text event arguments contain any non escapte (27) character
        /// </summary>
        /// <param name="textArgs">TextCompositionEventArgs object</param>
        /// <returns>true: if args contain at least 1 none escape character</returns>
        internal static bool HasNonEscapeCharacters(TextCompositionEventArgs textArgs)
        {
            if (textArgs != null)
            {
                string text = textArgs.Text;
                // The text is scanned until the first character other than ESC (27). An empty Text
                // returns false.
                for (int i = 0, cnt = text.Length; i < cnt; i++)
                {
                    if (text[i] != 27)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks, if a dependency property of an object is the default
        /// </summary>
        /// <param name="d">the dependency component</param>
        /// <param name="dp">the dependency property</param>
        /// <returns>true: if the property has a defaultvalue</returns>
        internal static bool IsDefaultValue(DependencyObject d, DependencyProperty dp)
        {
            // Only BaseValueSource.Default counts as default. Values from styles, inheritance or
            // local sets all count as non-default.
            return DependencyPropertyHelper.GetValueSource(d, dp).BaseValueSource == BaseValueSource.Default;
        }

        /// <summary>
        /// Indicates whether a binding is a one-way only
        /// </summary>
        /// <param name="bindingBase">BindingBase object</param>
        /// <returns>true if only one-way</returns>
        internal static bool IsOneWay(BindingBase bindingBase)
        {
            if (bindingBase == null)
            {
                return false;
            }

            var binding = bindingBase as Binding;
            if (binding != null)
            {
                // Only OneWay counts. OneTime and Default modes return false even though they also
                // never write back.
                return binding.Mode == BindingMode.OneWay;
            }

            var multiBinding = bindingBase as MultiBinding;
            if (multiBinding != null)
            {
                return multiBinding.Mode == BindingMode.OneWay;
            }

            var priorityBinding = bindingBase as PriorityBinding;
            if (priorityBinding != null)
            {
                var bindings = priorityBinding.Bindings;
                // A PriorityBinding is treated as one-way if any of its child bindings is one-way,
                // checked recursively.
                for (int i = 0, cnt = bindings.Count; i < cnt; i++)
                {
                    if (IsOneWay(bindings[i]))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Restores the cached value of the DatGridCell.FlowDirection property.
        /// </summary>
        /// <param name="element">The instance of FrameworkElement for which the FlowDirection property to restore.</param>
        /// <param name="cell">The DataGridCell instance that caches the value.</param>
        internal static void RestoreFlowDirection(FrameworkElement element, DataGridCell cell)
        {
            if (element != null && cell != null)
            {
                // Only a value earlier stored by CacheFlowDirection is restored. If nothing was
                // cached, the element's FlowDirection is left untouched.
                var cachedValue = cell.ReadLocalValue(FlowDirectionCacheProperty);
                if (cachedValue != DependencyProperty.UnsetValue)
                {
                    element.SetValue(FrameworkElement.FlowDirectionProperty, cachedValue);
                }
            }
        }

        /// <summary>
        /// Executes the define by default row for a particular column
        /// </summary>
        /// <param name="column">current column</param>
        /// <param name="content">the element of the row (normally a fieldControl)</param>
        /// <param name="contentProperty">the property of the element</param>
        /// <param name="columnProperty">the property of the column wrapper</param>
        internal static void SyncColumnProperty(DependencyObject column, DependencyObject content, DependencyProperty contentProperty, DependencyProperty columnProperty)
        {
            // A column property left at its default clears the content's local value, so the
            // content falls back to its own style or inherited value instead of receiving the
            // column's default.
            if (DataGridHelper.IsDefaultValue(column, columnProperty))
            {
                content.ClearValue(contentProperty);
                return;
            }

            content.SetValue(contentProperty, column.GetValue(columnProperty));
        }
        #endregion
        #endregion

        /// <summary>
        /// Gets the propertyinfo for to the specific element
        /// </summary>
        /// <param name="type">The type of the specific component</param>
        /// <param name="propertyName">The name of the element</param>
        /// <returns>Returns the propertyinfo</returns>
        private static PropertyInfo GetPropertyInfo(IReflect type, string propertyName)
        {
            // The search includes non-public, static and inherited members, so it can reach WPF
            // internals. FirstOrDefault picks the first match by name, and null is returned when
            // nothing matches.
            var propertyInfo = type.GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
            return propertyInfo.FirstOrDefault(prop => prop.Name == propertyName);
        }
    }
}
