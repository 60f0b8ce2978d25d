using System.Windows;

namespace Lanvemex.Components.UI.Printing2
{
    /// <summary>
    /// One column of a printed card table (<see cref="PrintableTable"/>): its header (a text or an
    /// image brush, with an optional unit text beside it), its width, the alignment of its cells and
    /// the binding path of the value each row shows. Card view models' Create methods add one per
    /// column, left to right.
    /// </summary>
    internal sealed class PrintableTableRow
    {
        public object TableCellValue { get; set; }

        public string TableCellValueUnit { get; set; }

        public double TableCellWidth { get; set; }

        public HorizontalAlignment TableCellHorizontalAlignment { get; set; }

        public string BindingPath { get; set; }
    }
}
