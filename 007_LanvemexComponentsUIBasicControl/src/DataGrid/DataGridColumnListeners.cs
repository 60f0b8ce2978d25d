namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    using System;
    using System.Windows;

    /// <summary>
    /// Abstract class for holding dataGridColumns and columnWrappers
    /// </summary>
    internal abstract class DataGridColumnHelper
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridColumnHelper"/> class.
        /// </summary>
        /// <param name="column">Column in question</param>
        /// <param name="columnWrapper">Column wrapper</param>
        protected DataGridColumnHelper(System.Windows.Controls.DataGridColumn column, NewColumnPropertyWrapper columnWrapper)
        {
            // Both references are set once here and never replaced, so a helper stays tied to one
            // column and wrapper for its whole life.
            this.Column = column;
            this.ColumnWrapper = columnWrapper;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets Column
        /// </summary>
        public System.Windows.Controls.DataGridColumn Column { get; private set; }

        /// <summary>
        /// Gets ColumnWrapper
        /// </summary>
        public NewColumnPropertyWrapper ColumnWrapper { get; private set; }
        #endregion
    }

    /// <summary>
    /// Class for holding indexing changes on a particular DataGrid column
    /// </summary>
    internal class DataGridColumnIndexHelper : DataGridColumnHelper, IWeakEventListener
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridColumnIndexHelper"/> class.
        /// </summary>
        public DataGridColumnIndexHelper(System.Windows.Controls.DataGridColumn column, NewColumnPropertyWrapper columnWrapper)
            : base(column, columnWrapper)
        {
        }

        /// <summary>
        /// Updates the column property relating to the index position
        /// </summary>
        /// <param name="managerType">The managerType, not used here in the override</param>
        /// <param name="sender">The sender, not used here in the override</param>
        /// <param name="e">The event arguments, not used here in the override</param>
        /// <returns>true</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // This copies the wrapper's Index onto DisplayIndex whenever the weak event fires,
            // which keeps the model authoritative. The event arguments are ignored, so any raised
            // event triggers a full resync.
            this.Column.DisplayIndex = this.ColumnWrapper.ColumnProperties.Index;
            // Returning true tells the WeakEventManager that this event was handled.
            return true;
        }
    }

    /// <summary>
    /// Class for holding visibility events on a column
    /// </summary>
    internal class DataGridColumnVisibilityHelper : DataGridColumnHelper, IWeakEventListener
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridColumnVisibilityHelper"/> class.
        /// </summary>
        public DataGridColumnVisibilityHelper(System.Windows.Controls.DataGridColumn column, NewColumnPropertyWrapper columnWrapper)
            : base(column, columnWrapper)
        {
        }

        /// <summary>
        /// Updates the column property relating to whether the column is visible or not
        /// </summary>
        /// <param name="managerType">The managerType, not used here in the override</param>
        /// <param name="sender">The sender, not used here in the override</param>
        /// <param name="e">The event arguments, not used here in the override</param>
        /// <returns>true</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // The grid column is only written when its visible state actually differs from the
            // model. This avoids redundant Visibility writes and the layout passes they cause.
            if (this.Column.Visibility != Visibility.Visible && this.ColumnWrapper.ColumnProperties.IsVisible)
            {
                // In this branch IsVisible is already known to be true, so the result is always
                // Visible.
                this.Column.Visibility = this.ColumnWrapper.ColumnProperties.IsVisible ? Visibility.Visible : Visibility.Collapsed;
            }
            else if (this.Column.Visibility == Visibility.Visible && !this.ColumnWrapper.ColumnProperties.IsVisible)
            {
                // In this branch IsVisible is already known to be false, so the result is always
                // Collapsed. Hidden is never produced.
                this.Column.Visibility = this.ColumnWrapper.ColumnProperties.IsVisible ? Visibility.Visible : Visibility.Collapsed;
            }

            // The event counts as handled even when no change was needed.
            return true;
        }
    }
}
