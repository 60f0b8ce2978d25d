using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Represents a default table data item.
    /// </summary>
    public class TableDataDefaultItemVM : TableDataBaseItemVM
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableDataDefaultItemVM"/> class.
        /// </summary>
        /// <param name="item">The reference to the associacted item.</param>
        public TableDataDefaultItemVM(ITableItemBase item)
            : base(item) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableDataDefaultItemVM"/> class.
        /// </summary>
        public TableDataDefaultItemVM()
            : base() { }
    }
}
