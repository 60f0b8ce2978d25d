/*
 * Prepares a print page that has only a header and a footer PrintPanel, both sized from the
 * default layout and given this page as DataContext. Build hands ShapeDataViewModel to both panels
 * as their data source and refreshes them, so that view model has to be set before Build is
 * called. The view properties raise change notices so that bindings on the page see new elements.
 */
using System.Windows;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// A print page using the default header and footer layout.
    /// </summary>
    internal sealed class DefaultLayoutPage : LayoutPageBase
    {
        private FrameworkElement _view;
        private FrameworkElement _measurementView;
        private FrameworkElement _stitchDensityView;
        private FrameworkElement _knittingRangeView;
        private Thickness _knittingRangeViewSeparator;

        public DefaultLayoutPage(Size pageSize, IDefaultLayout layout)
        {
            var size = new Size(pageSize.Width, layout.HeaderHeight);
            var header = new PrintPanel(layout.PrintItemsHeader, _printContext, PrintMode.Header);
            header.Size = size;
            header.Name = "Header";
            // With this page as DataContext, bindings inside the panel can reach the view
            // properties declared below.
            header.DataContext = this;
            header.Height = layout.HeaderHeight;
            _header = header;

            size = new Size(pageSize.Width, layout.FooterHeight);
            var footer = new PrintPanel(layout.PrintItemsFooter, _printContext, PrintMode.Footer);
            footer.Size = size;
            footer.Name = "Footer";
            footer.DataContext = this;
            footer.Height = layout.FooterHeight;
            _footer = footer;
        }

        public void Build()
        {
            // Both panels receive the ShapeDataViewModel value that is current at this call.
            _header.DataSource = ShapeDataViewModel;
            _footer.DataSource = ShapeDataViewModel;
            _header.Refresh();
            _footer.Refresh();
        }

        public FrameworkElement View
        {
            get { return _view; }
            set
            {
                // These setters store the value and notify even when it is unchanged.
                _view = value;
                OnPropertyChanged(nameof(View));
            }
        }

        public FrameworkElement MeasurementView
        {
            get { return _measurementView; }
            set
            {
                _measurementView = value;
                OnPropertyChanged(nameof(MeasurementView));
            }
        }

        public FrameworkElement StitchDensityView
        {
            get { return _stitchDensityView; }
            set
            {
                _stitchDensityView = value;
                OnPropertyChanged(nameof(StitchDensityView));
                // ColumnSeparator depends on whether a stitch density view is set, so it is
                // announced together with StitchDensityView.
                OnPropertyChanged<int>(() => ColumnSeparator);
            }
        }

        public FrameworkElement KnittingRangeView
        {
            get { return _knittingRangeView; }
            set
            {
                _knittingRangeView = value;
                OnPropertyChanged(nameof(KnittingRangeView));
            }
        }

        public Thickness KnittingRangeViewSeparator
        {
            get { return _knittingRangeViewSeparator; }
            set
            {
                _knittingRangeViewSeparator = value;
                OnPropertyChanged(nameof(KnittingRangeViewSeparator));
            }
        }

        public int ColumnSeparator
        {
            get
            {
                // Without a stitch density view the separator is 0; otherwise it is the shared
                // StitchDensityColumns.ColumnSeparator value.
                if (_stitchDensityView == null)
                {
                    return 0;
                }
                return StitchDensityColumns.ColumnSeparator;
            }
        }
    }
}
