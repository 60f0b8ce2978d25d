using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The column layout of a printed table, named in the table page view's XAML
    /// (LeftColumnLayout, RightColumnLayout): two blocks of columns, ColumnA and ColumnB, that a
    /// print item fills in order (PORangePagePrintItem.Build).
    /// </summary>
    internal sealed class PrintColumnLayout : Control
    {
        private readonly ObservableCollection<PrintColumnDescriptor> _columnA = new ObservableCollection<PrintColumnDescriptor>();
        private readonly ObservableCollection<PrintColumnDescriptor> _columnB = new ObservableCollection<PrintColumnDescriptor>();

        public ObservableCollection<PrintColumnDescriptor> ColumnA
        {
            get { return _columnA; }
        }

        public ObservableCollection<PrintColumnDescriptor> ColumnB
        {
            get { return _columnB; }
        }
    }
}
