using System.Collections.Generic;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Defines a transactional item for a given data object.
    /// </summary>
    public interface ITaskItemDataObject : ITaskItemBase, ITaskItemDataBase
    {
        /// <summary>
        /// Settable so the item can be filled after CreateDataObjectElement returns it.
        /// </summary>
        TransactionModification Type { get; set; }

        /// <summary>
        /// Gets or sets the itee for which this data should be applied.
        /// </summary>
        object Reference { get; set; }

        /// <summary>
        /// Refer to the types of data object for which this belongs.
        /// </summary>
        IList<object> Parameters { get; }
    }
}
