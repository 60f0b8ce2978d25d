using System.Collections.Generic;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.Data.Tma
{
    /// <summary>
    /// A sales order, as the PO range page prints it (PORangePagePrintItem, its only user): the
    /// order's number, its line items (one printed row each) and whether its lines carry weight
    /// percentages.
    /// </summary>
    internal interface ISalesOrder
    {
        /// <summary>The order's number, shown in the page caption.</summary>
        string SalesOrder { get; }

        /// <summary>The order's lines, in the order they are printed.</summary>
        IList<TableItem> LineItems { get; }

        /// <summary>Whether the lines carry weights and weight percentages (the page's second column block).</summary>
        bool WeightPercentIsAvailable { get; }
    }
}
