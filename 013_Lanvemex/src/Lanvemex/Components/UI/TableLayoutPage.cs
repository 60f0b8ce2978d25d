using System;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// A page of printed tables between a header and a footer, shown by TableLayoutPageView: the
    /// header and footer heights that the view's splitters drag (never below zero, as on the
    /// customer layout page), and the page's tables, the first laid out in the view's left column
    /// layout, a second, where the page has one, in the right.
    /// </summary>
    internal sealed class TableLayoutPage : LayoutPageBase
    {
        private readonly PORangePagePrintItem[] _tables;
        private double _headerHeight;
        private double _footerHeight;

        public TableLayoutPage(params PORangePagePrintItem[] tables)
        {
            _tables = tables;
        }

        public double HeaderHeight
        {
            get { return _headerHeight; }
            set
            {
                _headerHeight = Math.Max(0d, value);
                OnPropertyChanged(nameof(HeaderHeight));
            }
        }

        public double FooterHeight
        {
            get { return _footerHeight; }
            set
            {
                _footerHeight = Math.Max(0d, value);
                OnPropertyChanged(nameof(FooterHeight));
            }
        }

        public void Build(PrintColumnLayout left, PrintColumnLayout right)
        {
            if (_tables.Length > 0)
            {
                _tables[0].Build(left);
            }
            if (_tables.Length > 1)
            {
                _tables[1].Build(right);
            }
        }
    }
}
