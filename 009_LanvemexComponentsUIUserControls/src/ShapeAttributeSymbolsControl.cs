namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Infrastructure;

    /// <summary>
    /// Interaction logic for ShapeAttributeSymbolsControl.xaml.
    /// </summary>
    public partial class ShapeAttributeSymbolsControl : UserControlBase, IShapeAttributeSymbolsControl, ICleanup
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ShapeAttributeSymbolsControl"/> class.
        /// </summary>
        public ShapeAttributeSymbolsControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the view model information.
        /// </summary>
        /// <value>The view model.</value>
        internal ShapeAttributeSymbolsViewModel ViewModel
        {
            // The cast throws if DataContext holds any other type, and returns null while
            // DataContext is unset.
            get { return (ShapeAttributeSymbolsViewModel)DataContext; }
        }

        #endregion
    }
}
