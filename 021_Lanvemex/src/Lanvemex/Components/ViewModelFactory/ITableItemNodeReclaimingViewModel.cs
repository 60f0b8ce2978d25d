namespace Lanvemex.Components.ViewModelFactory
{
    using System;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Interface for the ViewModel of a <see cref="ITableItemRefNodeReclaiming"/> item in the node dependency list.
    /// </summary>
    public interface ITableItemNodeReclaimingViewModel : ITableItemNodeBaseViewModel<ITableItemRefNodeReclaiming>
    {
        /// <summary>
        /// Handlers receive a TableItemRefNodeReclaimingProperties value wrapped in the generic
        /// EventArgs.
        /// </summary>
        event EventHandler<EventArgs<TableItemRefNodeReclaimingProperties>> NodeChanged;

        /// <summary>
        /// Gets or sets the Reclaiming calculated unit value.
        /// </summary>
        /// <value>Calculated unit value as Nullable of double for the assigned gauge.</value>
        double? Value
        {
            // The value is nullable, so null is a state separate from 0.0.
            get; set;
        }
    }
}
