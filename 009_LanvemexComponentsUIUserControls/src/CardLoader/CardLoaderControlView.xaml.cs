using System.Windows.Controls;

namespace Lanvemex.Components.UI.UserControls.CardLoader
{
    /// <summary>
    /// The charge screen of the card loader: the credit, the code groups, the charge command and
    /// its result.
    /// </summary>
    public partial class CardLoaderControlView : UserControl
    {
        public CardLoaderControlView()
        {
            InitializeComponent();
        }
    }
}
