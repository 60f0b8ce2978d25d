using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Base class of the printable items, holding the header and footer panels.
    /// </summary>
    internal class PrintItemsContainer : BindingBase
    {
        /// <summary>
        /// Assigned by derived pages in their constructors; PanelHeader and PanelFooter are null
        /// until then.
        /// </summary>
        protected PrintPanel _header;
        protected PrintPanel _footer;
        private IShapeDataViewModel _shapeDataViewModel;
        private string _pagerInfo;

        public IShapeDataViewModel ShapeDataViewModel
        {
            get { return _shapeDataViewModel; }
            set
            {
                _shapeDataViewModel = value;
                // Raises this property's name, so bindings listening on
                // ShapeDataViewModel get a change notice.
                OnPropertyChanged(nameof(ShapeDataViewModel));
            }
        }

        public string PagerInfo
        {
            get { return _pagerInfo; }
            set
            {
                // Notifies only on a real change, so setting the same pager text twice raises no
                // event.
                if (_pagerInfo != value)
                {
                    _pagerInfo = value;
                    OnPropertyChanged(nameof(PagerInfo));
                }
            }
        }

        public PrintPanel PanelHeader
        {
            get { return _header; }
        }

        public PrintPanel PanelFooter
        {
            get { return _footer; }
        }
    }
}
