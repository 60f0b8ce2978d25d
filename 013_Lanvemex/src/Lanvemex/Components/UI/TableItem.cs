using System.Collections.Generic;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// One line of a printed table (a sales order line on the PO range page): the yarn and weight
    /// values its columns bind by name, and its place in the list of lines, through which the
    /// indexer reaches the line <c>offset</c> rows below it (<c>[0]</c> is the line itself).
    /// PORangePagePrintItem names its members.
    /// </summary>
    internal sealed class TableItem
    {
        private readonly IList<TableItem> _lines;
        private readonly int _index;

        public TableItem(IList<TableItem> lines, int index)
        {
            _lines = lines;
            _index = index;
        }

        public TableItem this[int offset]
        {
            get { return _lines[_index + offset]; }
        }

        public string YarnNumber { get; set; }

        public string Description { get; set; }

        public string QualityUnit { get; set; }

        public string Quality { get; set; }

        public int ThreadsInYarn { get; set; }

        public string Vendor { get; set; }

        public double Weight { get; set; }

        public double WeightPercent { get; set; }
    }
}
