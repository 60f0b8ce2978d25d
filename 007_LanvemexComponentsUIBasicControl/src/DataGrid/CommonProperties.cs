namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    using System.Windows.Controls;

    /// <summary>
    /// This class defines common column properties
    /// </summary>
    public class CommonProperties : BindingBase
    {
        /// <summary>
        /// Holds the index position of the column
        /// </summary>
        private int index;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommonProperties"/> class 
        /// Constructor 
        /// </summary>
        public CommonProperties()
        {
            // Synchronization is on by default, so Index changes move the column.
            this.IsDisplayIndexSynchronized = true;
        }

        /// <summary>
        /// Gets or sets the datagrid column template to be used whenever the cell is displayed
        /// </summary>
        public DataGridCellTemplate CellTemplate { get; set; }

        /// <summary>
        /// Gets or sets the icon position to be used if any in the header
        /// </summary>
        public string IconResource { get; set; }

        /// <summary>
        /// Gets or sets the current column index
        /// </summary>
        public int Index
        {
            get
            {
                return this.index;
            }

            set
            {
                // Index is always stored. The change event, which drives DisplayIndex through the
                // index listener, fires only while IsDisplayIndexSynchronized is true.
                if (this.Index != value)
                {
                    this.index = value;
                    if (this.IsDisplayIndexSynchronized)
                    {
                        // If sync is turned back on later, no event is raised for changes made
                        // while it was off.
                        this.OnAutoPropertyChanged("Index");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the column display position
        /// is supposed to synchronized with the Index property
        /// </summary>
        public bool IsDisplayIndexSynchronized { get; set; }

        /// <summary>
        /// Gets or sets the default width of a column
        /// </summary>
        public DataGridLength Width { get; set; }

        /// <summary>
        /// Gets or sets the context menu of a column
        /// </summary>
        public string ContextMenu { get; set; }
    }
}
