using System.Windows;
using Lanvemex.Components.Data.PatternData.PrintData;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Base of the layout pages (the default and the customer layout page): a page of the paper
    /// size it is given, with the header and footer panels of its container and a body panel
    /// between them, which its panels draw for one print context.
    /// </summary>
    internal abstract class LayoutPageBase : PrintItemsContainer
    {
        /// <summary>
        /// Assigned by the page whose body is a panel (the customer layout page); null otherwise.
        /// </summary>
        protected PrintPanel _body;

        /// <summary>
        /// The context the page's panels are drawn in, handed to each panel the page creates.
        /// </summary>
        protected readonly PrintContext _printContext = new PrintContext();

        /// <summary>
        /// The number of the page that the header and footer fields show.
        /// </summary>
        protected int _pageNumber;

        /// <summary>
        /// The customer layout the page shows (set by the customer layout page); null otherwise. Its
        /// item collections mark it modified whenever an item is set or removed.
        /// </summary>
        protected ICustomerLayout _customerLayout;

        private bool _canEdit;

        public Size PageSize { get; set; }

        /// <summary>
        /// The body panel, which the customer layout page view shows between the header and footer.
        /// </summary>
        public PrintPanel PanelBody
        {
            get { return _body; }
        }

        /// <summary>
        /// Whether the page prints the knit specifications, the measurement table and the stitch
        /// density table (the print job's choices, which PrintingManager hands each page).
        /// </summary>
        public bool IsPrintMeasurementKnitSpecifications { get; set; }

        public bool IsPrintMeasurement_WithMeasurementTable { get; set; }

        public bool IsPrintMeasurement_WithStitchDensity { get; set; }

        public bool CanEdit
        {
            get { return _canEdit; }
            set
            {
                if (_canEdit != value)
                {
                    _canEdit = value;
                    OnPropertyChanged(nameof(CanEdit));
                }
            }
        }

        /// <summary>
        /// Whether the items of the page's customer layout were changed since the layout was loaded
        /// or saved.
        /// </summary>
        public virtual bool IsModified
        {
            get { return _customerLayout != null && _customerLayout.IsModified; }
        }

        /// <summary>
        /// The customer layout clears its own flag when it is saved.
        /// </summary>
        internal virtual void ResetModified()
        {
        }
    }
}
