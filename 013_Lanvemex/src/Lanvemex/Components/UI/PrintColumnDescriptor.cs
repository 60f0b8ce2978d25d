using System.Windows;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// One printed table column: its header text, the name of the row member its cells bind to,
    /// and the alignment of the cell text.Build, which fills a column layout with them.
    /// </summary>
    internal sealed class PrintColumnDescriptor
    {
        public string Header { get; set; }

        public string Binding { get; set; }

        public HorizontalAlignment HorizontalTextAlignment { get; set; }
    }
}
