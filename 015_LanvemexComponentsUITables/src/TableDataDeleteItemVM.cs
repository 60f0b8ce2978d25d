using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Represents a deleted table data item.
    /// </summary>
    public class TableDataDeleteItemVM : TableDataBaseItemVM
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableDataDeleteItemVM"/> class.
        /// </summary>
        /// <param name="item">The reference to the associacted item.</param>
        public TableDataDeleteItemVM(ITableItemBase item)
            : base(item) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableDataDeleteItemVM"/> class.
        /// </summary>
        public TableDataDeleteItemVM()
            : base() { }
    }
}
