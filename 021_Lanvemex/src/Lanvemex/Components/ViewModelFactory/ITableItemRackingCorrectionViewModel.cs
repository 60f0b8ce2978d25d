namespace Lanvemex.Components.ViewModelFactory
{
    using System;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The generic constraints of the base require the node view model type to wrap exactly the
    /// ITableItemRefNodeRackingCorrection node type.
    /// </summary>
    public interface ITableItemRackingCorrectionViewModel : ITableItemRefParameterBaseViewModel<ITableItemRefRackingCorrection, ITableItemNodeRackingCorrectionViewModel, ITableItemRefNodeRackingCorrection>
    {
        /// <summary>
        /// This is an item-level event, separate from the NodeChanged event that each node view
        /// model declares.
        /// </summary>
        event EventHandler<EventArgs<TableItemRefRackingCorrectionProperties>> ItemChanged;

        /// <summary>Gets or sets the type of the item. (Front, rear, etc.)</summary>
        /// <value>Item type as TableItemRackingCorrectionType.</value>
        TableItemRackingCorrectionType ItemType
        {
            get; set;
        }

        /// <summary>Gets or sets the index of the VCI.</summary>
        /// <value>Index of the VCI as Nullable of UInt16.</value>
        /// <returns>Nullable of UInt16.</returns>
        ushort? VciIndex
        {
            get; set;
        }
    }
}
