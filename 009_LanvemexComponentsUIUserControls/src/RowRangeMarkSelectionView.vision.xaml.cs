namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    ///     Interaction logic for RowRangeMarkSelectionView.xaml
    /// </summary>
    public partial class RowRangeMarkSelectionView
    {
        /// <summary>
        /// Markup is loaded here.
        /// </summary>
        public RowRangeMarkSelectionView()
        {
            this.InitializeComponent();
        }
    }
}
