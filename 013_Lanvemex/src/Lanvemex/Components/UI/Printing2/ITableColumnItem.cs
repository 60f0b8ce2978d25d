/*
 * Exposes a column's index together with its OHC column object.
 */
using A;

namespace Lanvemex.Components.UI.Printing2
{
    internal interface ITableColumnItem
    {
        int ColumnIndex { get; }

        OHC Column { get; }
    }
}
