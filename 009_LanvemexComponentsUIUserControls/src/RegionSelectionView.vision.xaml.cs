namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    ///     Interaction logic for RegionSelectionView.xaml
    /// </summary>
    public partial class RegionSelectionView
    {
        /// <summary>
        /// Markup is loaded here.
        /// </summary>
        public RegionSelectionView()
        {
            this.InitializeComponent();
        }
    }
}
