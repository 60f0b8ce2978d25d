namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Interaction logic for KnittingElementSelectorView.xaml.
    /// </summary>
    public partial class KnittingElementSelectorView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KnittingElementSelectorView" /> class.
        /// </summary>
        public KnittingElementSelectorView()
        {
            // Builds the grid with the explorer button and the breadcrumb bar.
            InitializeComponent();
        }
    }
}
