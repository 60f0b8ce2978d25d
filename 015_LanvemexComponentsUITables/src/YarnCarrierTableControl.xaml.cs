/*
 * Builds its XAML content, sets a fresh view model as data context, and exposes that context
 * through a typed property.
 */
namespace Lanvemex.Components.UI.Tables
{
    public partial class YarnCarrierTableControl : TableControlBase , IYarnCarrierTableControl
    {
        public YarnCarrierTableControl()
        {
            InitializeComponent();
            this.DataContext = new YarnCarrierTableViewModel() ;
        }

        /// <summary>
        /// Yields null whenever the data context does not implement IYarnCarrierTableViewModel, for
        /// example after outside code replaces it.
        /// </summary>
        public IYarnCarrierTableViewModel ViewModel => this.DataContext as IYarnCarrierTableViewModel;
    }
}
