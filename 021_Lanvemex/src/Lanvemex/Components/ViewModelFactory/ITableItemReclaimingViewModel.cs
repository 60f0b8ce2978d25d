namespace Lanvemex.Components.ViewModelFactory
{
    using System;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Interface for the ViewModel of a <see cref="ITableItemRefReclaiming"/> item.
    /// </summary>
    public interface ITableItemReclaimingViewModel : ITableItemRefParameterBaseViewModel<ITableItemRefReclaiming, ITableItemNodeReclaimingViewModel, ITableItemRefNodeReclaiming>
    {
        /// <summary>
        /// Handlers receive a TableItemRefReclaimingProperties value wrapped in the generic
        /// EventArgs.
        /// </summary>
        event EventHandler<EventArgs<TableItemRefReclaimingProperties>> ItemChanged;

        /// <summary>
        /// Gets or sets the type of the item.
        /// </summary>
        /// <value>Item type as TableItemReclaimingType.</value>
        TableItemReclaimingType ItemType
        {
            // This is a non-nullable enum, so an item always has a type, unlike PnpIndex, which
            // can be null.
            get; set;
        }

        /// <summary>
        /// Gets or sets the index of the PNP.
        /// </summary>
        /// <value>Index of the PNP as Nullable of UInt16.</value>
        /// <returns>Nullable of UInt16.</returns>
        ushort? PnpIndex
        {
            // The index is a ushort?, so it is either null or a value in 0..65535.
            get; set;
        }
    }
}
