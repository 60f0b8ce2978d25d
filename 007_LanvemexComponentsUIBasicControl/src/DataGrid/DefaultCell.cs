namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Lanvemex.Components.Business;

    /// <summary>
    /// This class defines a DefaultCell
    /// </summary>
    public class DefaultCell : DataGridCell
    {
        /// <summary>
        /// Identifies the Column AttachedProperty
        /// </summary>
        public static readonly DependencyProperty ColumnProperty = DependencyProperty.Register("Column", typeof(DataGridColumn), typeof(DefaultCell), new PropertyMetadata(null, OnColumnPropertyChange));

        /// <summary>
        /// Identifies the DataGridOwner dependency property
        /// </summary>
        public static readonly DependencyProperty DataGridOwnerProperty = DependencyProperty.Register("DataGridOwner", typeof(DataGridBase), typeof(DefaultCell), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the IsDefaultCellChild attached property.
        /// </summary>
        public static readonly DependencyProperty IsDefaultCellChildProperty = DependencyProperty.RegisterAttached("IsDefaultCellChild", typeof(bool), typeof(DefaultCell), new PropertyMetadata(false));

        /// <summary>
        /// Holds all the current DefaultCell in the DataGrid
        /// </summary>
        private static readonly List<DefaultCell> AllCells;

        /// <summary>
        /// Holds the Column
        /// </summary>
        private DataGridColumnBase column;

        /// <summary>
        /// Initializes static members of the <see cref="DefaultCell"/> class
        /// </summary>
        static DefaultCell()
        {
            // This points the default style key at DefaultCell so a theme style for this type is
            // used instead of the DataGridCell style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DefaultCell), new FrameworkPropertyMetadata(typeof(DefaultCell)));
            AllCells = new List<DefaultCell>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultCell"/> class
        /// </summary>
        public DefaultCell()
        {
            // The flag marks the cell itself, so code that walks from an element can tell it
            // belongs to a DefaultCell.
            this.SetValue(DefaultCell.IsDefaultCellChildProperty, true);
            // Registration happens on construction and again on each load, and removal in OnUnloaded.
            AllCells.Add(this);
            this.Unloaded += this.OnUnloaded;
            this.Loaded += this.OnLoaded;
        }

        /// <summary>
        /// Gets or sets the Column
        /// </summary>
        public DataGridColumn Column
        {
            get
            {
                return (DataGridColumn)this.GetValue(ColumnProperty);
            }

            set
            {
                this.SetValue(ColumnProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the DataGrid Parent
        /// </summary>
        public DataGridBase DataGridOwner
        {
            get
            {
                return (DataGridBase)this.GetValue(DataGridOwnerProperty);
            }

            set
            {
                this.SetValue(DataGridOwnerProperty, value);
            }
        }

        /// <summary>
        /// Gets the IsDefaultCellChild property.
        /// </summary>
        /// <param name="obj">The object for which the property value is queried.</param>
        /// <returns>
        /// true if the element is part of a DefaultCell otherwise false.
        /// </returns>
        public static bool GetIsDefaultCellChild(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDefaultCellChildProperty);
        }

        /// <summary>
        /// Set the IsDefaultCellChild property.
        /// </summary>
        /// <param name="obj">The object for which the property value is set.</param>
        /// <param name="value">Id it set to true, than the element is marked as part of a DefaultCell</param>
        public static void SetIsDefaultCellChild(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDefaultCellChildProperty, value);
        }

        /// <summary>
        /// Begins the edit of a cell
        /// </summary>
        internal void BeginEdit()
        {
            // The editing cells are copied to a list first, because ending an edit while
            // enumerating AllCells could change it. This makes at most one cell in the process
            // editing at a time.
            var cells = AllCells.Where(cell => cell.IsEditing).ToList();
            foreach (var itm in cells)
            {
                itm.IsEditing = false;
            }

            this.IsEditing = true;
            // Content is rebuilt by the column. This relies on OnColumnPropertyChange having set
            // the column field, otherwise it throws.
            this.Content = this.column.GenerateItem(this, this.IsEditing);

            if (this.Column is DataGridComboBoxColumn)
            {
                var cbEditor = this.Content as ComboBox;
                if (cbEditor != null)
                {
                    cbEditor.IsDropDownOpen = true;
                    // Closing the drop-down ends the edit, so a single pick from the combo box
                    // commits and leaves edit mode.
                    cbEditor.DropDownClosed += this.OnComboBoxDropDownClosed;
                }
            }
            else if (this.Column is DataGridNumberControlColumn)
            {
                var numberControl = this.Content as NumberControl;
                var bindingExpression = numberControl?.GetBindingExpression(NumberControl.ValueProperty);
                if (bindingExpression != null)
                {
                    var oldBinding = bindingExpression.ParentBinding;
                    // The editor gets a copy of the binding with an Explicit trigger. Its source
                    // is then only written in EndEdit, and only when the control reports no error.
                    // Settings of the old binding other than Path are dropped.
                    var newBinding = new Binding() { UpdateSourceTrigger = UpdateSourceTrigger.Explicit, Path = new PropertyPath(oldBinding.Path.Path) };
                    newBinding.Converter = new NumberControlConverter();
                    numberControl.SetBinding(NumberControl.ValueProperty, newBinding);
                }
            }
        }

        /// <summary>
        /// Selects the first known cell
        /// </summary>
        /// <param name="dataGridOwner">The dataGridOwner</param>
        internal static void SelectFirstCell(DataGridBase dataGridOwner)
        {
            // Only visible cells of this grid that have a column are considered. Min throws when
            // none match.
            var cells = AllCells.Where(itm => itm.DataGridOwner.Equals(dataGridOwner) && itm.Column != null && itm.Visibility == Visibility.Visible).ToList();

            var minDisplayIndex = cells.Min(itm => itm.column.DisplayIndex);
            // For several cells sharing the smallest DisplayIndex, for example one per row, the
            // first one in AllCells order wins.
            var firstCell = cells.First(itm => itm.column.DisplayIndex == minDisplayIndex);
            firstCell.SetSelected();
        }

        /// <summary>
        /// Selects the last known cell
        /// </summary>
        /// <param name="dataGridOwner">The dataGridOwner</param>
        internal static void SelectLastCell(DataGridBase dataGridOwner)
        {
            var cells = AllCells.Where(itm => itm.DataGridOwner.Equals(dataGridOwner) && itm.Column != null && itm.Visibility == Visibility.Visible).ToList();

            var maxDisplayIndex = cells.Max(itm => itm.column.DisplayIndex);
            // For several cells sharing the largest DisplayIndex, the first one in AllCells order
            // wins.
            var lastCell = cells.First(itm => itm.column.DisplayIndex == maxDisplayIndex);
            lastCell.SetSelected();
        }

        /// <summary>
        /// select a cell for a particular column
        /// </summary>
        /// <param name="dataGridOwner">dataGrid Owner</param>
        /// <param name="dataGridColumn">datagrid column</param>
        internal static void SelectColumnCell(DataGridBase dataGridOwner, DataGridColumn dataGridColumn)
        {
            var cells = AllCells.Where(itm => itm.DataGridOwner.Equals(dataGridOwner) && itm.Column != null && itm.Visibility == Visibility.Visible).ToList();

            // First throws if no visible cell of this grid belongs to the given column.
            var columnCell = cells.First(itm => Equals(itm.Column, dataGridColumn));
            columnCell.SetSelected();
        }

        /// <summary>
        /// cleans all known selected cells
        /// </summary>
        internal static void UnSelectAllCells()
        {
            // This covers cells in every grid, not just one.
            foreach (var cell in AllCells)
            {
                cell.IsSelected = false;
                if (cell.IsEditing)
                {
                    cell.EndEdit();
                }
            }
        }

        /// <summary>
        /// Raised when the cell gets focus programmatically
        /// </summary>
        /// <param name="e">Event args</param>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            if (this.IsEnabled)
            {
                // A disabled cell does not become selected when it receives focus.
                this.SetSelected();
            }

            base.OnGotFocus(e);
        }

        /// <summary>
        /// Raised before the pre preview key down
        /// </summary>
        /// <param name="e">Event args (contains the key)</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Any non-control key on a selected cell that is not editing starts the edit first, so
            // the key is typed into the new editor.
            if (!DataGridBase.IsControlKey(e.Key) && this.IsSelected && !this.IsEditing)
            {
                this.BeginEdit();

                if (this.Column is DataGridNumberControlColumn)
                {
                    var numberControl = this.Content as NumberControl;
                    numberControl?.ApplyTemplate();
                    // Focus is moved at Render priority so the template applied on the line before
                    // is in place.
                    numberControl?.Dispatcher.Invoke(() => { numberControl?.FocusTextBlock(); }, DispatcherPriority.Render);
                }
            }

            switch (e.Key)
            {
                case Key.Return:
                    // Return commits and then moves vertically.
                    this.EndEdit();
                    this.SelectNextDataGridCell(e);
                    e.Handled = true;

                    break;
                case Key.Tab:
                    this.EndEdit();
                    // Tab is always handled here, so the grid's own tab navigation never runs.
                    // Shift held at the time moves backwards.
                    SelectNextCell();
                    e.Handled = true;

                    break;
                case Key.Escape:
                    this.EndEdit();
                    e.Handled = true;

                    break;
                case Key.Right:
                    // While editing, Left and Right are left to the editor for caret movement.
                    if (!this.IsEditing)
                    {
                        SelectNextCell();
                        e.Handled = true;
                    }

                    break;
                case Key.Left:
                    if (!this.IsEditing)
                    {
                        SelectNextCell(true);
                        e.Handled = true;
                    }

                    break;
                case Key.Delete:
                    this.DeleteContent();
                    e.Handled = true;

                    break;
                case Key.Down:
                    if (!this.IsEditing)
                    {
                        // Down only moves when not editing, and ends the edit first.
                        this.EndEdit();
                        this.SelectNextDataGridCell(e);
                        e.Handled = true;
                    }

                    break;
            }

            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Raised when the left mousebutton is raised
        /// </summary>
        /// <param name="e">Event args (contain mousebutton)</param>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // The first click selects the cell, and a second click on an already selected cell
            // starts editing.
            if (!this.IsSelected)
            {
                this.SetSelected();
            }
            else if (!this.IsEditing)
            {
                this.BeginEdit();
            }

            base.OnPreviewMouseLeftButtonDown(e);
        }

        /// <summary>
        /// The delete button is pressed
        /// </summary>
        private void DeleteContent()
        {
        }

        /// <summary>
        /// ends editing
        /// </summary>
        internal void EndEdit()
        {
            // The flag is cleared before content is regenerated so GenerateItem builds the display
            // template.
            this.IsEditing = false;

            if (this.Column is DataGridNumberControlColumn)
            {
                var numberControl = this.Content as NumberControl;
                // The source is only written when the editor reports no error. Otherwise the
                // invalid value is discarded when the content is replaced below.
                if (numberControl != null && numberControl.ErrorState == ErrorState.NoError)
                {
                    numberControl.GetBindingExpression(NumberControl.ValueProperty)?.UpdateSource();
                }
            }

            this.Content = this.column.GenerateItem(this, this.IsEditing);
        }

        /// <summary>
        /// get the last selected cell
        /// </summary>
        /// <returns>selected cell if any ohterwise null</returns>
        private static DefaultCell GetSelectedCell()
        {
            // Only one cell is expected to be selected because SetSelected clears all others
            // first.
            var cell = AllCells.FirstOrDefault(cell1 => cell1.IsSelected);
            return cell;
        }

        /// <summary>
        /// Raised when the column gets changed
        /// </summary>
        /// <param name="d">The object attached to this event</param>
        /// <param name="e">Event args (olaValue and newValue)</param>
        private static void OnColumnPropertyChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dc = d as DefaultCell;
            var dataGridColumn = e.NewValue as DataGridColumnBase;
            // Only a DataGridColumnBase is accepted. Setting Column to another column type or null
            // leaves the earlier column, style and content in place.
            if (dataGridColumn != null && dc != null)
            {
                dc.column = dataGridColumn;
                dc.Style = dataGridColumn.CellStyle;
                // The initial content is always the non-editing template.
                dc.Content = dataGridColumn.GenerateItem(dc, false);
            }
        }

        /// <summary>
        /// Raised when an combobox dropdown is closed
        /// </summary>
        /// <param name="sender">The object attached</param>
        /// <param name="eventArgs">event args</param>
        private void OnComboBoxDropDownClosed(object sender, EventArgs eventArgs)
        {
            this.EndEdit();
        }

        /// <summary>
        /// Unload this element
        /// </summary>
        /// <param name="sender">The object attached</param>
        /// <param name="routedEventArgs">Event args</param>
        private void OnUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // The handler also unsubscribes itself. OnLoaded puts a cell that is loaded again back
            // into AllCells and subscribes it again.
            AllCells.Remove(this);
            this.Unloaded -= this.OnUnloaded;
        }

        /// <summary>
        /// Load this element
        /// </summary>
        /// <param name="sender">The object attached</param>
        /// <param name="routedEventArgs">Event args</param>
        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            if (!AllCells.Contains(this))
            {
                AllCells.Add(this);
                this.Unloaded += this.OnUnloaded;
            }
        }

        /// <summary>
        /// select next cell
        /// </summary>
        internal static void SelectNextCell(bool previous = false)
        {
            var currentCell = GetSelectedCell();
            if (currentCell != null)
            {
                // Shift held at the time of the call reverses the direction just like previous
                // does.
                if ((Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)) || previous)
                {
                    // The candidates are the cells of the same grid and row. Cells without a Style are
                    // skipped, and the nearest lower DisplayIndex wins. At the first column
                    // nothing happens.
                    var nextCell = AllCells.Where(cell => Equals(cell.DataGridOwner, currentCell.DataGridOwner) && Equals(cell.DataContext, currentCell.DataContext) && cell.Column != null && cell.Column.DisplayIndex < currentCell.Column.DisplayIndex && cell.Style != null).OrderBy(cell => cell.Column.DisplayIndex).LastOrDefault();
                    nextCell?.SetSelected();
                }
                else
                {
                    var nextCell = AllCells.Where(cell => Equals(cell.DataGridOwner, currentCell.DataGridOwner) && Equals(cell.DataContext, currentCell.DataContext) && cell.Column != null && cell.Column.DisplayIndex > currentCell.Column.DisplayIndex && cell.Style != null).OrderBy(cell => cell.Column.DisplayIndex).FirstOrDefault();
                    nextCell?.SetSelected();
                }
            }
        }

        /// <summary>
        /// Selects the next DataGrid cell
        /// </summary>
        /// <param name="e">Event args, contains the shift modifiers</param>
        private void SelectNextDataGridCell(KeyEventArgs e)
        {
            var shiftKeyDown = (e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
            // Without Shift this goes to row 0, and with Shift to the last row. It does not step
            // by one row. For example, with 10 items Shift selects index 9.
            var row = this.DataGridOwner.GetRowByIndex(0);
            if (shiftKeyDown)
            {
                // With an empty Items list, this asks for index -1.
                row = this.DataGridOwner.GetRowByIndex(this.DataGridOwner.Items.Count - 1);
            }

            if (row != null)
            {
                var cell = new DataGridCellInfo(row.Item, this.Column);
                var gridCell = Lanvemex.Components.UI.CommonResources.Helpers.VisualHelperClass.TryToFindGridCell(this.DataGridOwner, cell);
                if (gridCell != null)
                {
                    // The owner is told to ignore the key and the selection change that this
                    // programmatic focus raises, and both flags are reset right after.
                    this.DataGridOwner.DoIgnoreNextKeyDownEvent = true;
                    this.DataGridOwner.DoIgnoreNextCellSelection = true;
                    gridCell.IsSelected = true;
                    gridCell.Focus();
                    this.DataGridOwner.DoIgnoreNextCellSelection = false;
                    this.DataGridOwner.DoIgnoreNextKeyDownEvent = false;
                    // Every DefaultCell is cleared afterwards so selection rests on the regular
                    // grid cell.
                    UnSelectAllCells();
                }
            }
        }

        /// <summary>
        /// Selects one cell and cleans out all others
        /// </summary>
        private void SetSelected()
        {
            // Edits are ended before selection is cleared, so pending number values are committed
            // first.
            foreach (var cell in AllCells)
            {
                if (cell.IsEditing)
                {
                    cell.EndEdit();
                }

                cell.IsSelected = false;
            }

            // The grid's own cell selection is cleared so only this DefaultCell shows as selected.
            this.DataGridOwner.UnselectAllCells();
            this.DataGridOwner.SelectedCells.Clear();

            this.IsSelected = true;
            this.Focus();
        }
    }
}
